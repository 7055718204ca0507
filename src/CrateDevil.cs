/*
 * A devil crate that blinks between two sprites: it waits a random 1.0 to 5.9 seconds on sprite 0,
 * shows sprite 1 for 0.2 seconds, then repeats. When destroyed it clears its grid cell, adds to
 * the block's devil tally, adds its score to the PlayerPrefs total and removes itself.
 */
using UnityEngine;

public class CrateDevil : Crate
{
    public float waitingTime;

    void Start()
    {
        spriteIndex = 0;
        waitingTime = 1.0f + (Random.Range(0, 50) / 10.0f);
    }

    void LateUpdate()
    {
        waitingTime -= Time.deltaTime;

        if (waitingTime < 0)
        {
            spriteIndex++;

            if (spriteIndex > 1)
            {
                spriteIndex = 0;
            }

            //--- Change Image displayed
            gameObject.GetComponent<SpriteRenderer>().sprite = images[spriteIndex];

            if (spriteIndex == 0)
            {
                waitingTime = 1.0f + (Random.Range(0, 50) / 10.0f);
            }
            else
            {
                waitingTime = 0.2f;
            }
        }
    }

    public override void InitDestroying()
    {
        crBlock.cratesBlock[positionX, positionY] = 0;

        crBlock.devilsDestroyed++;

        //--- Save Score
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + score);

        Destroy(gameObject);
    }
}
