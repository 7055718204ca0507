using UnityEngine;

/// <summary>
/// The explosion drifts down at 0.5 units per second and removes itself after 1.7 seconds.
/// </summary>
public class PlaneExplosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if((GetComponent<AudioSource>() != null) && (GlobalValues.soundsEnabled == 1)){
			GetComponent<AudioSource>().Play();
		}
		Destroy(gameObject, 1.7f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(0 , -0.5f , 0)* Time.deltaTime;
	}
}
