/*
 * Flies a menu plane to the right at a random speed in [0.5, 1.5). Past x = 12, it respawns at x =
 * -12 with a new speed and a random height between heightMin and heightMax.
 */
using UnityEngine;

public class PlaneMainMenu : MonoBehaviour {

	public float speed = 1;
	public float heightMax = 4;
	public float heightMin = -2;
	
	// Use this for initialization
	void Start () {
		speed = 0.5f + Random.value;
		// The starting x falls anywhere in [-10, 10), so the planes begin spread across the
		// screen.
		transform.position = new Vector3 (Random.value*20-10, Random.Range(heightMin,heightMax), transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3 (speed, 0, 0)*Time.deltaTime;
		
		if (transform.position.x > 12) {
			transform.position = GenerateNewRandomPositionAndSpeed();
		}
	}
	
	
	Vector3 GenerateNewRandomPositionAndSpeed () {
		speed = 0.5f + Random.value;
		return new Vector3 (-12, Random.Range(heightMin, heightMax), transform.position.z);
	}
}
