/*
 * Bomb whose pattern covers three columns from the impact row up two rows. It plays its sound if
 * sounds are enabled.
 */
using UnityEngine;

public class BombBomb : BombAbstract {
	
	void Start () {
		speed = 5.0f;
		
		destructionArray = new int[9, 2]{
			{-1,  2}, {0,  2}, {1,  2},
			{-1,  1}, {0,  1}, {1,  1},
			{-1,  0}, {0,  0}, {1,  0},
		};
		
		if (GlobalValues.soundsEnabled == 1)
		{
			
			GetComponent<AudioSource>().Play();
			
		}
	}
	
	
	
}
