/*
 * When destroyed, clears its grid cell, shortens the reload time of the engine's first ammo
 * button, plays its end animation if one is set, and adds its score to the PlayerPrefs total.
 */
using UnityEngine;

public class CrateFastBomb : Crate
{

    public override void InitDestroying()
    {
        crBlock.cratesBlock[positionX, positionY] = 0;

        crBlock.engine.buttonAmmo1.GetComponent<ButtonBomb>().DecreaseTimeReloading();

        //--- Instantiate End Animation
        if (endAnimation != null)
        {
            Instantiate(endAnimation, transform.position, Quaternion.Euler(0, 0, 0));
        }

        //--- Save Score
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + score);

        Destroy(gameObject);
    }

}
