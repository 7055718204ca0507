using UnityEngine;

/// <summary>
/// Escape toggles the pause menu, but only while the game runs and no fade is in progress, so two
/// fades never overlap.
/// </summary>
public class GameKeyboard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameEngine engine = GetComponent<GameEngine>();
			if(engine.gameEnded == false){
				if(PlayerPrefs.GetInt("gamePaused", 0) == 0){
					if(engine.gameFadingBackground.fadingInProgress == false){
						engine.StartPauseMenu();
					}
				}else{
					// Only the pause menu is closed; the intro countdown also keeps the game paused.
					if(engine.gameFadingBackground.fadingInProgress == false && engine.guiPause.gameObject.activeSelf){
						engine.HidePauseMenu();
					}
				}
			}
		}
	}
}
