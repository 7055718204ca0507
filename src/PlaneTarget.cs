using UnityEngine;

/// <summary>
/// Marks the ground cell under the plane, at 1.5-unit spacing, and hides the marker outside columns
/// -5 to 7.
/// </summary>
public class PlaneTarget : MonoBehaviour {

	public GameObject plane;
	public GameObject sprite;

	void Update () {
		transform.position = plane.transform.position;
		int inelastic = (int)(plane.transform.position.x / 1.5f);
		// The int cast truncates toward zero, so negative x moves one cell left to act like floor.
		if(plane.transform.position.x < 0){
			inelastic--;
			transform.position = new Vector3(inelastic * 1.5f, -7.35f, 0);
		}else{
			transform.position = new Vector3( inelastic * 1.5f, -7.35f, 0);
		}
		if((inelastic < -5) || (inelastic > 7)){
			sprite.SetActive(false);
		}else{
			sprite.SetActive(true);
		}
	}
}
