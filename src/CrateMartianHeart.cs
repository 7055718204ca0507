/*
 * A heart crate whose destruction clears its own cell, then hits every crate of type 16 registered
 * in the block's grid and puts a randomly chosen explosion over each. It then plays its end
 * animation if one is set, adds its score to the stored total and removes itself.
 */
using UnityEngine;

public class CrateMartianHeart : Crate
{
    void Start()
    {
        spriteIndex = 0;
    }

    //---
    public GameObject explosion1;
    public GameObject explosion2;

    public override void InitDestroying()
    {
        //Destroy "heart"
        crBlock.cratesBlock[positionX, positionY] = 0;

        //Destroy everything on the board (hit each marsian crate)
        for (int i = 0; i < crBlock.sizeX; i++)
        {
            for (int j = 0; j < crBlock.sizeY; j++)
            {
                if (crBlock.cratesArray[i, j] != null)
                {
                    if (crBlock.cratesArray[i, j].type == 16)
                    {
                        // Each crate is hit before its explosion is spawned. The explosion sits at
                        // the block position plus 1.5 world units per cell, so cell (2, 3) gets
                        // offset (3, 4.5). Range(0, 2) gives 0 or 1, so each prefab is equally
                        // likely.
                        crBlock.HitCrateAtPosition(i, j);

                        //Instantiate random explosion
                        if (Random.Range(0, 2) == 0)
                            Instantiate(explosion1, crBlock.transform.position + new Vector3(i, j, 0) * 1.5f, Quaternion.Euler(0f, 0f, 0f));
                        else
                            Instantiate(explosion2, crBlock.transform.position + new Vector3(i, j, 0) * 1.5f, Quaternion.Euler(0f, 0f, 0f));
                    }
                }
            }
        }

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
