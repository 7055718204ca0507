/*
 * Checks the game scene on the placeholder block drawn below: the level start and its countdown,
 * the label for each campaign id, the airship's flight, wrap-around, crane and crash, and the
 * screw and bomb weapons. The block is 14 columns by 4 rows. Helpers place the airship over a
 * column, so a weapon falls on a known cell, and count objects by exact name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game on the placeholder block (row 3 on top):
/// <code>
/// row 3  ..D........D..
/// row 2  .UWT..K..NWF..
/// row 1  .WSWB.WMMWBSW$
/// row 0  CWWWWWWHMWWWWC
/// </code>
/// </summary>
public class GameTests {

	static Transform Plane { get { return Play.Engine.plane.transform; } }

	/// <summary>Puts the airship over a column of the block, at the top of the screen.</summary>
	static void PlaneOver(float column){
		// Columns lie 1.5 apart from x = -9 at column 0: column 2 gives -6, column 12 gives 9, and
		// column 14 gives 12, right of the block.
		Plane.position = new Vector3(-9 + 1.5f * column, 5.5f, 0);
	}

	/// <summary>
	/// Counts objects with exactly this name, which shows whether a second screw appeared.
	/// </summary>
	static int Count(string name){
		return Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);
	}

	[Fact]
	public void LevelStartsWithTheMapsBlockAndCountsDownBehindTheFade(){
		Play.Begin();
		PlayerPrefs.SetInt("SelectedMapId", 12);
		PlayerPrefs.SetInt("MapScore12", 700);
		Play.Level("Game");
		Assert.Equal("3", Play.Text("IntroCountdowner"));
		Assert.Equal("Top score: 700", Play.Text("IntroTopScore"));
		Assert.Equal("LEVEL 2/2", Play.Text("IntroLevelShow"));
		// The countdown runs paused behind a fully dark fade (alpha 1).
		Assert.Equal(1, PlayerPrefs.GetInt("gamePaused"));
		Assert.Equal(1, Play.Get<SpriteRenderer>("FadingBackground").color.a);
		// 35 is every filled cell of the block: 2 + 7 + 12 + 14 over rows 3 to 0, among them two
		// bears and two devils.
		Assert.Equal(35, Play.Block.transform.childCount);
		Assert.Equal(2, Play.Block.bearsCount);
		Assert.Equal(2, Play.Block.devilsCount);

		// One count per second; after the last 1.1 s the fade is clear, the score shows and play
		// is unpaused.
		Play.Do("wait 1.05");
		Assert.Equal("2", Play.Text("IntroCountdowner"));
		Play.Do("wait 1");
		Assert.Equal("1", Play.Text("IntroCountdowner"));
		Assert.False(Play.Active("ScoreShow"));
		Play.Do("wait 1.1");
		Assert.False(Play.Active("IntroCountdowner"));
		Assert.True(Play.Active("ScoreShow"));
		Assert.Equal(0, PlayerPrefs.GetInt("gamePaused"));
		Assert.Equal(0, Play.Get<SpriteRenderer>("FadingBackground").color.a);
	}

	[Fact]
	public void EveryCampaignIdLoadsItsBlock(){
		foreach(int id in new[]{ 9, 10, 50 }){
			Play.Map(id);
			Assert.Equal(35, Play.Block.transform.childCount);
			// Number within the city, then city number: 9 gives LEVEL 9/1, 10 gives LEVEL 10/1, 50
			// gives LEVEL 10/5.
			Assert.Equal("LEVEL " + ((id - 1) % 10 + 1) + "/" + ((id - 1) / 10 + 1), Play.Text("LevelShow"));
		}
	}

	[Fact]
	public void AirshipFliesWrapsLowerGrowsCranesAndCrashes(){
		Play.Map(1);
		float x = Plane.position.x;
		Play.Do("wait 1");
		// The airship moves 4 per second, and its target marker trails it by less than one
		// 1.5-wide column.
		Assert.Equal(x + 4, Plane.position.x, 1);
		float target = Play.Get<Transform>("PlaneTarget").position.x;
		Assert.True(target <= Plane.position.x && target > Plane.position.x - 1.5f);

		// From just left of 12, one frame wraps it to -12 and lowers it 1.5, from 5.5 to 4; the
		// wrap also moves the crane at column 6 (type 13) up a row and leaves wood (1) in its old
		// cell.
		Plane.position = new Vector3(11.99f, 5.5f, 0);
		Play.Do("wait 0.02");
		Assert.Equal(-12f, Plane.position.x, 1);
		Assert.Equal(4f, Plane.position.y, 3);
		Assert.Equal(13, Play.Block.cratesBlock[6, 3]);
		Assert.Equal(1, Play.Block.cratesBlock[6, 2]);
		// At the top row the crane has no room to grow: only wood remains.
		Plane.position = new Vector3(11.99f, 4, 0);
		Play.Do("wait 0.02");
		Assert.Equal(1, Play.Block.cratesBlock[6, 3]);
		Assert.Equal(0, Play.Block.transform.Cast<Transform>().Count(c => c.GetComponent<Crate>().type == 13));

		// Row 3, column 2: the devil.
		Plane.position = new Vector3(-6, -2, 0);
		Play.Do("wait 0.02");
		// The crash hides the airship, shows its explosion and, after 1.1 s, the loss text.
		Assert.True(Play.Block.planeCrashed);
		Assert.False(Play.Active("Plane"));
		Assert.True(Play.Active("PlaneExplosion"));
		Play.Do("wait 1.1");
		Assert.StartsWith("Your airship has been destroyed.", Play.Text("TextLooser"));
	}

	[Fact]
	public void CraneGrowsOnlyIntoAnEmptyCell(){
		Play.Map(1);
		// A type 4 crate fills the cell above the crane, so on the wrap both crates stay where
		// they are.
		Play.Block.AddCrateAtPosition(6, 3, 4);
		Crate bear = Play.Block.cratesArray[6, 3];
		Plane.position = new Vector3(11.99f, 5.5f, 0);
		Play.Do("wait 0.02");
		Assert.Same(bear, Play.Block.cratesArray[6, 3]);
		Assert.Equal(13, Play.Block.cratesBlock[6, 2]);
	}

	[Fact]
	public void ScrewFallsOnTheColumnUnderTheAirshipAndHitsOneCrate(){
		Play.Map(1);
		// Column 2 puts the airship at x = -6, over the devil.
		PlaneOver(2);
		Play.Do("click ButtonScrew");
		Assert.True(Play.Active("BombScrew"));
		Assert.False(Play.Get<Button>("ButtonScrew").interactable);
		// A second click while the screw falls only prints a message; there is still one screw.
		Assert.Contains("ButtonScrew is not interactable", Play.Output(() => Play.Do("click ButtonScrew")));
		Assert.Equal(1, Count("BombScrew"));

		// The screw hits only the top crate: the devil goes for 100, and the wood under it keeps
		// its value 1.
		Play.Do("wait 1.5");
		Assert.False(Play.Active("BombScrew"));
		Assert.True(Play.Get<Button>("ButtonScrew").interactable);
		Assert.Equal(1, Play.Block.devilsDestroyed);
		Assert.Equal(0, Play.Block.cratesBlock[2, 3]);
		Assert.Equal(1, Play.Block.cratesBlock[2, 2]);
		Assert.Equal(100, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void BombReloadsForTenSecondsThenBlastsThreeByThree(){
		Play.Map(1);
		ButtonBomb button = Play.Get<ButtonBomb>("ButtonBomb");
		// The bomb starts unloaded, so this click drops nothing; loading takes 10 s, not done at
		// 9.5 and done at 10.
		Play.Do("click ButtonBomb");
		Assert.False(Play.Active("BombBig"));
		Play.Do("wait 9.5");
		Assert.False(button.AmmunitionLoaded());
		Play.Do("wait 0.5");
		Assert.True(button.AmmunitionLoaded());
		Assert.Equal("buttonSprites[4]", Play.Get<Image>("ButtonBomb").overrideSprite.name);

		// Column 12 hits the wood at row 1: steel, fast bomb, score crate and devil are in reach.
		PlaneOver(12);
		Play.Do("click ButtonBomb");
		Assert.True(Play.Active("BombBig"));
		Assert.True(Play.Get<AudioSource>("BombBig").isPlaying);
		Assert.False(button.AmmunitionLoaded());
		Play.Do("wait 1.5");
		CrateBlock block = Play.Block;
		// Wood, score crate and fast bomb crate are cleared, and the steel at (11,1) keeps one
		// life with its damaged sprite.
		Assert.Equal(new[]{ 0, 0, 0 }, new[]{ block.cratesBlock[12, 1], block.cratesBlock[13, 1], block.cratesBlock[11, 2] });
		Assert.Equal(1, block.devilsDestroyed);
		Assert.Equal(1, block.cratesArray[11, 1].lives);
		Assert.Equal("images[1]", block.cratesArray[11, 1].GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Play.Active("ExplosionBaloon"));

		// The fast bomb crate halved the reload to 5 s.
		Play.Do("wait 3.6");
		// 1.5 + 3.6 = 5.1 s since the drop passes the halved 5 s reload.
		Assert.True(button.AmmunitionLoaded());
	}

	[Fact]
	public void BombAtTheFloorReachesTheTwoLowestRows(){
		Play.Map(1);
		// The reload is halved, so 5 s of waiting loads the bomb.
		Play.Engine.buttonAmmo1.GetComponent<ButtonBomb>().DecreaseTimeReloading();
		Play.Do("wait 5");
		// Column 14 lies right of the block, so the bomb falls to the floor.
		Plane.position = new Vector3(12, 5.5f, 0);
		// After 2 s the crate at (13,1) is cleared for 300 points, while (13,0) holds 3 and (12,0)
		// holds 1.
		Play.Do("click ButtonBomb", "wait 2");
		Assert.Equal(0, Play.Block.cratesBlock[13, 1]);
		Assert.Equal(3, Play.Block.cratesBlock[13, 0]);
		Assert.Equal(1, Play.Block.cratesBlock[12, 0]);
		Assert.Equal(300, PlayerPrefs.GetInt("score"));
	}
}
