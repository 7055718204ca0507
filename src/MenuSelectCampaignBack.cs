/*
 * Loads MainMenu and plays the click sound.
 */
using UnityEngine;

public class MenuSelectCampaignBack : MonoBehaviour
{
	public void ReturnToMainMenu ()
	{
		Application.LoadLevel ("MainMenu");
		GlobalValues.sManager.PlaySoundButtonClick ();
	}
}
