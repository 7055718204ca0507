/*
 * Crate that blinks between its first two images at random intervals. On destruction it also
 * increments the crate block's bearsDestroyed.
 */
using UnityEngine;

public class CrateBear : Crate
{

    public float waitingTime;

    void Start()
    {
        spriteIndex = 0;
        // The integer 0 to 49 divided by ten gives waits from 1.0 to 5.9 seconds.
        waitingTime = 1 + (Random.Range(0, 50) / 10.0f);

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

            gameObject.GetComponent<SpriteRenderer>().sprite = images[spriteIndex];

            // Image 0 holds for the random wait and image 1 for 0.2 seconds, giving a short blink.
            if (spriteIndex == 0)
            {

                waitingTime = 1 + (Random.Range(0, 50) / 10.0f);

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

        //##### BEAR SPECIFIC CODE
        crBlock.bearsDestroyed++;
        if (endAnimation != null)
        {
            // Unlike the base crate, the end animation is placed at the crate itself rather than
            // one unit below.
            Instantiate(endAnimation, transform.position, Quaternion.Euler(0, 0, 0));
        }

        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + score);



        Destroy(gameObject);



    }
}
