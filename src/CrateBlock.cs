/*
 * Keeps a grid of crates in two parallel arrays, one of type codes and one of Crate references,
 * plus level tallies for bears and devils. The grid is filled in one of two ways: Start rebuilds
 * it from crates already placed as children, or InitDimensions is followed by AddCrateAtPosition
 * calls, which RandomGenerate drives. Destroyed crates reach back through their crBlock reference
 * to clear cells and raise tallies. HitCrateAtPosition and GetCrateIdAtPosition give
 * bounds-checked access for other code. The block also starts the plane and spawns ammunition at
 * the plane's position, snapped to whole local coordinates.
 */
using UnityEngine;
 
public class CrateBlock : MonoBehaviour
{
    //-----------------------------------------------------------------
    public int sizeX;
    /// <summary>
    /// Grid size in cells. InitDimensions keeps it in 0..49.
    /// </summary>
    public int sizeY;

    /// <summary>
    /// Raised when a crate of type 100 or 101 is found among the children, or when
    /// AddCrateAtPosition places code 4, 5 or 10.
    /// </summary>
    public int devilsCount;
    public int bearsCount;

    /// <summary>
    /// Raised by crates as they are destroyed. CrateDevil adds to devilsDestroyed, and the score
    /// screens read both values.
    /// </summary>
    public int devilsDestroyed;
    public int bearsDestroyed;

    /// <summary>
    /// Cleared by InitPlane. TextLooser reads it to choose the losing message.
    /// </summary>
    public bool planeCrashed;

    /// <summary>
    /// Type code per cell, indexed [x, y]. A value of 0 marks an empty cell, and destroyed crates
    /// reset their cell to 0.
    /// </summary>
    public int[,] cratesBlock;

    /// <summary>
    /// Crate component per cell, with the same indexing as cratesBlock. It is null where nothing
    /// was placed.
    /// </summary>
    public Crate[,] cratesArray;
    
    //-----------------------------------------------------------------
    public GameObject crateWood;
    public GameObject crateSteel;
    public GameObject crateConcrete;
    public GameObject crateTnt;
    public GameObject crateScore;
    public GameObject crateBaloon;
    public GameObject crateCrane;
    public GameObject crateBear;
    public GameObject crateDevil;

    /// <summary>
    /// Supplies the score values given to new crates in AddCrateAtPosition.
    /// </summary>
    public GameEngine engine;

    //EXISTING AIRPLANE
    public GameObject plane;

    public GameObject amunitionScrew;
    public GameObject amunitionBomb;
    //---
    public bool bombFalling;
    
    //-----------------------------------------------------------------
    void Start()
    {
        ReinitializeFromChildObjects();
    }

    /// <summary>
    /// Shows the plane, resets its PlaneMovement and clears the crash flag for a new round.
    /// </summary>
    public void InitPlane()
    {
        plane.gameObject.SetActive(true);
        plane.GetComponent<PlaneMovement>().InitPlaneMovement();

        planeCrashed = false;
    }

    /// <summary>
    /// A size outside 1..49 becomes 0, which makes empty arrays so every bounds check fails.
    /// Example: (10, 60) gives a 10 by 0 grid. Both arrays and the plane are then reset.
    /// </summary>
    public void InitDimensions(int x, int y)
    {
        if (x > 0 && x < 50)
        {
            sizeX = x;
        }
        else
        {
            sizeX = 0;
        }
        
        if (y > 0 && y < 50)
        {
            sizeY = y;
        }
        else
        {
            sizeY = 0;
        }

        ClearAndInitializeArrays();

        InitPlane();
    }

    /// <summary>
    /// Allocates fresh arrays for the current size and zeroes all four tallies. Crate objects
    /// already in the scene are not touched here.
    /// </summary>
    private void ClearAndInitializeArrays()
    {
        cratesBlock = new int[sizeX, sizeY];

        cratesArray = new Crate[sizeX, sizeY];

        devilsCount = 0;
        bearsCount = 0;

        devilsDestroyed = 0;
        bearsDestroyed = 0;

        for (int i = 0; i < sizeX; i++)
        {
            for (int j = 0; j < sizeY; j++)
            {
                cratesArray[i, j] = null;
                cratesBlock[i, j] = 0;
            }
        }
    }

