/*
 * Fades a sprite between clearColor and darkColor as t climbs from 0 to 1 at tMultiplier per
 * second, about one second by default, and tells the engine when done. StartFading runs from clear
 * to dark and ends in FadingAnimationFinishedDark. StartClearing runs from dark to clear and ends
 * in FadingAnimationFinishedClear. Both use the same t, so starting one resets the other's
 * progress. Start must run first because it fetches the renderer these methods use, and it also
 * marks a fade as in progress.
 */
using UnityEngine;

public class FadingBackground : MonoBehaviour
{
    public GameEngine engine;

    public Color darkColor;
    public Color clearColor;

    private SpriteRenderer rndr;

    bool clearing = false;
    bool darking = false;

    public bool fadingInProgress = false;
    
    private float t = 0.0f;

    private float tMultiplier = 1.0f;

    // Use this for initialization
    void Start()
    {
        rndr = GetComponent<SpriteRenderer>();

        fadingInProgress = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (clearing)
        {
            t += Time.deltaTime * tMultiplier;

            rndr.color = Color.Lerp(darkColor, clearColor, t);

            // t may pass 1 by one frame's step, but Color.Lerp clamps, so the final color is
            // exact.
            if (t >= 1.0f)
            {
                clearing = false;
                fadingInProgress = false;

                engine.FadingAnimationFinishedClear();
            }
        }

        if (darking)
        {
            t += Time.deltaTime * tMultiplier;

            rndr.color = Color.Lerp(clearColor, darkColor, t);

            if (t >= 1.0f)
            {
                darking = false;
                fadingInProgress = false;

                engine.FadingAnimationFinishedDark();
            }
        }
    }


    public void StartFading()
    {
        rndr.color = clearColor;

        t = 0.0f;
        darking = true;

        fadingInProgress = true;
    }

    public void StartClearing()
    {
        rndr.color = darkColor;

        t = 0.0f;
        clearing = true;

        fadingInProgress = true;
    }

    public void SetDark()
    {
        rndr.color = darkColor;
    }

}
