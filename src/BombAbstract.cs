/*
 * Makes a bomb fall ever faster and turns its position into a crate-grid cell each frame until
 * that cell is occupied or the floor is reached. StartBoxExplosionsAt then applies the
 * destructionArray offsets around that cell, hitting crates and spawning effects through
 * DoExplosion. Subclasses supply the pattern and may override InitDestroyingSelf.
 */
using UnityEngine;

public class BombAbstract : MonoBehaviour {
	public float acceleration = 5f;
	protected float speed;
	/// <summary>
	/// Added to x before truncating to a column, so a position of 2.995 maps to column 3 rather
	/// than 2.
	/// </summary>
	private float bombTolerance =  0.01f;
	
	protected int[,] destructionArray;
	
    public CrateBlock crateBlock;

    public GameObject explosion1;
    public GameObject explosion2;
    public GameObject explosionHarmless;

	void Start () {
		speed = 5.0f;
		
		// The base pattern is a single (0, 0) offset, so only the impact cell is hit.
		destructionArray = new int[1, 2];
	
	}

	void Update () {
		if (PlayerPrefs.GetInt ("gamePaused") == 0) {
			speed += acceleration * Time.deltaTime;

			transform.position += (new Vector3 (0, - speed, 0) * Time.deltaTime);

            int x = (int)(transform.localPosition.x + bombTolerance);
            int y = (int)(transform.localPosition.y);

            if (x >= 0 && x < crateBlock.sizeX && y >= 0 && y < crateBlock.sizeY && crateBlock.cratesBlock[x, y] != 0)
            {

                StartBoxExplosionsAt(x, y);

                return;

            }

            // Reaching the floor explodes at row -1, one below the grid, so only offsets with a
            // positive y reach the bottom rows.
            if (transform.localPosition.y <= 0)
            {

                StartBoxExplosionsAt(x, -1);

            }

        }
    }
    private void StartBoxExplosionsAt(int x, int y)
    {

        for (int loop = 0; loop < destructionArray.GetLength(0); loop++)
        {

            int destroyX = x + destructionArray[loop, 0];
            int destroyY = y + destructionArray[loop, 1];


            if (destroyX >= 0 && destroyX < crateBlock.sizeX && destroyY >= 0 && destroyY < crateBlock.sizeY)
            {

                // An occupied cell is hit first and its explosion gets the crate's type. An empty
                // cell gets type 0.
                if (crateBlock.cratesBlock[destroyX, destroyY] != 0)
                {

                    crateBlock.HitCrateAtPosition(destroyX, destroyY);

                    DoExplosion(destroyX, destroyY, destructionArray[loop, 0], destructionArray[loop, 1], crateBlock.cratesArray[destroyX, destroyY].type);

                }
                else
                {
                    DoExplosion(destroyX, destroyY, destructionArray[loop, 0], destructionArray[loop, 1], 0);
                }
            }

            // Runs for each offset, but Unity's Destroy takes effect at the end of the frame, so
            // the loop still finishes.
            InitDestroyingSelf();

        }
    }
	protected void DoExplosion(int x, int y, int explPosX, int explPosY, int crateType){
		

		GameObject objExplosion;
		
		// Type 3 gets the harmless effect half a unit below the offset. Other types get one of two
		// random effects a full unit below.
		if (crateType == 3)
		{
			// harmless explosion
			objExplosion = Instantiate(explosionHarmless, transform.position - new Vector3(-explPosX, -explPosY + 0.5f, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
			
		}
		else
		{
			
			// random explosion type one or two
	        if  (Random.Range(0,2) == 0) {
				
				objExplosion = Instantiate(explosion1, transform.position - new Vector3(-explPosX, -explPosY + 1, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
				
			} else {
				
				objExplosion = Instantiate(explosion2, transform.position - new Vector3(-explPosX, -explPosY + 1, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
				
			}
			
			
		}
		
	
		if  (objExplosion != null) {
			
			int displayedCrateType = crateType;
			int score = 0;
			
            Crate crate = crateBlock.cratesArray[x, y];
			if (crate != null)
			{
				score = crate.score;
			}

			// A type 2 crate that survived the hit still fills its cell, so no score is shown.
			// Once it is gone, the cell is 0 and the effect is shown as type 4 with the crate's
			// score.
			if (crateType == 2){
				
				// check if life counter should be displayed
                if (crateBlock.cratesBlock[x, y] == 0)
				{
					// no longer existing → low life
					displayedCrateType = 4;
				}
				else
				{
					// still existing, so no score
					score = 0;
				}
				
			}
			
			objExplosion.GetComponent<Explosion>().SetPlayExplosion(displayedCrateType, score);
			
		}
       
	}
	
	protected virtual void InitDestroyingSelf () {
        Destroy(gameObject);
	}
	
}