    public void ReinitializeFromChildObjects()
    {
        // The arrays are rebuilt first, so sizeX and sizeY must already be set, for example from
        // the inspector.
        ClearAndInitializeArrays();

        //---
        Transform tr = gameObject.transform;

        // Removal in the editor is immediate, so the children are listed before any goes.
        Transform[] children = new Transform[tr.childCount];
        for (int c = 0; c < children.Length; c++)
            children[c] = tr.GetChild(c);

        foreach (Transform child in children)
        {
            Crate crChild = child.GetComponent<Crate>();

            int x;

            // Each child goes to the cell nearest its local position. Example: a child at (2.6,
            // 0.4) goes to cell (3, 0).
            x = (int)Mathf.Round(child.localPosition.x);

            int y;

            y = (int)Mathf.Round(child.localPosition.y);

            // Children with no Crate component, or whose cell lies outside the grid, are
            // destroyed.
            if ((crChild != null) && (x >= 0) && (x < sizeX) && (y >= 0) && (y < sizeY))
            {
                //--- Remove colliding children

                if (cratesBlock[x, y] == 0)
                {
                    // The first child found in a cell keeps it. Later children in the same cell
                    // fail the empty check and are removed.
                    cratesBlock[x, y] = crChild.type;
                    cratesArray[x, y] = crChild;

                    crChild.positionX = x;
                    crChild.positionY = y;
                    crChild.crBlock = this;

                    // Snaps the crate exactly onto its cell at z = 1, the depth AddCrateAtPosition
                    // also uses.
                    child.transform.localPosition = new Vector3(x, y, 1);
                    
                    // Type 100 counts as a bear and 101 as a devil.
                    if (crChild.type == 100)
                        bearsCount++;

                    if (crChild.type == 101)
                        devilsCount++;
                }
                else
                {
                    RemoveChild(child);
                    Debug.Log("Error at position " + x + " / " + y + " - colliding boxes" );
                }
            }
            else
            {
                RemoveChild(child);
            }
        }
    }

    //---
    private void RemoveChild(Transform child)
    {
        // In the editor the object is removed at once with DestroyImmediate. In a build, Destroy
        // removes it at the end of the frame.
        if (Application.isEditor)
            DestroyImmediate(child.gameObject);
        else
            Destroy(child.gameObject);
    }

    //---
    public int GetCrateIdAtPosition(int x, int y)
    {
        // Returns -1 for a cell out of range or with no Crate reference. Otherwise it returns the
        // code stored in cratesBlock.
        if ((x >= 0) && (x < sizeX) && (y >= 0) && (y < sizeY) && (cratesArray[x, y]!=null))
        {
            return cratesBlock[x, y];
        }
        else
        {
            return -1;
        }
    }

    public void HitCrateAtPosition(int x, int y)
    {
        // Passes the hit to the crate's own Hit. Out-of-range or empty cells are ignored.
        if ((x >= 0) && (x < sizeX) && (y >= 0) && (y < sizeY) && (cratesArray[x, y] != null))
        {
            cratesArray[x, y].Hit();
        }
    }

