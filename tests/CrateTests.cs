/*
 * Checks crate hits on the placeholder block of map 1: crates falling into gaps, steel with two
 * lives, the TNT and heart chains, the crates that move the airship, and how opposite pushes
 * cancel. Each test starts map 1 with Play.Map and calls HitCrateAtPosition on its CrateBlock
 * directly, or pushes PlaneMovement directly, instead of dropping a weapon. Play.Do wait steps
 * then let falls, explosions and pop-ups run their course. Scores are read back from the score
 * PlayerPref.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The crates of the placeholder block (see GameTests) hit where they stand.</summary>
public class CrateTests {

	/// <summary>
	/// Names of every live game object whose name starts with the given prefix, so one prefix
	/// covers every object named after that type.
	/// </summary>
	static string[] Live(string type){
		return Object.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith(type)).Select(g => g.name).ToArray();
	}

	[Fact]
	public void CratesFallIntoGapsAndSteelTakesTwoHits(){
		CrateBlock block = Play.Map(1).crateBlock;
		// The devil sits at column 2, row 3, straight above the wood hit next; one short wait
		// later the grid has moved its value into row 2 and left 0 above.
		Crate devil = block.cratesArray[2, 3];
		block.HitCrateAtPosition(2, 2);
		Play.Do("wait 0.02");
		Assert.Equal(2, devil.positionY);
		Assert.Equal(101, block.cratesBlock[2, 2]);
		Assert.Equal(0, block.cratesBlock[2, 3]);
		// After 2 s the fall has ended and the transform rests on row 2.
		Play.Do("wait 2");
		Assert.False(devil.falling);
		Assert.Equal(2, devil.transform.localPosition.y, 0);

		Crate steel = block.cratesArray[2, 1];
		// The first hit on steel only swaps its sprite and keeps its value 2; the second clears
		// the cell.
		block.HitCrateAtPosition(2, 1);
		Assert.Equal("images[1]", steel.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(2, block.cratesBlock[2, 1]);
		block.HitCrateAtPosition(2, 1);
		Assert.Equal(0, block.cratesBlock[2, 1]);
		// 10 for the wood hit first plus 20 for the steel.
		Assert.Equal(10 + 20, PlayerPrefs.GetInt("score"));
		Play.Do("wait 0.02");
		// The cleared crate is gone one frame later.
		Assert.True(steel == null);
	}

	[Fact]
	public void TntHitsItsSevenNeighboursWithExplosionsThatSoundScoreAndVanish(){
		CrateBlock block = Play.Map(1).crateBlock;
		// The TNT is at column 3, row 2.
		block.HitCrateAtPosition(3, 2);
		// Devil, two woods and the bear go; the steel keeps one life; concrete is out of reach.
		Assert.Equal(new[]{ 0, 0, 0, 2, 0 }, new[]{ block.cratesBlock[2, 3], block.cratesBlock[2, 2], block.cratesBlock[3, 1], block.cratesBlock[2, 1], block.cratesBlock[4, 1] });
		Assert.Equal(1, block.bearsDestroyed);
		Assert.Equal(1, block.devilsDestroyed);
		// The sum is -30, so the score goes below zero.
		Assert.Equal(50 + 100 + 10 + 10 - 200, PlayerPrefs.GetInt("score"));

		GameObject[] explosions = Object.FindObjectsOfType<Explosion>().Select(e => e.gameObject).ToArray();
		// Five explosions for the five crates it reaches, each with its sound already playing.
		Assert.Equal(5, explosions.Length);
		Assert.All(explosions, e => Assert.True(e.GetComponent<AudioSource>().isPlaying));
		Assert.Contains(explosions, e => e.GetComponent<AudioSource>().clip.name == "soundExplosionBear");
		Assert.Contains(explosions, e => e.GetComponent<AudioSource>().clip.name == "soundExplosionMetalBox1");
		string[] popUps = Object.FindObjectsOfType<SpriteScore>().Select(s => s.GetComponent<Text>().text).ToArray();
		// Sorted ordinally; the TNT's own 50 has no pop-up.
		Assert.Equal(new[]{ "+10", "+10", "+100", "-200" }, popUps.OrderBy(s => s, System.StringComparer.Ordinal).ToArray());
		Assert.All(Object.FindObjectsOfType<SpriteScore>(), s => Assert.Equal("Canvas", s.transform.parent.name));
		Assert.Single(Live("ExplosionBear"));

		// After 1.1 s the explosions, pop-ups and the bear's explosion are all gone.
		Play.Do("wait 1.1");
		Assert.Empty(Object.FindObjectsOfType<Explosion>());
		Assert.Empty(Object.FindObjectsOfType<SpriteScore>());
		Assert.Empty(Live("ExplosionBear"));
	}

	[Fact]
	public void GoUpAndGoDownCratesMoveTheAirship(){
		CrateBlock block = Play.Map(1).crateBlock;
		Transform plane = block.plane.transform;
		// Column 9, row 2 leaves the airship at 4; column 1, row 2 brings it back up to 5.5, 1.5
		// higher.
		block.HitCrateAtPosition(9, 2);
		Play.Do("wait 2");
		Assert.Equal(4f, plane.position.y, 3);
		block.HitCrateAtPosition(1, 2);
		Play.Do("wait 2");
		Assert.Equal(5.5f, plane.position.y, 3);
	}

	[Fact]
	public void UpAndDownPushesCancelInEitherOrder(){
		PlaneMovement plane = Play.Map(1).plane.GetComponent<PlaneMovement>();
		// Equal pushes cancel to (0, 0) whichever comes first; 1.5 up against -0.5 down leaves 1
		// up, and a further -3 uses up that 1 and leaves -2 down.
		plane.addGoingUp(1.5f);
		plane.addGoingDown(-1.5f);
		Assert.Equal((0f, 0f), (plane.goUp, plane.goDown));
		plane.addGoingDown(-1.5f);
		plane.addGoingUp(1.5f);
		Assert.Equal((0f, 0f), (plane.goUp, plane.goDown));
		plane.addGoingUp(1.5f);
		plane.addGoingDown(-0.5f);
		Assert.Equal((1f, 0f), (plane.goUp, plane.goDown));
		plane.addGoingDown(-3f);
		Assert.Equal((0f, -2f), (plane.goUp, plane.goDown));
	}

	[Fact]
	public void HeartDestroysEveryMartian(){
		CrateBlock block = Play.Map(1).crateBlock;
		// The heart at column 7, row 0 clears the three martians beside it at (7,1), (8,1) and
		// (8,0): 50 plus 3 × 20 gives 110, with three explosions.
		block.HitCrateAtPosition(7, 0);
		Assert.Equal(new[]{ 0, 0, 0, 0 }, new[]{ block.cratesBlock[7, 0], block.cratesBlock[7, 1], block.cratesBlock[8, 1], block.cratesBlock[8, 0] });
		Assert.Equal(50 + 3 * 20, PlayerPrefs.GetInt("score"));
		Assert.Equal(3, Object.FindObjectsOfType<Explosion>().Length);
		Play.Do("wait 0.02");
		Assert.Empty(Live("Martian"));
	}
}
