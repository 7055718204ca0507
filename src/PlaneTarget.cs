/*
 * Keeps a marker on the ground under the plane's 1.5-wide column. Negative x is shifted down one
 * column, since the int cast truncates toward zero. The marker is hidden outside columns -5 to 7.
 */
using UnityEngine;

public class PlaneTarget : MonoBehaviour {

	public GameObject plane;
	public GameObject sprite;

	void Update () {
		transform.position = plane.transform.position;
		int column = (int)(plane.transform.position.x / 1.5f);
		if(plane.transform.position.x < 0){
			column--;
			transform.position = new Vector3(column * 1.5f, -7.35f, 0);
		}else{
			transform.position = new Vector3( column * 1.5f, -7.35f, 0);
		}
		if((column < -5) || (column > 7)){
			sprite.SetActive(false);
		}else{
			sprite.SetActive(true);
		}
	}
}
