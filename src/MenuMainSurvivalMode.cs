/*
 * After a click sound, saves 1000 as SelectedMapId and starts the game.
 */
using UnityEngine;

public class MenuMainSurvivalMode : MonoBehaviour {

	public void StartRandomGame(){
		GlobalValues.sManager.PlaySoundButtonClick ();
		
		PlayerPrefs.SetInt ("SelectedMapId", 1000);

		Application.LoadLevel ("Game");
	}
}
