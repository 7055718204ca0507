/*
 * Switches the main menu between four dialogs, with one active at a time, and edits the sound and
 * music switches. Start loads both flags from PlayerPrefs into GlobalValues, defaulting to 1 (on).
 * InitSettings copies the flags into the toggles when a dialog opens. The UpdateSetting methods
 * write toggle changes back to GlobalValues, SoundManager and PlayerPrefs.
 */
using UnityEngine;

public class MainMenuSettings : MonoBehaviour
{
	
	public GameObject dialogMainMenu;
	public GameObject dialogSettings;
	public GameObject dialogCredits;
	public GameObject dialogExit;
	public UnityEngine.UI.Toggle toggleSounds;
	public UnityEngine.UI.Toggle toggleMusic;

	// Use this for initialization
	void Start ()
	{
		ShowDialogMainMenu ();
		GlobalValues.soundsEnabled = PlayerPrefs.GetInt ("SoundsEnabled", 1);
		GlobalValues.musicEnabled = PlayerPrefs.GetInt ("MusicEnabled", 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void ButtonSettingsClicked ()
	{
		GlobalValues.sManager.PlaySoundButtonClick ();
		ShowDialogSettings ();
	}

	public void ButtonSettingsBackClicked ()
	{
		GlobalValues.sManager.PlaySoundButtonClick ();
		ShowDialogMainMenu ();
	}

	public void ShowDialogSettings ()
	{
		dialogMainMenu.SetActive (false);
		dialogSettings.SetActive (true);
		dialogCredits.SetActive (false);
		dialogExit.SetActive (false);
		InitSettings ();
	}

	public void ShowDialogCredits ()
	{
		dialogMainMenu.SetActive (false);
		dialogSettings.SetActive (false);
		dialogCredits.SetActive (true);
		dialogExit.SetActive (false);
		// Opening credits refreshes the toggles the same way opening settings does.
		InitSettings ();
	}

	public void ShowDialogMainMenu ()
	{
		dialogMainMenu.SetActive (true);
		dialogSettings.SetActive (false);
		dialogCredits.SetActive (false);
		dialogExit.SetActive (false);
	}

	public void ShowDialogExit ()
	{
		dialogMainMenu.SetActive (false);
		dialogSettings.SetActive (false);
		dialogCredits.SetActive (false);
		dialogExit.SetActive (true);
	}

	/// <summary>
	/// Any flag value other than 1 shows as off.
	/// </summary>
	public void InitSettings ()
	{
		//Sounds.
		if (GlobalValues.soundsEnabled == 1) {
			toggleSounds.isOn = true;
		} else {
			toggleSounds.isOn = false;
		}
		//Music.
		if (GlobalValues.musicEnabled == 1) {
			toggleMusic.isOn = true;
		} else {
			toggleMusic.isOn = false;
		}
		
	}


	//Settings.
	public void UpdateSettingSounds ()
	{
		if (toggleSounds.isOn) {
			GlobalValues.soundsEnabled = 1;
		} else {
			GlobalValues.soundsEnabled = 0;
		}
		
		// The click plays after the flag is set, so it is heard when sounds are turned on but not
		// when they are turned off.
		GlobalValues.sManager.PlaySoundButtonClick ();
		
		// Saved so that Start restores it on the next launch.
		PlayerPrefs.SetInt ("SoundsEnabled", GlobalValues.soundsEnabled);
	}

	public void UpdateSettingMusic ()
	{
		if (toggleMusic.isOn) {
			GlobalValues.musicEnabled = 1;
			// StartMusic replays whichever clip SoundManager last set, because its PlayMusic
			// methods set the clip even while music is off.
			GlobalValues.sManager.StartMusic ();
		} else {
			GlobalValues.musicEnabled = 0;
			GlobalValues.sManager.StopMusic ();
		}
		
		GlobalValues.sManager.PlaySoundButtonClick ();
		
		PlayerPrefs.SetInt ("MusicEnabled", GlobalValues.musicEnabled);
	}
}
