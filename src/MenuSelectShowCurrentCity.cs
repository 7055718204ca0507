/*
 * Shows one city scene of the campaign map at a time. Start derives the city from the saved
 * SelectedMapId, and the prev and next buttons step through the cities. Stepping before city 0
 * leaves for the intro, and stepping past city 4 leaves for the outro. UpdateButtons relabels the
 * buttons and hides next on city 4 until lastMapIdWon reaches 50.
 */
using UnityEngine;

public class MenuSelectShowCurrentCity : MonoBehaviour
{

	public GameObject[] scenes;
	public int currentCity;
	public UnityEngine.UI.Button buttonPrev;
	public UnityEngine.UI.Button buttonNext;

	// Use this for initialization
	void Start ()
	{
		SetCurrentCityId ();
		ShowCurrentCity ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void SetCurrentCityId ()
	{
		// Each city holds ten map ids: id 23 gives city 2, the default of 1 gives city 0, and 1000
		// gives 100, which is clamped later.
		currentCity = (PlayerPrefs.GetInt ("SelectedMapId", 1)) / 10;
	}

	public void ShowCurrentCity ()
	{
		for (int i = 0; i < scenes.Length; i++) {
			scenes [i].SetActive (false);
		}
		
		// The clamp keeps the index in range; for example, 100 becomes scenes.Length - 1.
		if (currentCity >= scenes.Length) {
			currentCity = scenes.Length - 1;
		}
		
		if (currentCity < 0) {
			currentCity = 0;
		}
		
		scenes [currentCity].SetActive (true);
		
		UpdateButtons ();
	}

	public void ShowNextCity ()
	{
		currentCity++;
		// Stepping past city 4 plays the outro (playIntro 2).
		if (currentCity > 4) {
			GlobalValues.playIntro = 2;
			Application.LoadLevel ("IntroOutroTutorial");
			GlobalValues.sManager.PlaySoundButtonClick ();
		} else {
			ShowCurrentCity ();
			GlobalValues.sManager.PlaySoundButtonClick ();
		}
	}

	public void ShowPrevCity ()
	{
		currentCity--;
		// Stepping before city 0 replays the intro (playIntro 1).
		if (currentCity < 0) {
			
			GlobalValues.playIntro = 1;
			Application.LoadLevel ("IntroOutroTutorial");
			GlobalValues.sManager.PlaySoundButtonClick ();
		} else {
			ShowCurrentCity ();
			GlobalValues.sManager.PlaySoundButtonClick ();
		}
	}

	void UpdateButtons ()
	{
		if (currentCity == 0) {
			buttonPrev.GetComponentInChildren<UnityEngine.UI.Text> ().text = "<<  intro";
		} else {
			buttonPrev.GetComponentInChildren<UnityEngine.UI.Text> ().text = "<<  prev";
		}
		
		
		
		if (currentCity == 4) {
			//Check for activating outro button.
			if (PlayerPrefs.GetInt ("lastMapIdWon", 0) >= 50) {
				buttonNext.gameObject.SetActive (true);
				//outro
				buttonNext.GetComponentInChildren<UnityEngine.UI.Text> ().text = "outro  >>";
			} else {
				buttonNext.gameObject.SetActive (false);
			}
		} else {
			buttonNext.gameObject.SetActive (true);
			buttonNext.GetComponentInChildren<UnityEngine.UI.Text> ().text = "next  >>";
		}
	}
}
