/*
 * Checks how a game on the placeholder block ends and what follows: a win by clearing both devils
 * and the PlayerPrefs it saves, the end panel texts, a loss by killing both bears or by a crash,
 * the Next button's state, pausing by button or Escape, retry, next and menu, interstitial ads on
 * Android, and the fade behaviours. Tests start a map with Play.Map and drive it with Play.Do
 * commands. Waits of 1.1 s let the end panel or a fade finish before its contents are read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The end of a game, pause, what follows, ads and the fade behaviours.</summary>
public class EndTests {

	/// <summary>
	/// The two devils of the placeholder block sit on row 3 at columns 2 and 11; clearing both wins
	/// the game.
	/// </summary>
	static void KillDevils(){
		Play.Block.HitCrateAtPosition(2, 3);
		Play.Block.HitCrateAtPosition(11, 3);
	}

	[Fact]
	public void LastDevilWinsAndSavesProgressRatingAndTopScore(){
		GameEngine engine = Play.Map(12);
		// With 11 won before, winning map 12 moves lastMapIdWon on to 12; 200 is two devils at 100
		// each, and the rating 3 is shown as gold.
		PlayerPrefs.SetInt("lastMapIdWon", 11);
		KillDevils();
		Play.Do("wait 0.02");
		Assert.True(engine.gameEnded && engine.won);
		Assert.Equal(12, PlayerPrefs.GetInt("lastMapIdWon"));
		Assert.Equal(3, PlayerPrefs.GetInt("MapScorePaw12"));
		Assert.Equal(200, PlayerPrefs.GetInt("MapScore12"));
		Assert.Equal("musicGameWon", GlobalValues.sManager.musicSource.clip.name);

		Play.Do("wait 1.1");
		Assert.Equal("Medal: Gold paw!", Play.Text("Medal"));
		Assert.Equal("medalGold", Play.Get<Image>("Medal").sprite.name);
		Assert.Equal("0x bears", Play.Text("TextBearsCount"));
		Assert.Equal("2x devils", Play.Text("TextDevilsCount"));
		Assert.Equal("200", Play.Text("ScoreDevils"));
		Assert.Equal("0 points", Play.Text("ScoreBonus"));
		Assert.Equal("100% saved", Play.Text("ScorePercentSaved"));
		Assert.Equal("200", Play.Text("ScoreTotal"));
		Assert.Equal("bckgs[1]", Play.Get<Image>("BackgroundGame").sprite.name);
		Assert.True(Play.Get<Button>("ButtonNext").interactable);
	}

	[Fact]
	public void RatingFollowsTheBearsLostAndSavedValuesOnlyGoUp(){
		GameEngine engine = Play.Map(5);
		// The saved values are higher than this game's: 9 won beats map 5, rating 3 beats silver
		// 2, and 9999 beats 100 + 100 - 200 = 0, so none of them is overwritten.
		PlayerPrefs.SetInt("lastMapIdWon", 9);
		PlayerPrefs.SetInt("MapScorePaw5", 3);
		PlayerPrefs.SetInt("MapScore5", 9999);
		// Column 4, row 1 is one of the two bears, so half are saved and the rating drops to
		// silver.
		Play.Block.HitCrateAtPosition(4, 1);
		KillDevils();
		Play.Do("wait 1.1");
		Assert.Equal(2, engine.pawWonCurrentGame);
		Assert.Equal("Medal: Silver paw!", Play.Text("Medal"));
		Assert.Equal("50% saved", Play.Text("ScorePercentSaved"));
		Assert.Equal("-200", Play.Text("ScoreBears"));
		Assert.Equal(9, PlayerPrefs.GetInt("lastMapIdWon"));
		Assert.Equal(3, PlayerPrefs.GetInt("MapScorePaw5"));
		Assert.Equal(9999, PlayerPrefs.GetInt("MapScore5"));
	}

	[Fact]
	public void LossIsCheckedBeforeWinAndShowsTheBearsText(){
		GameEngine engine = Play.Map(3);
		// Both bears, at columns 4 and 10 of row 1, go before the devils; the game counts as lost
		// although every devil is gone too, and lastMapIdWon stays 0.
		Play.Block.HitCrateAtPosition(4, 1);
		Play.Block.HitCrateAtPosition(10, 1);
		KillDevils();
		Play.Do("wait 0.02");
		Assert.True(engine.gameEnded);
		Assert.False(engine.won);
		Assert.Equal(0, PlayerPrefs.GetInt("lastMapIdWon"));
		Assert.Equal("musicGameLost", GlobalValues.sManager.musicSource.clip.name);
		Play.Do("wait 1.1");
		Assert.True(Play.Active("GuiEndGameLost"));
		Assert.False(Play.Active("ButtonNext"));
		Assert.StartsWith("You have killed all Bears!", Play.Text("TextLooser"));
	}

	[Fact]
	public void NextButtonFollowsProgress(){
		GameEngine engine = Play.Map(5);
		// Each case is (lastMapIdWon, SelectedMapId, expected interactable): map 5 with only 3 won
		// stays locked, with 5 won it opens, and id 1000 with none won is still interactable.
		foreach(var (won, id, interactable) in new[]{ (3, 5, false), (5, 5, true), (0, 1000, true) }){
			PlayerPrefs.SetInt("lastMapIdWon", won);
			PlayerPrefs.SetInt("SelectedMapId", id);
			// In the stub player loop a frame spent inactive clears the enabled flag, so
			// reactivating the panel sends OnEnable again and each case is seen fresh.
			engine.guiEndGameWon.gameObject.SetActive(false);
			Play.Do("wait 0.02");
			engine.guiEndGameWon.gameObject.SetActive(true);
			Play.Do("wait 0.02");
			Assert.Equal(interactable, Play.Get<Button>("ButtonNext").interactable);
		}
	}

	[Fact]
	public void PauseByButtonOrEscapeBehindAFade(){
		Play.Map(1);
		// Pausing sets gamePaused to 1 and hides the pause button at once.
		Play.Do("click ButtonPause");
		Assert.Equal(1, PlayerPrefs.GetInt("gamePaused"));
		Assert.False(Play.Active("ButtonPause"));
		// Escape during the fade is ignored.
		Play.Do("key escape", "wait 1.1");
		Assert.True(Play.Active("ButtonResume"));
		// While paused, the airship's x does not change for a whole second.
		float x = Play.Engine.plane.transform.position.x;
		Play.Do("wait 1");
		Assert.Equal(x, Play.Engine.plane.transform.position.x);
		Play.Do("click ButtonResume", "wait 1.1");
		Assert.Equal(0, PlayerPrefs.GetInt("gamePaused"));
		Assert.True(Play.Active("ButtonPause"));

		// Escape toggles: once to pause, again to resume, and the airship moves on after resuming.
		Play.Do("key escape", "wait 1.1");
		Assert.True(Play.Active("ButtonResume"));
		Play.Do("key escape", "wait 1.1");
		Assert.True(Play.Active("ButtonPause"));
		Assert.True(Play.Engine.plane.transform.position.x > x);
	}

	[Fact]
	public void RetryNextAndMenuAfterAGame(){
		GameEngine engine = Play.Map(12);
		CrateBlock first = engine.crateBlock;
		// Setting planeCrashed ends the game as a loss without flying into a crate.
		engine.crateBlock.planeCrashed = true;
		Play.Do("wait 1.1", "click ButtonRetry");
		// Retry replaces the block: the old one compares equal to null and the countdown starts
		// again at 3.
		Assert.True(first == null);
		Assert.False(engine.gameEnded);
		Assert.True(Play.Active("Plane"));
		Assert.Equal("3", Play.Text("IntroCountdowner"));

		// 3.1 s lets the countdown finish before the devils are hit.
		Play.Do("wait 3.1");
		KillDevils();
		// Next from map 12 selects 13 and starts its countdown straight away.
		Play.Do("wait 1.1", "click ButtonNext");
		Assert.Equal(13, PlayerPrefs.GetInt("SelectedMapId"));
		Assert.True(Play.Active("IntroCountdowner"));

		// Menu from the pause panel lands on the map selection page City2.
		Play.Do("wait 3.1", "click ButtonPause", "wait 1.1", "click ButtonMenu", "wait 0.02");
		Assert.True(Play.Active("City2"));
	}

	[Fact]
	public void NextOpensANewCityThroughTheMapSelectionAndPastFiftyTheOutro(){
		// No game, and on Android no ad, starts on top of the map selection.
		foreach(RuntimePlatform platform in new[]{ RuntimePlatform.LinuxPlayer, RuntimePlatform.Android }){
			// Next from map 10 selects 11 and shows the City2 page with menu music on both
			// platforms.
			Play.Map(10, platform);
			KillDevils();
			Play.Do("wait 1.1", "click ButtonNext", "wait 0.02");
			Assert.Equal(11, PlayerPrefs.GetInt("SelectedMapId"));
			Assert.True(Play.Active("City2"));
			Assert.Equal("musicMenu", GlobalValues.sManager.musicSource.clip.name);
		}

		// Next after map 50 shows the outro slide bckgs[4].
		Play.Map(50);
		KillDevils();
		Play.Do("wait 1.1", "click ButtonNext", "wait 0.02");
		Assert.Equal("bckgs[4]", Play.Get<SpriteRenderer>("Slides").sprite.name);
	}

	[Fact]
	public void AdsOnAndroidLoadAtStartAndRestartTheGameWhetherShownOrSkipped(){
		// On Linux nothing about interstitials is printed.
		Assert.DoesNotContain("Interstitial", RestartOutput(RuntimePlatform.LinuxPlayer));
		bool shown = false, skipped = false;
		// An Android run either shows the ad (Closed is printed) or skips it (Opened is missing);
		// runs repeat until both outcomes are seen, 30 at most. Each run must load the ad and end
		// in a fresh countdown.
		for(int i = 0; i < 30 && !(shown && skipped); i++){
			string output = RestartOutput(RuntimePlatform.Android);
			Assert.Contains("HandleInterstitialLoaded", output);
			shown |= output.Contains("HandleInterstitialClosed");
			skipped |= !output.Contains("HandleInterstitialOpened");
			Assert.False(Play.Engine.gameEnded);
			Assert.True(Play.Active("IntroCountdowner"));
			Assert.False(GlobalValues.continueGameAfterAdvert);
		}
		Assert.True(shown && skipped);
	}

	/// <summary>Starts map 1 on the platform, loses it and retries; returns what that printed.</summary>
	static string RestartOutput(RuntimePlatform platform){
		return Play.Output(() => {
			Play.Map(1, platform);
			Play.Block.planeCrashed = true;
			Play.Do("wait 1.1", "click ButtonRetry", "wait 0.02");
		});
	}

	[Fact]
	public void FadeBehavioursFindTheEngineAndReportTheEndOfTheFade(){
		GameEngine engine = Play.Map(1);
		BehaviourFadeDark dark = new BehaviourFadeDark();
		// No animator is passed and the state info is a default value; OnStateEnter finds the
		// engine by itself.
		dark.OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.Same(engine, dark.engine);
		// dialogToShow picks what the end of a fade shows: 1 gives the resume button after the
		// dark fade, 0 gives the pause button and unpaused play after the clear one.
		engine.dialogToShow = 1;
		dark.OnStateExit(null, new AnimatorStateInfo(), 0);
		Assert.True(Play.Active("ButtonResume"));

		BehaviourFadeClear clear = new BehaviourFadeClear();
		clear.OnStateEnter(null, new AnimatorStateInfo(), 0);
		engine.dialogToShow = 0;
		clear.OnStateExit(null, new AnimatorStateInfo(), 0);
		Assert.True(Play.Active("ButtonPause"));
		Assert.Equal(0, PlayerPrefs.GetInt("gamePaused"));

		// Without a "GameEngine" object the engine stays unknown and leaving fails.
		Play.Level("MainMenu");
		BehaviourFadeClear lone = new BehaviourFadeClear();
		lone.OnStateEnter(null, new AnimatorStateInfo(), 0);
		Assert.Null(lone.engine);
		Assert.Throws<NullReferenceException>(() => lone.OnStateExit(null, new AnimatorStateInfo(), 0));
	}
}
