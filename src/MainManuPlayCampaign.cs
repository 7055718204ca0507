/*
 * Starts the campaign. The first time, it marks IntroShowed and plays the intro (playIntro 1);
 * after that it goes straight to SelectMap.
 */
using UnityEngine;

public class MainManuPlayCampaign : MonoBehaviour
{
	public void SelectCampaignMap ()
	{
		GlobalValues.sManager.PlaySoundButtonClick ();

		if (PlayerPrefs.GetInt ("IntroShowed", 0) == 0) {
			//Intro
			PlayerPrefs.SetInt ("IntroShowed", 1);
			GlobalValues.playIntro = 1;
			Application.LoadLevel ("IntroOutroTutorial");
		} else {
			Application.LoadLevel ("SelectMap");
		}
	}
}
