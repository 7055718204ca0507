/*
 * Builds every level in code. Each level load hands its name to BuildLevel, which first makes the
 * shared prefabs and then the named level's objects, scripts and Inspector values. The prefabs
 * hang under one inactive root that is kept across level loads and built only once, so the scripts
 * copy them with Instantiate while the originals never run. Each level section wires its buttons
 * and toggles directly to methods of the scripts it adds. Small helpers create objects at a local
 * position, hidden GUI screens, and placeholder sprites and clips named after the object or field
 * that uses them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Reflection;

/// <summary>
/// The start: builds each level by name with the objects, components and Inspector values that
/// Unity's scenes would hold, and once the prefabs that the scripts instantiate. Missing art and
/// sound are blank placeholders named after the field that holds them.
/// </summary>
public static class SceneBuilder {

	/// <summary>
	/// Root of all prefabs. It is non-null once BuildPrefabs has run, so every later call returns
	/// at once.
	/// </summary>
	private static GameObject prefabs;
	/// <summary>
	/// The plane's explosion prefab, set only by the first BuildPrefabs call and read later by
	/// BuildGame.
	/// </summary>
	private static GameObject planeExplosion;

	/// <summary>
	/// Prefabs come first so that planeExplosion and the crate blocks exist before any level
	/// section reads them. A name that matches no case builds only the prefabs and leaves the level
	/// empty.
	/// </summary>
	public static void BuildLevel(string level){
		BuildPrefabs();
		switch(level){
			case "MainMenu": BuildMainMenu(); break;
			case "SelectMap": BuildSelectMap(); break;
			case "IntroOutroTutorial": BuildIntroOutroTutorial(); break;
			case "Game": BuildGame(); break;
		}
	}

	//----------------------------------------------------------------- MAIN MENU
	private static void BuildMainMenu(){
		// Both audio sources sit on the SoundManager's own object, and only the button source gets
		// a clip here.
		SoundManager sound = Obj("SoundManager", null, 0, 0).AddComponent<SoundManager>();
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.soundButtonSource = sound.gameObject.AddComponent<AudioSource>();
		sound.soundButtonSource.clip = Clip("soundButtonClick");
		// Runs after the sources are set, but it only touches fields of type Sprite or AudioClip,
		// so the AudioSource fields stay as assigned.
		Blank(sound);

		// All the menu scripts share one object, so each button below can call a method of any of
		// them.
		GameObject menu = Obj("MainMenu", null, 0, 0);
		MainMenuSettings settings = menu.AddComponent<MainMenuSettings>();
		menu.AddComponent<MainMenuKeyboard>();
		MainManuPlayCampaign campaign = menu.AddComponent<MainManuPlayCampaign>();
		MenuMainSurvivalMode survival = menu.AddComponent<MenuMainSurvivalMode>();
		MainMenuExit exit = menu.AddComponent<MainMenuExit>();
		MainMenuWeb web = menu.AddComponent<MainMenuWeb>();
		menu.AddComponent<UnpauseGameOnStart>();

		// The three dialogs each have a button named ButtonBack. GameObject.Find skips inactive
		// objects, so while one dialog is open the name finds that dialog's button.
		settings.dialogMainMenu = Obj("DialogMainMenu", menu, 0, 0);
		Btn("ButtonPlay", settings.dialogMainMenu, 0, 2, campaign.SelectCampaignMap);
		Btn("ButtonSurvival", settings.dialogMainMenu, 0, 1, survival.StartRandomGame);
		Btn("ButtonSettings", settings.dialogMainMenu, 0, 0, settings.ButtonSettingsClicked);
		Btn("ButtonCredits", settings.dialogMainMenu, 0, -1, settings.ShowDialogCredits);
		Btn("ButtonExit", settings.dialogMainMenu, 0, -2, settings.ShowDialogExit);

		settings.dialogSettings = Obj("DialogSettings", menu, 0, 0);
		settings.toggleSounds = Tgl("ToggleSounds", settings.dialogSettings, 0, 1, settings.UpdateSettingSounds);
		settings.toggleMusic = Tgl("ToggleMusic", settings.dialogSettings, 0, 0, settings.UpdateSettingMusic);
		Btn("ButtonBack", settings.dialogSettings, 0, -2, settings.ButtonSettingsBackClicked);

		settings.dialogCredits = Obj("DialogCredits", menu, 0, 0);
		Btn("ButtonWebPage", settings.dialogCredits, 0, 1, web.OpenWebPageRalroBex);
		Btn("ButtonMarket", settings.dialogCredits, 0, 0, web.OpenWebPageMarket);
		Btn("ButtonFullGame", settings.dialogCredits, 0, -1, web.OpenWebPageMarketFullGame);
		Btn("ButtonBack", settings.dialogCredits, 0, -2, settings.ButtonSettingsBackClicked);

		settings.dialogExit = Obj("DialogExit", menu, 0, 0);
		Btn("ButtonExitYes", settings.dialogExit, 0, 0, exit.ExitGame);
		Btn("ButtonBack", settings.dialogExit, 0, -2, settings.ButtonSettingsBackClicked);

		// Only the main dialog starts visible. Hiding a dialog root also hides its buttons,
		// because activeInHierarchy checks every parent.
		settings.dialogSettings.SetActive(false);
		settings.dialogCredits.SetActive(false);
		settings.dialogExit.SetActive(false);

		MainMenuAnimatedBackground background = Obj("Background", null, 0, 0).AddComponent<MainMenuAnimatedBackground>();
		background.speed = 1;
		// Scene1 starts 20 units to the right of Scene2.
		background.Scene1 = Rend("Scenery1", background.gameObject, 20, 0).gameObject;
		background.Scene2 = Rend("Scenery2", background.gameObject, 0, 0).gameObject;
		for(int i = 1; i <= 3; i++){
			Rend("Cloud" + i, null, 0, 0).gameObject.AddComponent<CloudMainMenu>();
		}
		Rend("PlaneMainMenu", null, 0, 0).gameObject.AddComponent<PlaneMainMenu>();
		// The bear images are children at local x -1.5, 0 and 1.5. With the parent at (0, -4),
		// they sit at world (-1.5, -4), (0, -4) and (1.5, -4).
		JumpingBear bears = Obj("JumpingBear", null, 0, -4).AddComponent<JumpingBear>();
		bears.jumpingTime = 1;
		bears.images = new GameObject[3];
		for(int i = 0; i < bears.images.Length; i++){
			bears.images[i] = Rend("Bear" + (i + 1), bears.gameObject, i * 1.5f - 1.5f, 0).gameObject;
		}

		AddFps();
	}

	//----------------------------------------------------------------- MAP SELECTION
	private static void BuildSelectMap(){
		GameObject root = Obj("SelectMap", null, 0, 0);
		MenuSelectShowCurrentCity cities = root.AddComponent<MenuSelectShowCurrentCity>();
		MenuSelectCampaignBack back = root.AddComponent<MenuSelectCampaignBack>();
		root.AddComponent<MenuSelectKeyboard>();

		// Five city objects, each holding ten map buttons, named Map1 to Map50 in order.
		cities.scenes = new GameObject[5];
		for(int city = 0; city < cities.scenes.Length; city++){
			cities.scenes[city] = Obj("City" + (city + 1), root, 0, 0);
			for(int i = 0; i < 10; i++){
				// The buttons fill two rows of five. x = (i % 5) * 2 - 4 runs from -4 to 4; the
				// first five sit at y 1 and the rest at y -1. For city index 1 and i 7, that gives
				// Map18 at (0, -1) with id 18.
				Button button = Btn("Map" + (city * 10 + i + 1), cities.scenes[city], (i % 5) * 2 - 4, i < 5 ? 1 : -1, null);
				MenuSelectPlayMap map = button.gameObject.AddComponent<MenuSelectPlayMap>();
				map.buttonRunGameId = city * 10 + i + 1;
				Blank(map);
				// The button is made without a listener because StartCampaign belongs to the
				// MenuSelectPlayMap component added after it.
				button.onClick.AddListener(map.StartCampaign);
			}
		}

		cities.buttonPrev = Btn("ButtonPrev", root, -6, -4, cities.ShowPrevCity);
		Label("TextPrev", cities.buttonPrev.gameObject, 0, 0, "");
		cities.buttonNext = Btn("ButtonNext", root, 6, -4, cities.ShowNextCity);
		Label("TextNext", cities.buttonNext.gameObject, 0, 0, "");
		Btn("ButtonBack", root, 0, -4, back.ReturnToMainMenu);
	}

	//----------------------------------------------------------------- SLIDES
	private static void BuildIntroOutroTutorial(){
		GameObject slides = Obj("Slides", null, 0, 0);
		IntroOutroTutorialEngine engine = slides.AddComponent<IntroOutroTutorialEngine>();
		engine.spriteRndr = slides.AddComponent<SpriteRenderer>();
		slides.AddComponent<IntroOutroTutorialKeyboard>();

		// Ten placeholder backgrounds, named bckgs[0] to bckgs[9].
		engine.bckgs = Sprites("bckgs", 10);
		engine.darkColor = new Color(0, 0, 0, 1);
		engine.clearColor = new Color(1, 1, 1, 1);
		// darkColor and clearColor are opaque black and white; blackColor and whiteColor are the
		// same hues with alpha 0.
		engine.blackColor = new Color(0, 0, 0, 0);
		engine.whiteColor = new Color(1, 1, 1, 0);
		engine.textContinue = Label("TextContinue", null, 0, -4, "tap to continue").gameObject;
		engine.textTheEnd = Label("TextTheEnd", null, 0, 0, "THE END").gameObject;
		// The white copy is a child of TextTheEnd, so deactivating TextTheEnd on the next line
		// hides both.
		engine.textTheEndWhite = Label("TextTheEndWhite", engine.textTheEnd, 0, 0, "THE END").gameObject;
		engine.textTheEnd.SetActive(false);

		Btn("ButtonNextSlide", null, 0, 0, engine.ShowNextSlide);
	}

	//----------------------------------------------------------------- GAME
	private static void BuildGame(){
		// Built before the engine, so its Start finds the renderer before GameEngine.Start darkens it.
		FadingBackground fade = Rend("FadingBackground", null, 0, 0).gameObject.AddComponent<FadingBackground>();
		// The dark color is opaque black, and the clear color is black with alpha 0.
		fade.darkColor = new Color(0, 0, 0, 1);
		fade.clearColor = new Color(0, 0, 0, 0);

		GameObject engineObject = Obj("GameEngine", null, 0, 0);
		GameEngine engine = engineObject.AddComponent<GameEngine>();
		engineObject.AddComponent<GameKeyboard>();
		// The ads script and the engine hold references to each other.
		engine.ads = engineObject.AddComponent<GoogleMobileAdsScript>();
		engine.ads.engine = engine;
		engine.adsEnabled = true;
		// These scores equal the ones given to the matching crate prefabs in BuildPrefabs, for
		// example 10 for WoodBox and -200 for BearBox.
		engine.scoreWoodBox = 10;
		engine.scoreSteelBox = 20;
		engine.scoreBear = -200;
		engine.scoreDevil = 100;
		engine.scoreTNT = 50;
		engine.scoreCrane = 30;
		engine.gameFadingBackground = fade;
		fade.engine = engine;

		engine.plane = Rend("Plane", null, -8, 5.5f).gameObject;
		// planeExplosion is already set here, because BuildLevel runs BuildPrefabs before this
		// method.
		engine.plane.AddComponent<PlaneMovement>().explosion = planeExplosion;
		AudioSource engineSound = engine.plane.AddComponent<AudioSource>();
		engineSound.clip = Clip("soundPlane");
		engineSound.loop = true;
		PlaneTarget target = Obj("PlaneTarget", null, 0, 0).AddComponent<PlaneTarget>();
		target.plane = engine.plane;
		// The target's sprite is a child object, so it moves with the PlaneTarget object.
		target.sprite = Rend("TargetSprite", target.gameObject, 0, 0).gameObject;

		GameObject canvas = Obj("Canvas", null, 0, 0);
		canvas.AddComponent<Canvas>();

		// Each screen is an inactive child of this canvas with its own Canvas component. The
		// engine fields hold those components and reach the objects through gameObject.
		engine.guiGameIntro = Gui("GuiGameIntro", canvas);
		GameObject intro = engine.guiGameIntro.gameObject;
		IntroCountdowner countdowner = Obj("IntroCountdowner", intro, 0, 2).AddComponent<IntroCountdowner>();
		countdowner.engine = engine;
		countdowner.txt = countdowner.gameObject.AddComponent<Text>();
		countdowner.gameObject.AddComponent<AudioSource>().clip = Clip("soundCountDown");
		countdowner.anim = countdowner.gameObject.AddComponent<Animation>();
		// A one-second clip. The stub Animation reports it as playing until that second has
		// passed.
		countdowner.anim.clip = AnimClip("IntroCountDown", 1);
		Label("IntroTopScore", intro, 0, 0, "").gameObject.AddComponent<IntroTopScore>();
		// The intro and the in-game display each get their own LevelShow label.
		Label("IntroLevelShow", intro, 0, -1, "").gameObject.AddComponent<LevelShow>();

		engine.guiGameGraphic = Gui("GuiGameGraphic", canvas);
		GameObject graphic = engine.guiGameGraphic.gameObject;
		Label("ScoreShow", graphic, -8, 7, "").gameObject.AddComponent<ScoreShow>();
		Label("LevelShow", graphic, 8, 7, "").gameObject.AddComponent<LevelShow>();
		// The ammo buttons are stored as objects, not as Button components. Only the bomb button
		// gets the ButtonBomb script and its five placeholder sprites.
		engine.buttonAmmo0 = Btn("ButtonScrew", graphic, -8, -8, engine.ShootScrewButtonPressed).gameObject;
		engine.buttonAmmo1 = Btn("ButtonBomb", graphic, 8, -8, engine.ShootBombButtonPressed).gameObject;
		engine.buttonAmmo1.AddComponent<ButtonBomb>().buttonSprites = Sprites("buttonSprites", 5);
		Btn("ButtonPause", graphic, 0, 7, engine.StartPauseMenu);

		engine.guiMenuBackground = Gui("GuiMenuBackground", canvas);
		GameObject menuBackground = Obj("BackgroundGame", engine.guiMenuBackground.gameObject, 0, 0);
		menuBackground.AddComponent<Image>();
		// Five backgrounds here, against ten for the slides.
		menuBackground.AddComponent<BackgroundGame>().bckgs = Sprites("bckgs", 5);

		engine.guiEndGameWon = Gui("GuiEndGameWon", canvas);
		GameObject won = engine.guiEndGameWon.gameObject;
		// The medal object carries a Text from Label as well as an Image. Blank fills the Medal
		// script's Sprite and AudioClip fields after its engine is set.
		Medal medal = Label("Medal", won, 0, 4, "").gameObject.AddComponent<Medal>();
		medal.gameObject.AddComponent<Image>();
		medal.engine = engine;
		Blank(medal);
		Label("TextBearsCount", won, -3, 2, "").gameObject.AddComponent<TextBearsCount>().engine = engine;
		Label("TextDevilsCount", won, -3, 1, "").gameObject.AddComponent<TextDevilsCount>().engine = engine;
		Label("ScoreBears", won, 3, 2, "").gameObject.AddComponent<ScoreBears>().engine = engine;
		Label("ScoreDevils", won, 3, 1, "").gameObject.AddComponent<ScoreDevils>().engine = engine;
		Label("ScoreBonus", won, 3, 0, "").gameObject.AddComponent<ScoreBonus>().engine = engine;
		Label("ScorePercentSaved", won, -3, 0, "").gameObject.AddComponent<ScorePercentSaved>().engine = engine;
		Label("ScoreTotal", won, 3, -1, "").gameObject.AddComponent<ScoreTotal>();
		// The names ButtonRetry and ButtonMenu repeat on the won, lost and pause screens. Because
		// Find skips inactive objects, the active screen supplies the match.
		Btn("ButtonNext", won, 3, -3, engine.ShowAdOrStartNextGame).gameObject.AddComponent<ButtonNextGame>();
		Btn("ButtonRetry", won, 0, -3, engine.ShowAdOrStartCurrentGame);
		Btn("ButtonMenu", won, -3, -3, engine.ReturnToMainMenu);

		engine.guiEndGameLost = Gui("GuiEndGameLost", canvas);
		GameObject lost = engine.guiEndGameLost.gameObject;
		Label("TextLooser", lost, 0, 2, "").gameObject.AddComponent<TextLooser>().engine = engine;
		Btn("ButtonRetry", lost, 0, -3, engine.ShowAdOrStartCurrentGame);
		Btn("ButtonMenu", lost, -3, -3, engine.ReturnToMainMenu);

		engine.guiPause = Gui("GuiPause", canvas);
		Btn("ButtonResume", engine.guiPause.gameObject, 0, 0, engine.HidePauseMenu);
		Btn("ButtonMenu", engine.guiPause.gameObject, 0, -2, engine.ReturnToMainMenu);

		AddFps();
	}

	//----------------------------------------------------------------- PREFABS
	/// <summary>
	/// Children of one inactive root kept through level loads, so only their copies run.
	/// </summary>
	private static void BuildPrefabs(){
		// The test goes through Object's == operator, so a destroyed root would also count as
		// missing.
		if(prefabs != null){
			return;
		}
		prefabs = new GameObject("Prefabs");
		// The root is made inactive before any child is added, so every prefab is inactive in the
		// hierarchy and its scripts never run. Copies made by Instantiate get no parent and so are
		// active.
		prefabs.SetActive(false);
		// Marks the root to be kept when a new level loads, so later BuildLevel calls find it in
		// place.
		Object.DontDestroyOnLoad(prefabs);

		// Besides its script, the SpriteScore prefab carries a Text. positiveColor is yellow and
		// negativeColor is red.
		SpriteScore spriteScore = Prefab("SpriteScore").AddComponent<SpriteScore>();
		spriteScore.gameObject.AddComponent<Text>();
		spriteScore.positiveColor = new Color(1, 1, 0, 1);
		spriteScore.negativeColor = new Color(1, 0, 0, 1);

		// All three explosions point at the SpriteScore prefab itself. That object lies outside
		// each explosion's own hierarchy, so Instantiate leaves every copy pointing at the prefab
		// rather than remapping the reference.
		GameObject explosion1 = ExplosionPrefab("Explosion1", spriteScore.gameObject);
		GameObject explosion2 = ExplosionPrefab("Explosion2", spriteScore.gameObject);
		GameObject explosionHarmless = ExplosionPrefab("ExplosionHarmless", spriteScore.gameObject);

		GameObject explosionBear = Prefab("ExplosionBear");
		explosionBear.AddComponent<SpriteRenderer>().sprite = Spr("endAnimation");
		explosionBear.AddComponent<ExplosionBear>();
		GameObject explosionBaloon = Prefab("ExplosionBaloon");
		explosionBaloon.AddComponent<SpriteRenderer>().sprite = Spr("endAnimation");
		explosionBaloon.AddComponent<ExplosionBaloon>();
		planeExplosion = Prefab("PlaneExplosion");
		planeExplosion.AddComponent<SpriteRenderer>().sprite = Spr("explosion");
		planeExplosion.AddComponent<AudioSource>().clip = Clip("soundPlaneExplosion");
		planeExplosion.AddComponent<PlaneExplosion>();

		// The arguments are type id, score, lives and image count. ConcreteBox has 1000 lives and
		// score 0, and the bear and devil crates use type ids 100 and 101, apart from the 1 to 17
		// range.
		Crate wood = CratePrefab<Crate>("WoodBox", 1, 10, 1, 1);
		Crate steel = CratePrefab<Crate>("SteelBox", 2, 20, 2, 2);
		Crate concrete = CratePrefab<Crate>("ConcreteBox", 3, 0, 1000, 1);
		CrateTnt tnt = CratePrefab<CrateTnt>("TnTBox", 10, 50, 1, 1);
		tnt.explosion1 = explosion1;
		tnt.explosion2 = explosion2;
		tnt.explosionHarmless = explosionHarmless;
		Crate score = CratePrefab<Crate>("ScoreBox", 11, 300, 1, 1);
		score.endAnimation = explosionBaloon;
		Crate goUp = CratePrefab<CrateGoUp>("GoUpBox", 12, 10, 1, 1);
		Crate crane = CratePrefab<Crate>("Crane", 13, 30, 1, 1);
		Crate goDown = CratePrefab<CrateGoDown>("GoDownBox", 14, 10, 1, 1);
		Crate fastBomb = CratePrefab<CrateFastBomb>("FastBombBox", 15, 10, 1, 1);
		Crate martian = CratePrefab<Crate>("MartianBox", 16, 20, 1, 1);
		CrateMartianHeart heart = CratePrefab<CrateMartianHeart>("MartianHeartBox", 17, 50, 1, 1);
		heart.explosion1 = explosion1;
		heart.explosion2 = explosion2;
		Crate bear = CratePrefab<CrateBear>("BearBox", 100, -200, 1, 2);
		bear.endAnimation = explosionBear;
		Crate devil = CratePrefab<CrateDevil>("DevilBox", 101, 100, 1, 2);

		// Both bomb kinds share the three explosion prefabs, as the TNT crate does.
		GameObject screw = BombPrefab<BombScrew>("BombScrew", explosion1, explosion2, explosionHarmless);
		GameObject bomb = BombPrefab<BombBomb>("BombBomb", explosion1, explosion2, explosionHarmless);

		// The campaign maps' layouts are missing: one placeholder block serves all 50.
		Crate[] legend = { concrete, wood, steel, tnt, score, goUp, crane, goDown, fastBomb, martian, heart, bear, devil };
		// Each string is one row of 14 cells, and the first string becomes row y = 0. A '.'
		// matches no letter and leaves the cell empty.
		string[] rows = {
			"CWWWWWWHMWWWWC",
			".WSWB.WMMWBSW$",
			".UWT..K..NWF..",
			"..D........D.."
		};
		CrateBlock level = BlockPrefab("CrateBlockLevel", legend, screw, bomb);
		for(int y = 0; y < rows.Length; y++){
			for(int x = 0; x < rows[y].Length; x++){
				// The letter's index in this string picks the legend entry, so both must keep the
				// same order. For example, 'B' is index 11, the bear crate.
				int index = "CWST$UKNFMHBD".IndexOf(rows[y][x]);
				if(index >= 0){
					// Each filled cell gets a copy of a crate prefab. Its name, for example
					// WoodBox-1:0, gives the prefab and the cell.
					GameObject crate = (GameObject) Object.Instantiate(legend[index].gameObject, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
					crate.name = legend[index].name + "-" + x + ":" + y;
					// Setting the parent first and localPosition after it makes x and y cell
					// indices: with the block's 1.5 scale, cell (3, 2) lands at world (4.5, 3, 1).
					// Under the inactive root, the copy is inactive as well.
					crate.transform.parent = level.transform;
					crate.transform.localPosition = new Vector3(x, y, 1);
				}
			}
		}
		// All fifty names point at the same block. A single-digit map gets a leading zero, so map
		// 7 is CrateBlockLevel07 and map 12 is CrateBlockLevel12.
		for(int map = 1; map <= 50; map++){
			Resources.Register("CrateBlockLevel" + (map < 10 ? "0" : "") + map, level.gameObject);
		}
		// The random block is a second block, and no layout cells are added to it here.
		Resources.Register("CrateBlockRandom", BlockPrefab("CrateBlockRandom", legend, screw, bomb).gameObject);
	}

	private static GameObject ExplosionPrefab(string name, GameObject spriteScore){
		GameObject g = Prefab(name);
		g.AddComponent<SpriteRenderer>().sprite = Spr(name);
		Explosion explosion = g.AddComponent<Explosion>();
		explosion.soundSource = g.AddComponent<AudioSource>();
		explosion.spriteScore = spriteScore;
		// Blank only fills Sprite and AudioClip fields, which is why the AudioSource is assigned
		// by hand above.
		Blank(explosion);
		// The stub Animator moves from Explosion to the zero-length Finished state after 0.5
		// seconds divided by its speed, then stays there.
		g.AddComponent<Animator>().states = new AnimationClip[]{ AnimClip("Explosion", 0.5f), AnimClip("Finished", 0) };
		return g;
	}

	/// <summary>
	/// T needs new() because AddComponent does. images must hold at least one sprite, since the
	/// renderer shows images[0]; SteelBox, with 2 images, gets images[0] and images[1].
	/// </summary>
	private static T CratePrefab<T>(string name, int type, int score, int lives, int images) where T : Crate, new(){
		GameObject g = Prefab(name);
		SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
		T crate = g.AddComponent<T>();
		crate.type = type;
		crate.score = score;
		crate.lives = lives;
		crate.images = Sprites("images", images);
		renderer.sprite = crate.images[0];
		return crate;
	}

	private static GameObject BombPrefab<T>(string name, GameObject explosion1, GameObject explosion2, GameObject explosionHarmless) where T : BombAbstract, new(){
		GameObject g = Prefab(name);
		g.AddComponent<SpriteRenderer>().sprite = Spr(name);
		// The clip is named sound plus the prefab name, for example soundBombScrew.
		g.AddComponent<AudioSource>().clip = Clip("sound" + name);
		T bomb = g.AddComponent<T>();
		bomb.explosion1 = explosion1;
		bomb.explosion2 = explosion2;
		bomb.explosionHarmless = explosionHarmless;
		return g;
	}

	/// <summary>
	/// A block of 14 x 4 cells at the scripts' cell size of 1.5; legend is in the order of the
	/// layout's letters.
	/// </summary>
	private static CrateBlock BlockPrefab(string name, Crate[] legend, GameObject screw, GameObject bomb){
		// The block's scale applies to every crate placed in it, so crate local positions are cell
		// indices.
		CrateBlock block = Prefab(name).AddComponent<CrateBlock>();
		block.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		block.sizeX = 14;
		block.sizeY = 4;
		// The fields come from fixed legend indexes: 0 concrete, 1 wood, 2 steel, 3 TNT, 4 score
		// (for both the score and baloon fields), 6 crane, 11 bear and 12 devil. Reordering legend
		// changes which prefab each field gets.
		block.crateConcrete = legend[0].gameObject;
		block.crateWood = legend[1].gameObject;
		block.crateSteel = legend[2].gameObject;
		block.crateTnt = legend[3].gameObject;
		block.crateScore = legend[4].gameObject;
		block.crateBaloon = legend[4].gameObject;
		block.crateCrane = legend[6].gameObject;
		block.crateBear = legend[11].gameObject;
		block.crateDevil = legend[12].gameObject;
		block.amunitionScrew = screw;
		block.amunitionBomb = bomb;
		return block;
	}

	//----------------------------------------------------------------- HELPERS
	private static GameObject Obj(string name, GameObject parent, float x, float y){
		GameObject g = new GameObject(name);
		if(parent != null){
			// The parent is set before localPosition because the parent setter keeps the world
			// position. In this order, x and y end up relative to the parent.
			g.transform.parent = parent.transform;
		}
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	private static GameObject Prefab(string name){
		// Every prefab is a child of the inactive root, placed at its origin.
		return Obj(name, prefabs, 0, 0);
	}

	private static SpriteRenderer Rend(string name, GameObject parent, float x, float y){
		SpriteRenderer renderer = Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
		// The sprite takes the object's name, so Scenery1 shows a sprite named Scenery1.
		renderer.sprite = Spr(name);
		return renderer;
	}

	private static Text Label(string name, GameObject parent, float x, float y, string text){
		Text label = Obj(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	private static Button Btn(string name, GameObject parent, float x, float y, UnityAction onClick){
		GameObject g = Obj(name, parent, x, y);
		g.AddComponent<Image>();
		Button button = g.AddComponent<Button>();
		// onClick may be null when the listener must come from a component added later, as for the
		// map buttons.
		if(onClick != null){
			button.onClick.AddListener(onClick);
		}
		return button;
	}

	private static Toggle Tgl(string name, GameObject parent, float x, float y, UnityAction onChange){
		Toggle toggle = Obj(name, parent, x, y).AddComponent<Toggle>();
		// isOn is set before the listener is attached, so this cannot reach onChange. The lambda
		// drops the new value and calls the method with no arguments.
		toggle.isOn = true;
		toggle.onValueChanged.AddListener(on => onChange());
		return toggle;
	}

	private static Canvas Gui(string name, GameObject canvas){
		GameObject g = Obj(name, canvas, 0, 0);
		// Every GUI screen starts hidden and gets its own Canvas, which is what the caller stores.
		g.SetActive(false);
		return g.AddComponent<Canvas>();
	}

	private static void AddFps(){
		GameObject fps = Obj("FPS", null, 8, 8);
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
	}

	private static Sprite Spr(string name){
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	private static Sprite[] Sprites(string field, int count){
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++){
			// The names read like array elements: Sprites("bckgs", 3) gives bckgs[0], bckgs[1] and
			// bckgs[2].
			sprites[i] = Spr(field + "[" + i + "]");
		}
		return sprites;
	}

	private static AudioClip Clip(string name){
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	private static AnimationClip AnimClip(string name, float length){
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	/// <summary>
	/// Fills each public Sprite and AudioClip field with a blank placeholder named after it.
	/// </summary>
	private static void Blank(MonoBehaviour script){
		// GetFields returns only public fields, and only the exact types Sprite and AudioClip
		// match, so arrays such as Sprite[] are skipped. Any value already in a matching field is
		// overwritten, so set such fields after this call.
		foreach(FieldInfo field in script.GetType().GetFields()){
			if(field.FieldType == typeof(Sprite)){
				field.SetValue(script, Spr(field.Name));
			}else if(field.FieldType == typeof(AudioClip)){
				field.SetValue(script, Clip(field.Name));
			}
		}
	}
}
