/*
 * Plays the click sound, then quits the application.
 */
using UnityEngine;

public class MainMenuExit : MonoBehaviour
{
	public void ExitGame ()
	{
		GlobalValues.sManager.PlaySoundButtonClick ();
		Application.Quit ();
	}
}
