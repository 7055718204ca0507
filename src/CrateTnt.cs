/*
 * A TNT crate that, when destroyed, clears its cell, adds its score and shows its end animation.
 * It then blasts the surrounding cells that hold a crate, listed in neighbourOffsets, which leaves
 * out the cell straight above. Each occupied neighbour gets an explosion chosen by the neighbour's
 * type, is told which sound and score to show, and is then hit.
 */
using UnityEngine;

public class CrateTnt : Crate
{
    public GameObject explosion1;
    public GameObject explosion2;
    public GameObject explosionHarmless;

    public override void InitDestroying()
    {
        crBlock.cratesBlock[positionX, positionY] = 0;

        //--- Save Score
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + score);

        //--- Instantiate End Animation
        if (endAnimation != null)
        {
            // Subtracting (0, -0.5, 0) places the animation half a unit above the crate.
            Instantiate(endAnimation, transform.position - new Vector3(0, -0.5f, 0), Quaternion.Euler(0, 0, 0));
        }

        // Offsets in cells as {dx, dy}: three below, two beside and the two upper corners.
        int[,] neighbourOffsets = new int[,] {
            { -1, 1 }, { 1, 1 }, { -1, 0 }, { 1, 0 }, { -1, -1 }, { 0, -1 }, { 1, -1 }
        };

        for (int i = 0; i < neighbourOffsets.GetLength(0); i++)
        {
            int crX = positionX + neighbourOffsets[i, 0];
            int crY = positionY + neighbourOffsets[i, 1];

            if ((crX >= 0) && (crX < crBlock.sizeX) && (crY >= 0) && (crY < crBlock.sizeY))
            {
                // Only cells with a nonzero code are handled. The crate itself is read from
                // cratesArray.
                if (crBlock.cratesBlock[crX, crY] != 0)
                {
                    GameObject explosion;

                    //--- Get crate
                    Crate explodingCrate = crBlock.cratesArray[crX, crY];

                    //--- Place the explosion over the crate
                    if (explodingCrate.type == 3)           //concrete - harmless explosion
                    {
                        // Subtracting (-dx, -dy) scaled by 1.5 equals adding (dx, dy) * 1.5.
                        // Example: offset (1, -1) places the explosion 1.5 units right of and 1.5
                        // units below the TNT.
                        explosion = Instantiate(explosionHarmless, transform.position - new Vector3(-neighbourOffsets[i, 0], -neighbourOffsets[i, 1], 0) * 1.5f, Quaternion.Euler(0, 0, 0)) as GameObject;
                    }
                    else if (Random.Range(0,2) == 0)        //random explosion
                    {
                        explosion = Instantiate(explosion1, transform.position - new Vector3(-neighbourOffsets[i, 0], -neighbourOffsets[i, 1], 0) * 1.5f, Quaternion.Euler(0, 0, 0)) as GameObject;
                    }
                    else
                    {
                        explosion = Instantiate(explosion2, transform.position - new Vector3(-neighbourOffsets[i, 0], -neighbourOffsets[i, 1], 0) * 1.5f, Quaternion.Euler(0, 0, 0)) as GameObject;
                    }

                    if (explosion != null)
                    {
                        //--- Play explosion sound based on exploding crate type
                        int crateType = explodingCrate.type;
                        // The sound code starts as the crate's own type with a score of 0. A steel
                        // crate with more than one life left therefore sends code 2 and shows no
                        // score.
                        int score = 0;

                        //--- Steel box: 1st hit - no score, 2nd hit - second steel sound and score
                        if (explodingCrate.type == 2)
                        {
                            if (explodingCrate.lives == 1)      //2nd hit - destroying
                            {
                                crateType = 4;
                                score = explodingCrate.score;
                            }
                        }
                        else
                        {
                            score = explodingCrate.score;
                        }

                        explosion.GetComponent<Explosion>().SetPlayExplosion(crateType, score);
                    }

                    // The neighbour is hit only after its lives and score have been read for the
                    // explosion.
                    crBlock.HitCrateAtPosition(crX, crY);
                }
            }
        }

        Destroy(gameObject);
    }
}
