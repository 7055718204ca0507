using UnityEngine;

public class UnpauseGameOnStart : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Resets the time scale left by a paused game so fades and movement in this scene run.
		Time.timeScale = 1;
	}
}
