/*
 * Scrolls this object to the right and leapfrogs Scene1 and Scene2. Each time the object has moved
 * one scene gap, the scene with the larger x moves back two gaps, so the backdrop repeats.
 */
using UnityEngine;

public class MainMenuAnimatedBackground : MonoBehaviour
{
	public GameObject Scene1;
	public GameObject Scene2;
	public float speed;
	public float dstToSwap;
	private float moved;

	// Use this for initialization
	void Start ()
	{
		// The gap is measured once, from the starting positions of the two scenes.
		dstToSwap = Scene1.transform.position.x - Scene2.transform.position.x;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float moveDst = speed * Time.deltaTime;
		transform.position += new Vector3 (moveDst, 0, 0);
		moved += moveDst;
		
		if (moved > dstToSwap) {
			// The remainder carries over: for example, a gap of 20 and a move of 20.3 leaves 0.3.
			moved -= dstToSwap;
			if (Scene1.transform.position.x > Scene2.transform.position.x) {
				Scene1.transform.position -= new Vector3 (dstToSwap * 2, 0, 0);
			} else {
				Scene2.transform.position -= new Vector3 (dstToSwap * 2, 0, 0);
			}
		}
	}
}
