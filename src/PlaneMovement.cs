/*
 * While "gamePaused" is 0, moves the plane right at 4 units per second. Past x 12 the plane wraps
 * to -12, one row (1.5) lower, and crane boxes grow. A crate in the grid cell under the plane
 * crashes it. goUp and goDown hold pending vertical travel, drained at 1 unit per second.
 */
using UnityEngine;

public class PlaneMovement : MonoBehaviour {

	public CrateBlock crateBlock;
	public GameObject explosion;
	public float goUp;
	public float goDown;

	private bool soundPlaying = true;

	// Use this for initialization
	void Start () {
		InitPlaneMovement();
	}

	public void InitPlaneMovement(){
		goUp = 0f;
		goDown = 0;
		transform.position = new Vector3(-8, 5.5f, 0);
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt("gamePaused", 0) == 0){
			if(soundPlaying == false){
				if(GlobalValues.soundsEnabled == 1){
					soundPlaying = true;
					GetComponent<AudioSource>().Play();
				}
			}
			transform.position += new Vector3(4 , 0, 0)* Time.deltaTime;

			if(transform.position.x > 12){
				transform.position = new Vector3(-12, transform.position.y-1.5f, 0);
				crateBlock.GrowCraneBoxes();
			}

			// Grid cell from position: x -8 and y 5.5 give column floor(2/1.5) = 1 and row 12/1.5
			// = 8.
			if(crateBlock.GetCrateIdAtPosition((int)Mathf.Floor((transform.localPosition.x+10)/1.5f), (int)((transform.localPosition.y+6.5f)/1.5f)) > 0){
				PlaneCrash();
			}

			if(goUp != 0){
				float step = 1f * Time.deltaTime;
				// The final step is clamped to what remains, and y is rounded to one decimal so
				// the plane settles on a fixed height.
				if((goUp - step) <= 0f){
					step = goUp;
					goUp = 0f;
				}else{
					goUp -= step;
				}
				if(transform.position.y < 7){
					if(goUp == 0){
						transform.position = new Vector3(transform.position.x , Mathf.Round((transform.position.y + step)*10f)/10, 0);
					}else{
						transform.position = new Vector3(transform.position.x , transform.position.y + step, 0);
					}
				}
			}
			if(goDown != 0){
				float step = 1f * Time.deltaTime;
				if((goDown + step) >= 0f){
					step = -goDown;
					goDown = 0f;
				}else{
					goDown += step;
				}
				if(transform.position.y > -6){
					if(goDown == 0){
						transform.position = new Vector3(transform.position.x , Mathf.Round((transform.position.y - step)*10f)/10, 0);
					}else{
						transform.position = new Vector3(transform.position.x , transform.position.y - step, 0);
					}
				}
			}
		}else{
			if(soundPlaying == true){
				soundPlaying = false;
				GetComponent<AudioSource>().Pause();
			}
		}
	}

	private void PlaneCrash(){
		Instantiate(explosion, transform.position, Quaternion.Euler(0, 0, 0));
		crateBlock.planeCrashed = true;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// goDown holds negative values. Upward travel first cancels pending descent: goDown -0.5 plus
	/// up 1 leaves goUp 0.5.
	/// </summary>
	public void addGoingUp(float up){
		if(goDown < 0){
			if(up + goDown > 0){
				goUp = up + goDown;
				goDown = 0;
			}else{
				goDown += up;
				goUp = 0;
			}
		}else{
			goUp += up;
		}
	}

	/// <summary>
	/// Expects a negative amount. With goUp 1 and down -0.3, goUp becomes 0.7; if down outweighs
	/// goUp, the rest becomes goDown.
	/// </summary>
	public void addGoingDown(float down){
		if(goUp > 0){
			if(down + goUp > 0){
				goUp += down;
				goDown = 0;
			}else{
				goDown = down + goUp;
				goUp = 0;
			}
		}else{
			goDown += down;
		}
	}
}
