using UnityEngine;

/// <summary>
/// Escape acts as a tap to advance the slideshow.
/// </summary>
public class IntroOutroTutorialKeyboard : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GetComponent<IntroOutroTutorialEngine> ().ShowNextSlide ();
		}
	
	}
}
