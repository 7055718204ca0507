/*
 * Checks the way from the main menu into a game: the intro slides on the first play, the map
 * buttons with their saved medals and locks, the tutorial before map 1, paging between city pages
 * with the intro and the outro at the ends, going back to the menu, and the fades between slides.
 * Each test begins with Play.Begin, sets PlayerPrefs, then loads a level or clicks into one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The way into the campaign, the map buttons, the cities and the slides.</summary>
public class MapSelectionTests {

	static string Slide(){
		return Play.Get<SpriteRenderer>("Slides").sprite.name;
	}

	/// <summary>Clicks through the slides until the level changes; returns how many were clicked.</summary>
	static int ClickThroughSlides(){
		int clicks = 0;
		// Waits 1.1 s before every click so the fade is over, and stops after 20 clicks so a slide
		// show that never ends cannot loop for ever.
		for(Play.Do("wait 1.1"); Play.Active("Slides") && clicks < 20; Play.Do("wait 1.1")){
			Play.Do("click ButtonNextSlide");
			clicks++;
		}
		return clicks;
	}

	[Fact]
	public void PlayShowsTheIntroOnceThenTheMapSelection(){
		Play.Begin();
		// The first Play shows the intro from bckgs[0] and sets IntroShowed; four clicks reach the
		// map selection, and a second Play goes straight there.
		Play.Do("click ButtonPlay", "wait 0.1");
		Assert.Equal("bckgs[0]", Slide());
		Assert.Equal(1, PlayerPrefs.GetInt("IntroShowed"));
		Assert.Equal(4, ClickThroughSlides());
		Assert.True(Play.Active("SelectMap"));

		Play.Level("MainMenu");
		Play.Do("click ButtonPlay", "wait 0.1");
		Assert.True(Play.Active("SelectMap"));
	}

	[Fact]
	public void MapButtonsShowMedalsBlinkTheNextAndDisableTheRest(){
		Play.Begin();
		// With 4 won, each saved rating picks an image: 3 gold, 2 silver, 1 bronze; map 4 has no
		// rating and keeps its default, map 5 is the next to play and blinks between two images
		// within 0.6 s, and map 6 is locked.
		PlayerPrefs.SetInt("lastMapIdWon", 4);
		PlayerPrefs.SetInt("MapScorePaw1", 3);
		PlayerPrefs.SetInt("MapScorePaw2", 2);
		PlayerPrefs.SetInt("MapScorePaw3", 1);
		Play.Level("SelectMap");
		Assert.Equal("imgGold", Play.Get<Image>("Map1").sprite.name);
		Assert.Equal("imgSilver", Play.Get<Image>("Map2").sprite.name);
		Assert.Equal("imgBroze", Play.Get<Image>("Map3").sprite.name);
		// Won without a saved rating: the default image stays.
		Assert.Null(Play.Get<Image>("Map4").sprite);
		Assert.True(Play.Get<Button>("Map4").interactable);

		Assert.Equal("imgNoScore1", Play.Get<Image>("Map5").sprite.name);
		Play.Do("wait 0.6");
		Assert.Equal("imgNoScore2", Play.Get<Image>("Map5").sprite.name);
		Assert.True(Play.Get<Button>("Map5").interactable);
		Assert.False(Play.Get<Button>("Map6").interactable);
		// Clicking a locked button only prints a message, and the page stays.
		Assert.Contains("Map6 is not interactable", Play.Output(() => Play.Do("click Map6")));
		Assert.True(Play.Active("SelectMap"));
	}

	[Fact]
	public void MapOneGoesThroughTheTutorialOthersStraightToTheGame(){
		Play.Begin();
		PlayerPrefs.SetInt("lastMapIdWon", 1);
		Play.Level("SelectMap");
		// Map 1 shows the tutorial from bckgs[7] and reaches the game after three clicks; map 2
		// goes straight into the game.
		Play.Do("click Map1", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedMapId"));
		Assert.Equal("bckgs[7]", Slide());
		Assert.Equal(3, ClickThroughSlides());
		Assert.True(Play.Active("GameEngine"));

		Play.Level("SelectMap");
		Play.Do("click Map2", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedMapId"));
		Assert.True(Play.Active("GameEngine"));
	}

	[Fact]
	public void CitiesPageWithTheIntroBeforeTheFirstAndTheOutroAfterTheLast(){
		Play.Begin();
		// Id 25 opens the City3 page; two Next clicks reach City5, which holds Map50 and hides
		// Next.
		PlayerPrefs.SetInt("SelectedMapId", 25);
		Play.Level("SelectMap");
		Assert.True(Play.Active("City3"));
		Play.Do("click ButtonNext");
		Assert.True(Play.Active("City4"));
		Assert.False(Play.Active("City3"));
		Play.Do("click ButtonNext");
		Assert.True(Play.Active("Map50"));
		Assert.False(Play.Active("ButtonNext"));
		// Four Prev clicks lead back to City1, where Prev leads to the intro slides.
		Play.Do("click ButtonPrev", "click ButtonPrev", "click ButtonPrev", "click ButtonPrev");
		Assert.True(Play.Active("City1"));
		Assert.Equal("<<  intro", Play.Text("TextPrev"));
		Play.Do("click ButtonPrev", "wait 0.1");
		Assert.Equal("bckgs[0]", Slide());

		PlayerPrefs.SetInt("lastMapIdWon", 50);
		PlayerPrefs.SetInt("SelectedMapId", 1000);
		Play.Level("SelectMap");
		// An id past the last city is clamped to it.
		Assert.True(Play.Active("City5"));
		// With map 50 won, Next on the last page leads to the outro, bckgs[4].
		Assert.Equal("outro  >>", Play.Text("TextNext"));
		Play.Do("click ButtonNext", "wait 0.1");
		Assert.Equal("bckgs[4]", Slide());
	}

	[Fact]
	public void BackByButtonOrEscapeReturnsToTheMainMenu(){
		Play.Begin();
		Play.Level("SelectMap");
		Play.Do("click ButtonBack", "wait 0.1");
		Assert.True(Play.Active("MainMenu"));
		Play.Level("SelectMap");
		Play.Do("key escape", "wait 0.1");
		Assert.True(Play.Active("MainMenu"));
	}

	[Fact]
	public void SlidesIgnoreClicksDuringAFadeAndTheOutroShowsTheEnd(){
		Play.Begin();
		// playIntro is set to 2 before the slides load; one click and 1.1 s reach slide 4, whose
		// continue text shows only a second later.
		GlobalValues.playIntro = 2;
		Play.Level("IntroOutroTutorial");
		IntroOutroTutorialEngine slides = Play.Get<IntroOutroTutorialEngine>("Slides");
		Play.Do("click ButtonNextSlide", "wait 1.1");
		Assert.Equal(4, slides.currentSlide);
		Assert.False(Play.Active("TextContinue"));
		Play.Do("wait 1");
		Assert.True(Play.Active("TextContinue"));

		// Escape together with a click moves on by only one slide, to 5.
		Play.Do("key escape", "click ButtonNextSlide", "wait 1.1");
		Assert.Equal(5, slides.currentSlide);
		Play.Do("wait 1.1", "click ButtonNextSlide", "wait 1.1");
		Assert.Equal(6, slides.currentSlide);
		// Slide 6 shows both end texts; the next click returns to the map selection with menu
		// music.
		Assert.True(Play.Active("TextTheEnd"));
		Assert.True(Play.Active("TextTheEndWhite"));
		Play.Do("wait 1.1", "click ButtonNextSlide", "wait 1.1");
		Assert.True(Play.Active("SelectMap"));
		Assert.Equal("musicMenu", GlobalValues.sManager.musicSource.clip.name);
	}
}