    /// <summary>
    /// Spawns a crate prefab for the given code and registers it in the cell. Cells outside the
    /// grid are ignored, and whatever was registered in the cell before is replaced.
    /// </summary>
    public void AddCrateAtPosition(int x, int y, int crateType)
    {
        if ((x >= 0) && (x < sizeX) && (y >= 0) && (y < sizeY))
        {
            GameObject crateNew = null;
            Crate crate = null;

            bool cratePlaced = false;

            // Only codes 1, 2, 3, 4, 5, 10 and 13 have prefabs. Any other code leaves cratePlaced
            // false, so nothing is placed.
            switch (crateType)
            {
                case 1:     //WOOD
                    crateNew = Instantiate(crateWood, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "WoodBox-" + x + ":" + y;

                    crateNew.GetComponent<Crate>().score = engine.scoreWoodBox;

                    cratePlaced = true;
                    break;
                case 2:     //STEEL
                    crateNew = Instantiate(crateSteel, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "SteelBox-" + x + ":" + y;

                    crateNew.GetComponent<Crate>().score = engine.scoreSteelBox;

                    cratePlaced = true;
                    break;
                case 3:     //CONCRETE
                    crateNew = Instantiate(crateConcrete, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "ConcreteBox-" + x + ":" + y;

                    cratePlaced = true;
                    break;
                case 4:     //BEAR
                    crateNew = Instantiate(crateBear, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "BearBox-" + x + ":" + y;

                    crateNew.GetComponent<CrateBear>().score = engine.scoreBear;

                    cratePlaced = true;
                    bearsCount++;
                    break;
                case 5:     //DEVIL
                    crateNew = Instantiate(crateDevil, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "DevilBox-" + x + ":" + y;

                    crateNew.GetComponent<CrateDevil>().score = engine.scoreDevil;

                    cratePlaced = true;
                    devilsCount++;
                    break;
                case 10:    //TNT
                    crateNew = Instantiate(crateTnt, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "TnTBox-" + x + ":" + y;

                    crateNew.GetComponent<CrateTnt>().score = engine.scoreDevil;

                    cratePlaced = true;
                    devilsCount++;
                    break;
                case 13:    //CRANE
                    crateNew = Instantiate(crateCrane, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                    crateNew.name = "Crane-" + x + ":" + y;

                    crateNew.GetComponent<Crate>().score = engine.scoreCrane;

                    cratePlaced = true;
                    break;
            }
                        
            // Define aditional properties
            if (cratePlaced)
            {
                // The code stored in cratesBlock is the prefab component's own type, not the
                // crateType argument.
                crate = crateNew.GetComponent<Crate>();

                if ((crate != null) && (crateNew != null))
                {                
                    crate.positionX = x;
                    crate.positionY = y;

                    crate.crBlock = this;          //self reference - for future use
                    
                    cratesBlock[x, y] = crate.type;
                    cratesArray[x, y] = crate;

                    // The crate is parented first, so the local position places it on its cell in
                    // the block's space, with unit scale.
                    crateNew.transform.parent = gameObject.transform;
                    crateNew.transform.localPosition = new Vector3(crate.positionX, crate.positionY, 1);
                    crateNew.transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }
    }

    //---
    public void RandomGenerate()
    {
        // Rebuilds empty arrays at the current size and restarts the plane before filling.
        InitDimensions(sizeX, sizeY);

        for (int j = 0; j < sizeX; j++)
        {
            for (int i = 0; i < sizeY; i++)
            {
                // Range(1, 10) yields 1..9. Code 3 is skipped and 6..9 have no case, so only codes
                // 1, 2, 4 and 5 place crates, about 4 cells in 9.
                int crateType = UnityEngine.Random.Range(1, 10);

                if (crateType != 3)
                {
                    AddCrateAtPosition(j, i, crateType);
                }
            }
        }
    }

    public void ReinitializeCrates()
    {

    }

    //---
    public void GrowCraneBoxes()
    {
        for (int i = 0; i < sizeX; i++)
        {
            // Rows run from top to bottom, so a crane moved up into row j + 1 is not met again in
            // the same pass.
            for (int j = sizeY - 1; j >= 0; j--)
            {
                // A crane grows only into an empty cell, so no crate above it is overwritten.
                if (cratesBlock[i, j] == 13 && GetCrateIdAtPosition(i, j + 1) == -1)            //Crane
                {
                    // The crane is replaced by a new one a cell higher, with wood in its old cell.
                    // Example: a crane at (2, 3) with (2, 4) empty leaves a crane at (2, 4) and
                    // wood at (2, 3).
                    Destroy(cratesArray[i, j].gameObject);
                    
                    AddCrateAtPosition(i, j + 1, 13);
                    AddCrateAtPosition(i, j, 1);
                }
            }
        }
    }

    //---
    public void fallScrew()
    {
        // Spawns the screw under this block at the plane's world position and links it back to the
        // block.
        GameObject amunition = Instantiate(amunitionScrew, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        amunition.name = "BombScrew";
        amunition.transform.parent = gameObject.transform;
        amunition.transform.position = plane.transform.position;

        // Local coordinates are cut to whole numbers toward zero, at z = 0. Example: (3.7, 5.2)
        // becomes (3, 5).
        amunition.transform.localPosition = new Vector3((int)amunition.transform.localPosition.x, (int)amunition.transform.localPosition.y, 0);
        amunition.GetComponent<BombScrew>().crateBlock = this;
    }

    //---
    public void fallBomb()
    {
        // Same steps as fallScrew, using the big bomb prefab and its BombBomb component.
        GameObject amunition = Instantiate(amunitionBomb, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        amunition.name = "BombBig";
        amunition.transform.parent = gameObject.transform;
        amunition.transform.position = plane.transform.position;

        amunition.transform.localPosition = new Vector3((int)amunition.transform.localPosition.x, (int)amunition.transform.localPosition.y, 0);
        amunition.GetComponent<BombBomb>().crateBlock = this;
    }
}
