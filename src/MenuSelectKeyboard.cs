using UnityEngine;

public class MenuSelectKeyboard : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape leaves map selection for the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			GetComponent<MenuSelectCampaignBack> ().ReturnToMainMenu ();

		}
	}
}
