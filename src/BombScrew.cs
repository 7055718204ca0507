/*
 * Single-cell bomb that keeps the crate block's bombFalling flag set from its start until it
 * destroys itself.
 */
using UnityEngine;

public class BombScrew : BombAbstract
{

    void Start()
    {
        speed = 5.0f;

        crateBlock.bombFalling = true;
    
        destructionArray = new int[1, 2];

        if (GlobalValues.soundsEnabled == 1)
        {

            GetComponent<AudioSource>().Play();

        }
    }
    protected override void InitDestroyingSelf()
    {
        crateBlock.bombFalling = false;
        Destroy(gameObject);
    }
}
