/*
 * Maps Escape to MainMenuSettings navigation. On the main menu, Escape opens the exit dialog; on
 * any other dialog, it returns to the main menu.
 */
using UnityEngine;

public class MainMenuKeyboard : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GetComponent<MainMenuSettings> ().dialogMainMenu.gameObject.activeSelf) {
				GetComponent<MainMenuSettings> ().ShowDialogExit ();
			} else if (GetComponent<MainMenuSettings> ().dialogExit.gameObject.activeSelf) {
				GetComponent<MainMenuSettings> ().ButtonSettingsBackClicked ();
			} else {
				GetComponent<MainMenuSettings> ().ButtonSettingsBackClicked ();
			}
		}
	}
}
