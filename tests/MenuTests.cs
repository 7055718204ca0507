/*
 * Drives the main menu through Play. Each test starts with Play.Begin, which clears the scene,
 * resets GlobalValues and PlayerPrefs and starts the host. It then sends text commands (click,
 * key, wait) through Play.Do and checks which named objects exist or what state components hold.
 * The tests cover dialog navigation, saved settings and music, quitting, web buttons, background
 * motion, survival mode, the shared sound manager and the FPS label.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, its settings, background and music, survival, FPS.</summary>
public class MenuTests {

	[Fact]
	public void DialogsOpenAndGoBackByButtonAndEscape(){
		Play.Begin();
		Play.Do("click ButtonSettings");
		Assert.True(Play.Active("DialogSettings"));
		// Active relies on GameObject.Find, which skips inactive objects, so a hidden main menu
		// dialog reads as false.
		Assert.False(Play.Active("DialogMainMenu"));
		Play.Do("click ButtonBack", "click ButtonCredits");
		Assert.True(Play.Active("DialogCredits"));
		Play.Do("click ButtonBack", "click ButtonExit");
		Assert.True(Play.Active("DialogExit"));
		Play.Do("click ButtonBack");
		Assert.True(Play.Active("DialogMainMenu"));

		// From the bare main menu, Escape opens the exit dialog, and a second Escape closes it
		// again.
		Play.Do("key escape");
		Assert.True(Play.Active("DialogExit"));
		Play.Do("key escape");
		Assert.True(Play.Active("DialogMainMenu"));
		// Escape leaves the settings dialog for the main menu, as Back does.
		Play.Do("click ButtonSettings", "key escape");
		Assert.True(Play.Active("DialogMainMenu"));
	}

	[Fact]
	public void SettingsToggleSaveAndStopOrStartMusic(){
		Play.Begin();
		Play.Do("click ButtonSettings");
		// Never saved: both read as on.
		Assert.True(Play.Get<Toggle>("ToggleSounds").isOn);
		Assert.True(Play.Get<Toggle>("ToggleMusic").isOn);
		Assert.True(GlobalValues.sManager.musicSource.isPlaying);

		Play.Do("click ToggleMusic", "click ToggleSounds");
		// The default of 1 means a result of 0 can only come from a stored 0, so the toggle did
		// write the key.
		Assert.Equal(0, PlayerPrefs.GetInt("MusicEnabled", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundsEnabled", 1));
		Assert.False(GlobalValues.sManager.musicSource.isPlaying);

		Play.Do("click ToggleMusic");
		// The default is now 0, so reading 1 proves the value was written back.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicEnabled", 0));
		Assert.True(GlobalValues.sManager.musicSource.isPlaying);
	}

	[Fact]
	public void SavedSettingsAreReadBackIntoTheToggles(){
		Play.Begin();
		// Begin has already cleared PlayerPrefs, so this is the only saved key, and it is set
		// before MainMenu reloads and reads it.
		PlayerPrefs.SetInt("SoundsEnabled", 0);
		Play.Level("MainMenu");
		Play.Do("click ButtonSettings");
		Assert.False(Play.Get<Toggle>("ToggleSounds").isOn);
		Assert.True(Play.Get<Toggle>("ToggleMusic").isOn);
		Assert.Equal(0, GlobalValues.soundsEnabled);
	}

	[Fact]
	public void ExitYesQuits(){
		Play.Begin();
		Play.Do("click ButtonExit");
		// Only opening the exit dialog must not request a quit.
		Assert.False(Application.quitRequested);
		Play.Do("click ButtonExitYes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void WebButtonsOpenTheirAddresses(){
		Play.Begin();
		Play.Do("click ButtonCredits");
		// Output captures what the three clicks print to the console, and the asserts look for
		// their Open URL lines.
		string output = Play.Output(() => Play.Do("click ButtonWebPage", "click ButtonMarket", "click ButtonFullGame"));
		Assert.Contains("Open URL http://www.ralrobex.example/", output);
		Assert.Contains("Open URL https://play.google.com/store/search?q=ralrobex&c=apps", output);
		Assert.Contains("store/apps/details?id=", output);
	}

	[Fact]
	public void BackgroundScrollsAndSwapsCloudsAndPlaneWrapBearsHop(){
		Play.Begin();
		Transform scenery1 = GameObject.Find("Scenery1").transform;
		Transform cloud = GameObject.Find("Cloud1").transform;
		Transform plane = GameObject.Find("PlaneMainMenu").transform;
		float sceneryX = scenery1.position.x;
		float cloudX = cloud.position.x;
		float planeX = plane.position.x;
		Play.Do("wait 2");
		Assert.True(scenery1.position.x > sceneryX);
		Assert.True(cloud.position.x > cloudX);
		// Within 2 seconds the plane may already have wrapped to the left edge, so either it moved
		// right or it sits below -11.
		Assert.True(plane.position.x > planeX || plane.position.x < -11);
		// At least one bear must be above -4, that is mid-hop.
		Assert.Contains(new[]{ 1, 2, 3 }, i => GameObject.Find("Bear" + i).transform.position.y > -4);

		// The right copy jumps back by twice the spacing once the background has moved 20.
		Play.Do("wait 19");
		Assert.True(scenery1.position.x < sceneryX);

		// Placed just short of 12, so the next 0.1 s passes the right edge and wraps to -12, and
		// the plane gets a looser rounding.
		cloud.position = new Vector3(11.99f, 0, 0);
		plane.position = new Vector3(11.99f, 0, 0);
		Play.Do("wait 0.1");
		Assert.Equal(-12f, cloud.position.x, 1);
		Assert.Equal(-12f, plane.position.x, 0);
	}

	[Fact]
	public void SurvivalPlaysARandomBlockThenReturnsToTheMainMenu(){
		Play.Begin();
		// The 3.1 s wait covers the countdown and fade, as in Play.Map.
		Play.Do("click ButtonSurvival", "wait 3.1");
		Assert.Equal(1000, PlayerPrefs.GetInt("SelectedMapId"));
		Assert.True(Play.Block.transform.childCount > 0);
		Assert.Equal(14, Play.Block.sizeX);
		Assert.Equal("CrateBlock", Play.Block.name);

		Play.Do("click ButtonPause", "wait 1.1", "click ButtonMenu");
		Assert.True(Play.Active("MainMenu"));
	}

	[Fact]
	public void OneSoundManagerSwitchesTracksThroughTheLevels(){
		Play.Begin();
		SoundManager sound = GlobalValues.sManager;
		Assert.Equal("musicMenu", sound.musicSource.clip.name);
		Play.Do("click ButtonPlay", "wait 0.1");
		Assert.Equal("musicIntro", sound.musicSource.clip.name);
		// Each pass waits out a slide, then Escape moves on, and the final wait lets SelectMap
		// load.
		for(int slide = 0; slide < 4; slide++){
			Play.Do("wait 1.1", "key escape");
		}
		Play.Do("wait 1.1");
		Assert.True(Play.Active("SelectMap"));
		Assert.Equal("musicMenu", sound.musicSource.clip.name);
		Play.Do("key escape", "wait 0.1");
		// Returning to the menu must reuse the kept manager, not add a second one.
		Assert.Single(Object.FindObjectsOfType<SoundManager>());
		Assert.Same(sound, GlobalValues.sManager);

		Play.Do("click ButtonSurvival", "wait 0.1");
		Assert.Equal("musicGame", sound.musicSource.clip.name);
		Assert.True(sound.musicSource.loop);
		// Forcing a crash switches to the lost track, which plays once.
		Play.Engine.crateBlock.planeCrashed = true;
		Play.Do("wait 0.1");
		Assert.Equal("musicGameLost", sound.musicSource.clip.name);
		Assert.False(sound.musicSource.loop);
	}

	[Fact]
	public void FpsCounterShowsFramesPerSecondEveryHalfSecond(){
		Play.Begin();
		// 0.6 s passes the first half-second update, so the label has been written.
		Play.Do("wait 0.6");
		Assert.Equal("50.00/sec", Play.Get<GUIText>("FPS").text);
	}
}
