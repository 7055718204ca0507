/*
 * Runs a single round. StartCurrentGame loads a crate block prefab chosen by the saved map id,
 * links it to the plane, resets the score and opens a paused intro. Update then watches the
 * block's counters for a loss (no bears left or the plane crashed) or a win (no devils left), and
 * saves progress to PlayerPrefs. Pause state is shared through the "gamePaused" PlayerPrefs key,
 * not through time scale. To change screens, a method sets dialogToShow and starts a fade, and the
 * fade-finished callbacks call ShowDialogs to switch canvases.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEngine : MonoBehaviour {

	public int scoreWoodBox;
	public int scoreSteelBox;
	public int scoreBear;
	public int scoreDevil;
	public int scoreTNT;
	public int scoreCrane;

	public CrateBlock crateBlock;

	public GameObject plane;
	public Canvas guiGameIntro;
	public Canvas guiGameGraphic;
	public Canvas guiMenuBackground;
	public Canvas guiEndGameWon;
	public Canvas guiEndGameLost;
	public Canvas guiPause;

	/// <summary>
	/// Every crate block prefab is spawned at this world position, whatever map is selected.
	/// </summary>
	private Vector3 crateBlockPosition = new Vector3(-9, -6.5f, 0);

	public GameObject buttonAmmo0;
	public GameObject buttonAmmo1;


	public GoogleMobileAdsScript ads;
	public bool adsEnabled;

	/// <summary>
	/// The ShowDialogs code: -1 intro, 0 gameplay, 1 pause, 2 win, 3 loss; any other value hides
	/// every canvas.
	/// </summary>
	public int dialogToShow;
	public bool gameEnded;
	public bool won;
	/// <summary>
	/// Rating of 1 to 3 for the round; reset to 1 at each start and set when a win is scored.
	/// </summary>
	public int pawWonCurrentGame;
	public FadingBackground gameFadingBackground;

	// Use this for initialization
	void Start () {
		// A missing key reads as 1, so sound and music are on for a first run.
		GlobalValues.soundsEnabled = PlayerPrefs.GetInt("SoundsEnabled", 1);
		GlobalValues.musicEnabled = PlayerPrefs.GetInt("MusicEnabled", 1);
		// The flag is static and outlives scene loads, so it is cleared here to stop Update from
		// restarting at once.
		GlobalValues.continueGameAfterAdvert = false;

		// Only Android with ads enabled preloads an interstitial here; later ones are requested
		// when an ad closes.
		if(adsEnabled && Application.platform == RuntimePlatform.Android){
			ads.RequestInterstitial();
		}

		StartCurrentGame();
	}

	/// <summary>
	/// Also used for restarts, so the previous crate block is destroyed before a new one is
	/// created.
	/// </summary>
	public void StartCurrentGame(){

		Debug.Log("Starting new game");

		if(GlobalValues.sManager != null){
			GlobalValues.sManager.PlayMusicGame();
		}

		if(crateBlock != null){
			Destroy(crateBlock.gameObject);
		}


		GameObject crateBlockObject;


		// The map id picks the prefab: 1 to 9 get a zero pad (7 loads "CrateBlockLevel07"), 10 to
		// 50 do not, and any other id, including 1000, loads the random block and calls
		// RandomGenerate. InitAndStartNewGame runs before the block's own setup, so its engine and
		// plane references are already set.
		switch(PlayerPrefs.GetInt("SelectedMapId",1)){
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
						crateBlockObject = (GameObject) Instantiate(Resources.Load("CrateBlockLevel0" + PlayerPrefs.GetInt("SelectedMapId",1)), crateBlockPosition, Quaternion.Euler(0, 0, 0));
						crateBlock = crateBlockObject.GetComponent<CrateBlock>();

						InitAndStartNewGame();
						crateBlock.ReinitializeFromChildObjects();
				break;
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 31:
					case 32:
					case 33:
					case 34:
					case 35:
					case 36:
					case 37:
					case 38:
					case 39:
					case 40:
					case 41:
					case 42:
					case 43:
					case 44:
					case 45:
					case 46:
					case 47:
					case 48:
					case 49:
					case 50:

							crateBlockObject = (GameObject) Instantiate(Resources.Load("CrateBlockLevel" + PlayerPrefs.GetInt("SelectedMapId",1)), crateBlockPosition, Quaternion.Euler(0, 0, 0));
							crateBlock = crateBlockObject.GetComponent<CrateBlock>();

							InitAndStartNewGame();
							crateBlock.ReinitializeFromChildObjects();
					break;
						default:
						case 1000:
								crateBlockObject = (GameObject) Instantiate(Resources.Load("CrateBlockRandom"), crateBlockPosition, Quaternion.Euler(0, 0, 0));
								crateBlock = crateBlockObject.GetComponent<CrateBlock>();

								InitAndStartNewGame();
								crateBlock.RandomGenerate();
								break;
						}

		if(crateBlock != null){
			crateBlock.InitPlane();
		}

		// The bomb button is reset for each round, restarts included.
		buttonAmmo1.GetComponent<ButtonBomb>().InitButton();


		pawWonCurrentGame = 1;

		// The round opens paused behind the intro (-1). dialogToShow is then set to 0, so the
		// clearing fade started by the countdown shows the gameplay canvas and unpauses.
		PauseGame(true);

		gameFadingBackground.SetDark();
		dialogToShow = -1;
		ShowDialogs();
		dialogToShow = 0;

	}
	
	// Update is called once per frame
	void Update () {
		// Set by the ad script when an ad closes or is skipped; consumed once here to restart the
		// round.
		if(GlobalValues.continueGameAfterAdvert){
			GlobalValues.continueGameAfterAdvert = false;
			StartCurrentGame();
		}

		// Loss is tested before win, so a crash and the last devil on the same frame count as a
		// loss.
		if(gameEnded == false){
			if(crateBlock.bearsCount - crateBlock.bearsDestroyed <= 0 || crateBlock.planeCrashed){
					if(GlobalValues.sManager != null){
						GlobalValues.sManager.PlayMusicGameLost();
					}
					gameEnded = true;
					won = false;
					guiGameGraphic.gameObject.SetActive(false);
					gameFadingBackground.StartFading();
					dialogToShow = 3;
			}else if(crateBlock.devilsCount - crateBlock.devilsDestroyed <= 0){
					if(GlobalValues.sManager != null){
						GlobalValues.sManager.PlayMusicGameWon();
					}
					gameEnded = true;
					won = true;
					// Progress is recorded only for ids below 100, so the random map (1000) never
					// changes lastMapIdWon, and the stored value never decreases.
					int currentMapId = PlayerPrefs.GetInt("SelectedMapId",1);
					if(currentMapId < 100){
						if(PlayerPrefs.GetInt("lastMapIdWon", 0) < currentMapId){
							PlayerPrefs.SetInt("lastMapIdWon", currentMapId);
						}
					}
					
					// Fewer bears destroyed earns more paws: 0 of 5 gives 3, 2 of 5 (0.4) gives 2,
					// 3 of 5 gives 1. With bearsCount 0 the loss branch fires first, so this
					// division is never reached with a zero count.
					float p = (float)crateBlock.bearsDestroyed / crateBlock.bearsCount;
					
					int paw = 1;
					if(p == 0){
						paw = 3;
					}else if(p <= 0.5){
						paw = 2;
					}
					
					// Only a better paw rating or a higher score overwrites the stored best for
					// the map.
					if(PlayerPrefs.GetInt("MapScorePaw"+ currentMapId, 0) < paw){
						PlayerPrefs.SetInt("MapScorePaw"+ currentMapId, paw);
					}
					
					if(PlayerPrefs.GetInt("MapScore"+ currentMapId, 0) < PlayerPrefs.GetInt("score", 0)){
						PlayerPrefs.SetInt("MapScore"+ currentMapId, PlayerPrefs.GetInt("score"));
					}
					
					pawWonCurrentGame = paw;
					guiGameGraphic.gameObject.SetActive(false);
					gameFadingBackground.StartFading();
					dialogToShow = 2;
			}
			
			UpdateButtonScrewEnabled();
		}
	}

	private void UpdateButtonScrewEnabled(){ // enable or disable screw throwing button
		// Checked every frame, so the screw button is greyed out for as long as a bomb is falling.
		if(crateBlock.bombFalling == true){
			buttonAmmo0.GetComponent<Button>().interactable=false;
		}else{
			buttonAmmo0.GetComponent<Button>().interactable=true;
		}
	}

	public void ShootScrewButtonPressed(){
		if(crateBlock.bombFalling == false){ // if there is possibility to throw screw
			crateBlock.fallScrew();
		}
	}

	public void ShootBombButtonPressed(){
		// ButtonBomb decides whether ammunition is available; it is updated before the crate block
		// drops the bomb.
		ButtonBomb bomb = buttonAmmo1.GetComponent<ButtonBomb>();
		if(bomb.AmmunitionLoaded()){
			bomb.FallBomb();
			crateBlock.fallBomb();
		}
	}

	/// <summary>
	/// Both fade ends just show whatever dialogToShow holds at that moment.
	/// </summary>
	public void FadingAnimationFinishedClear(){
		ShowDialogs();
	}

	public void FadingAnimationFinishedDark(){
		ShowDialogs();
	}

	/// <summary>
	/// Each case sets all six canvases, so the outcome never depends on the previous screen. Case 1
	/// leaves the pause flag alone because StartPauseMenu has already set it.
	/// </summary>
	private void ShowDialogs(){
		switch(dialogToShow){
				case -1:
							guiGameIntro.gameObject.SetActive(true);
							guiGameIntro.gameObject.transform.GetChild(0).GetComponent<IntroCountdowner>().InitCountDowner();

							guiPause.gameObject.SetActive(false);
							guiGameGraphic.gameObject.SetActive(false);
							guiMenuBackground.gameObject.SetActive(false);
							guiEndGameLost.gameObject.SetActive(false);
							guiEndGameWon.gameObject.SetActive(false);
							PauseGame(true);
					break;
					case 0: // game graphic
							guiGameIntro.gameObject.SetActive(false);
							guiPause.gameObject.SetActive(false);
							guiGameGraphic.gameObject.SetActive(true);
							guiMenuBackground.gameObject.SetActive(false);
							guiEndGameLost.gameObject.SetActive(false);
							guiEndGameWon.gameObject.SetActive(false);
							PauseGame(false);
					break;
					case 1: // pause menu
							guiGameIntro.gameObject.SetActive(false);
							guiPause.gameObject.SetActive(true);
							guiGameGraphic.gameObject.SetActive(false);
							guiMenuBackground.gameObject.SetActive(false);
							guiEndGameLost.gameObject.SetActive(false);
							guiEndGameWon.gameObject.SetActive(false);
						break;
					case 2: // win popup
						PauseGame(true);
							guiGameIntro.gameObject.SetActive(false);
							guiPause.gameObject.SetActive(false);
							guiGameGraphic.gameObject.SetActive(false);
							guiMenuBackground.gameObject.SetActive(true);
							guiEndGameLost.gameObject.SetActive(false);
							guiEndGameWon.gameObject.SetActive(true);
						break;
					case 3: // loss
						PauseGame(true);
							guiGameIntro.gameObject.SetActive(false);
							guiPause.gameObject.SetActive(false);
							guiGameGraphic.gameObject.SetActive(false);
							guiMenuBackground.gameObject.SetActive(true);
							guiEndGameLost.gameObject.SetActive(true);
							guiEndGameWon.gameObject.SetActive(false);
						break;

					default:
							guiGameIntro.gameObject.SetActive(false);
							guiPause.gameObject.SetActive(false);
							guiGameGraphic.gameObject.SetActive(false);
							guiMenuBackground.gameObject.SetActive(false);
							guiEndGameLost.gameObject.SetActive(false);
							guiEndGameWon.gameObject.SetActive(false);
						break;
		}
	}

	/// <summary>
	/// Other components read this key every frame; PlaneMovement freezes while it is 1.
	/// </summary>
	private void PauseGame(bool paused){
		if(paused){
			PlayerPrefs.SetInt("gamePaused", 1);
		}else{
			PlayerPrefs.SetInt("gamePaused", 0);
		}
	}

	public void StartPauseMenu(){
		// The HUD is hidden at once, and the pause canvas appears only when the darkening fade
		// ends.
		PauseGame(true);
		guiGameGraphic.gameObject.SetActive(false);
		gameFadingBackground.StartFading();
		dialogToShow = 1;
	}
	
	public void HidePauseMenu(){
		// Gameplay stays paused until the clearing fade ends and case 0 of ShowDialogs clears the
		// flag.
		guiPause.gameObject.SetActive(false);
		gameFadingBackground.StartClearing();
		dialogToShow = 0;
	}

	public void ShowAdOrStartCurrentGame(){
		// On the ad path the restart happens later, through continueGameAfterAdvert, set by the ad
		// script.
		if(adsEnabled && Application.platform == RuntimePlatform.Android){
			ads.ShowInterstitial();
		}else{
			StartCurrentGame();
		}
	}

	public void ShowAdOrStartNextGame(){
		// Advances the map. Past 50, the intro/outro scene loads with playIntro set to 2.
		PlayerPrefs.SetInt("SelectedMapId", PlayerPrefs.GetInt("SelectedMapId", 0) + 1);
		if(PlayerPrefs.GetInt("SelectedMapId", 0) > 50){
			GlobalValues.playIntro = 2;
			Application.LoadLevel("IntroOutroTutorial");
			return;
		}
		// Maps 11, 21, 31 and 41 start a new group of ten, so the map selection scene loads instead
		// of a level.
		if(PlayerPrefs.GetInt("SelectedMapId", 1) % 10 == 1){ // start new menu
			if(GlobalValues.sManager != null){
				GlobalValues.sManager.PlayMusicMenu();
			}
			ReturnToMainMenu();
			return;
		}

		if(adsEnabled && Application.platform == RuntimePlatform.Android){
			ads.ShowInterstitial();
		}else{
			StartCurrentGame();
		}

	}

	/// <summary>
	/// Same map advance as ShowAdOrStartNextGame, but the next map starts with no ad step.
	/// </summary>
	public void StartNextGame(){
		PlayerPrefs.SetInt("SelectedMapId", PlayerPrefs.GetInt("SelectedMapId", 0) + 1);
		if(PlayerPrefs.GetInt("SelectedMapId", 0) > 50){
			GlobalValues.playIntro = 2;
			Application.LoadLevel("IntroOutroTutorial");
			return;
		}
		if(PlayerPrefs.GetInt("SelectedMapId", 1) % 10 == 1){ // start new menu
			if(GlobalValues.sManager != null){
				GlobalValues.sManager.PlayMusicMenu();
			}
			ReturnToMainMenu();
			return;
		}
		StartCurrentGame();
	}

	private void InitAndStartNewGame(){
		// Resets the score and clears the pause flag; StartCurrentGame pauses again afterwards for
		// the intro.
		crateBlock.name = "CrateBlock";
		crateBlock.engine = this;
		crateBlock.plane = plane;

		plane.GetComponent<PlaneMovement>().crateBlock = crateBlock;

		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetInt("gamePaused", 0);

		gameEnded = false;
		won = false;
	}

	public void ReturnToMainMenu(){
		if(GlobalValues.sManager != null){
			GlobalValues.sManager.PlayMusicMenu();
		}
		// The random map (1000) returns to the main menu; numbered maps return to map selection.
		if(PlayerPrefs.GetInt("SelectedMapId",1) == 1000){
			Application.LoadLevel("MainMenu");
		}else{
			Application.LoadLevel("SelectMap");
		}
	}
}
