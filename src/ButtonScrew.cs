/*
 * Holds a crate block; FallBomb reads its bombFalling flag and does nothing else.
 */
using UnityEngine;

public class ButtonScrew : MonoBehaviour
{


    public CrateBlock crateBlock;

    void Start()
    {

        
    }

    void Update()
    {

    }


    public void FallBomb()
    {
        if (!crateBlock.bombFalling)
        {
            
        }
    }
}
