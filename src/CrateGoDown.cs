/*
 * When destroyed, clears its grid cell, pushes the plane down by 1.5 through addGoingDown, plays
 * its end animation if one is set, and adds its score to the stored total.
 */
using UnityEngine;

public class CrateGoDown : Crate
{
    public override void InitDestroying()
    {
        crBlock.cratesBlock[positionX, positionY] = 0;

        crBlock.plane.GetComponent<PlaneMovement>().addGoingDown(-1.5f);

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
