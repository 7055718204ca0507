/*
 * A grid crate that keeps its cell in the crate block's parallel arrays, its type in cratesBlock
 * and itself in cratesArray, in step with positionY as it falls. Hit spends a life and advances
 * the sprite. The last life calls InitDestroying, which clears the cell, adds the score to the
 * stored total and removes the object.
 */
using UnityEngine;

public class Crate : MonoBehaviour {
	public int type;
	public int score;
	public int lives = 1;
	
	public float fallSpeed;
	public float fallAcceleration = 0.1f;
	
	
	public int positionX = 0;
	public int positionY = 0;
	
	public bool falling = false;
	public bool destroing = false;
	public bool fixedPosition = false;
	
	public int spriteIndex;
	public Sprite[] images;
	public CrateBlock crBlock;

    public GameObject endAnimation;

	public float origAnimSpeed;
	
	void Start () {
		spriteIndex = 0;

        Animator anim = GetComponent<Animator>();

        if (anim != null) {
            origAnimSpeed = anim.speed;
            // Random.Range with ints gives 0 to 1999. Running at that speed for 0.1 seconds puts
            // each crate at a different point of its animation.
            anim.speed = Random.Range(0, 2000);
            Invoke("SetNormalAnimSpeed", 0.1f);
        }
	}
    public void SetNormalAnimSpeed()
    {
        GetComponent<Animator>().speed = origAnimSpeed;
    }
	// Update is called once per frame
	void Update () {
		//##### FALLING
		if (positionY > 0 && !fixedPosition && !falling && crBlock.cratesBlock[positionX, positionY - 1] == 0){
			falling = true;
			crBlock.cratesBlock[positionX, positionY] = 0;
            crBlock.cratesArray[positionX, positionY] = null;
			crBlock.cratesBlock[positionX, positionY - 1] = type;
            crBlock.cratesArray[positionX, positionY - 1] = this;
			positionY--;
		}
		if (falling){
			// fallSpeed gains acceleration per second but is applied as a per-frame step.
			fallSpeed = fallSpeed + (fallAcceleration * Time.deltaTime);
			transform.Translate(0, - fallSpeed, 0);
			
			// Once the sprite passes its target row, it claims the next empty cell below or lands
			// and resets its speed.
			if (transform.localPosition.y < positionY){
				if (positionY > 0 && crBlock.cratesBlock[positionX, positionY - 1] == 0){

					crBlock.cratesBlock[positionX, positionY] = 0;
                    crBlock.cratesArray[positionX, positionY] = null;
					crBlock.cratesBlock[positionX, positionY - 1] = type;
                    crBlock.cratesArray[positionX, positionY - 1] = this;
					positionY--;
				}else{
					falling = false;
					fallSpeed = 0;
				}
			}	
		}
		//##### END FALLING
	}
	public void Hit(){
		if (lives > 0){
			lives--;
		}
		
		// A crate already at zero lives is destroyed by any hit.
		if (lives == 0)
		{
			
			InitDestroying();
			
		}else{
		
			spriteIndex++;
			
			if (images.Length > spriteIndex){
				gameObject.GetComponent<SpriteRenderer>().sprite = images[spriteIndex];
			}
		}
	}
	public virtual void InitDestroying(){
		
		// Zeroing the type cell lets crates above see a gap and start falling.
		crBlock.cratesBlock[positionX, positionY] = 0;
        PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0) + score);

        if (endAnimation != null)
        {
            Instantiate(endAnimation, transform.position - new Vector3(0, 1, 0), Quaternion.Euler(0, 0, 0));
        }
        
        Destroy(gameObject);
		
	}
}
