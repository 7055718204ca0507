/*
 * Drifts a menu cloud to the right at a slow random speed. Once it passes x = 12, it wraps to x =
 * -12 with a new speed and height, so the clouds cross the menu endlessly.
 */
using UnityEngine;

public class CloudMainMenu : MonoBehaviour
{

	public float speed = 1;
	public float heightMax = 5;
	public float heightMin = -3;

	// Use this for initialization
	void Start ()
	{
		// Speed falls in [0.1, 0.3) units per second, and x starts anywhere in [-10, 10) so the
		// clouds begin spread out.
		speed = 0.1f + Random.value * 0.2f;
		transform.position = new Vector3 (Random.value * 20 - 10, Random.Range (heightMin, heightMax), transform.position.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position += new Vector3 (speed, 0, 0) * Time.deltaTime;
		
		if (transform.position.x > 12) {
			transform.position = GenerateNewRandomPositionAndSpeed ();
		}
	}

	Vector3 GenerateNewRandomPositionAndSpeed ()
	{
		speed = 0.1f + Random.value * 0.2f;
		return new Vector3 (-12, Random.Range (heightMin, heightMax), transform.position.z);
	}
}
