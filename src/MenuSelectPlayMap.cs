/*
 * Drives one map button on the campaign screen. Start unlocks the button and shows its medal if
 * lastMapIdWon has reached its id, blinks it if it is the next map to win, and otherwise disables
 * it. StartCampaign saves the id and loads the game, going through the tutorial first for map 1.
 */
using UnityEngine;

public class MenuSelectPlayMap : MonoBehaviour
{

	public Sprite imgGold;
	public Sprite imgSilver;
	public Sprite imgBroze;
	public Sprite imgNoScore1;
	public Sprite imgNoScore2;
	/// <summary>
	/// Compared against lastMapIdWon and appended to the MapScorePaw key.
	/// </summary>
	public int buttonRunGameId = 1;
	public bool blinking = false;
	private float blinkingPhase;
	/// <summary>
	/// Used as a 0/1 flag that selects which no-score sprite is shown.
	/// </summary>
	private float blinkingImage;
	private float blinkingTime = 0.5f;

	// Use this for initialization
	void Start ()
	{
		UnityEngine.UI.Button button = gameObject.GetComponent<UnityEngine.UI.Button> ();
		// For example, with lastMapIdWon at 12, maps 1-12 unlock, map 13 blinks and map 14 onward
		// are disabled.
		if (PlayerPrefs.GetInt ("lastMapIdWon", 0) >= buttonRunGameId) {
			button.interactable = true;
			// Scores of 3, 2 and 1 show gold, silver and bronze; 0 or a missing score keeps the
			// current image.
			switch (PlayerPrefs.GetInt ("MapScorePaw" + buttonRunGameId, 0)) {
			case 3:
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgGold;
				break;
			case 2:
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgSilver;
				break;
			case 1:
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgBroze;
				break;
			default:
				break;
			}
			blinking = false;
		} else if (PlayerPrefs.GetInt ("lastMapIdWon", 0) == buttonRunGameId - 1) {
			//Blinking.
			blinking = true;
			// The blinking branch leaves interactable as set in the scene.
			blinkingImage = 0;
			gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgNoScore1;
		} else {
			button.interactable = false;
		}
	}

	/// <summary>
	/// Runs once per frame, so the image switches every blinkingTime.
	/// </summary>
	void Update ()
	{
		if (blinking) {
			blinkingPhase += Time.deltaTime;
			if (blinkingPhase > blinkingTime) {
				// The phase resets to 0 instead of being reduced, so any time past 0.5 s is
				// dropped.
				blinkingPhase = 0;
				if (blinkingImage == 0) {
					blinkingImage = 1;
					gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgNoScore2;
				} else {
					blinkingImage = 0;
					gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = imgNoScore1;
				}
			}
		}
	}

	public void StartCampaign ()
	{
		GlobalValues.sManager.PlaySoundButtonClick ();

		PlayerPrefs.SetInt ("SelectedMapId", buttonRunGameId);
		
		if (buttonRunGameId == 1) {
			// Mode 3 shows the tutorial slides, and the last of them loads Game.
			GlobalValues.playIntro = 3;
			Application.LoadLevel ("IntroOutroTutorial");
		} else {
			Application.LoadLevel ("Game");
		}
	}
}
