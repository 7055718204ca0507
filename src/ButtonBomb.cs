/*
 * Bomb button that refills over a reload period, stepping its image through buttonSprites and
 * showing the last one while loaded. FallBomb spends the load, and the refill then restarts from
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonBomb : MonoBehaviour
{

    public CrateBlock crateBlock;

    public Sprite[] buttonSprites;

    public float reloadTimeRunning;
    private float reloadTimeTotal = 2.0f;
    private bool loaded = true;

    void Start()
    {
        InitButton();
    }
    /// <summary>
    /// Starts unloaded with a 10 second reload, replacing the initial 2 seconds.
    /// </summary>
    public void InitButton() {
        loaded = false;
        reloadTimeTotal = 10.0f;
        reloadTimeRunning = 0;
    }

    void Update()
    {
        if (!loaded)
        {

            reloadTimeRunning += Time.deltaTime;

            // With 5 sprites and 10 seconds, 5 seconds gives 0.5 × 4 = 2, so sprite 2 shows. The
            // clamp guards against a long final frame.
            int buttonState = (int)((reloadTimeRunning / reloadTimeTotal) * (buttonSprites.Length - 1));

            if (buttonState >= buttonSprites.Length) { buttonState = buttonSprites.Length - 1; }


            GetComponent<Button>().image.overrideSprite = buttonSprites[buttonState];

            if (reloadTimeRunning >= reloadTimeTotal)
            {
                loaded = true;
                reloadTimeRunning = 0;
            }
        }
        else
        {

            GetComponent<Button>().image.overrideSprite = buttonSprites[buttonSprites.Length - 1];

        }
    }

    public void FallBomb()
    {
        if (loaded)
        {

            loaded = false;

        }

    }

    public bool AmmunitionLoaded()
    {
        return loaded;
    }


    public void DecreaseTimeReloading()
    {
        // Each call halves the period: 10, 5, 2.5.
        reloadTimeTotal = reloadTimeTotal / 2;
    }
}
