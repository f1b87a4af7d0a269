/*
 * Tests the game's rules on both sides of each threshold. Each test sets fields of Move or Spawn
 * or places prefabs directly, then holds frames and reads what follows. Scenes.Boot starts a
 * second case from the title within the same test. The seeded Random from Play keeps the outcomes
 * of warps and waves repeatable.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void TitleButtonsStartOrQuitAndQQuits ()
	{
		// OnClick loads the game after one frame, while OnClick2 quits with no frame held.
		Find("StartButton").SendMessage("OnClick");
		Hold(1);
		Assert.Equal("ShootEmUp", Engine.SceneName);
		Scenes.Boot();
		Find("StartButton").SendMessage("OnClick2");
		Assert.True(Application.hasQuit);
		Scenes.Boot();
		// On the title, q alone quits.
		Hold(1, "q");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TheHighScoreIsWrittenOnlyWhenBeaten ()
	{
		PlayerPrefs.SetInt("highscore", 1000);
		StartGame();
		Move.Score = 500;
		// An enemy bullet placed at the ship ends the run. The stored 1000 stays because 500 does
		// not beat it.
		Put(Spawn.Enemy1.GetComponent<EnemyScript>().Bullet, 0, -10);
		Hold(70);
		Assert.Equal("Title", Engine.SceneName);
		Assert.Equal(1000, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void EachWarpPicksAnotherSongAndWorldWithItsEffectAndTimeScale ()
	{
		StartGame();
		// The ship sits in the corner at (23, -14), and each portal is placed one unit above it.
		Ship.transform.position = new Vector3(23, -14);
		// No waves: only the portals reach the ship.
		Spawn.enabled = false;
		var seen = new System.Collections.Generic.HashSet<int>();
		for (int warp = 0; warp < 8; warp++) {
			(int song, int world) = (Move.SongNum, Move.World);
			Put(Spawn.Portal, 23, -13);
			// Three hundred frames cover each warp's slow-motion ramp.
			Hold(300);
			Assert.NotEqual(song, Move.SongNum);
			Assert.NotEqual(world, Move.World);
			// Only the new song plays out of the four, and its pitch and the time scale follow the
			// world's table.
			Assert.Equal(new[] { Move.SongNum }, Enumerable.Range(0, 4).Where(i => Move.allAudioSources[i].isPlaying));
			Assert.Equal(new[] { 1, 1.05f, 0.95f, 1 }[Move.World], Move.allAudioSources[Move.SongNum].pitch);
			Assert.Equal(new[] { 1, 1.2f, 0.8f, 1 }[Move.World], Time.timeScale);
			// Worlds 1 to 3 each turn on one camera effect, and world 0 turns on none.
			Assert.Equal(new[] { Move.World == 1, Move.World == 2, Move.World == 3 },
				new[] { Camera<ScreenOverlay>().enabled, Camera<ScreenOverlay2>().enabled, Camera<BloomAndFlares>().enabled });
			// The slow-motion ramp has come back to 1 and stopped.
			Assert.Equal((1f, false, false), (Move.currentTimeScale, Move.SlowDown, Move.SpeedUp));
			seen.Add(Move.World);
		}
		// Across eight warps, all four worlds appear at least once.
		Assert.Equal(4, seen.Count);
	}

	[Fact]
	public void TheWorldSetsTheColoursOfBulletsAndGridAndTheBlurSize ()
	{
		StartGame();
		// Three bullet kinds placed away from the ship take on each world's colour in the frame
		// after World changes.
		GameObject bullet = Put(Ship.GetComponent<Shoot>().Bullet, -20, 10);
		GameObject shot = Put(Spawn.Enemy1.GetComponent<EnemyScript>().Bullet, -20, 5);
		GameObject shot2 = Put(Spawn.Enemy2.GetComponent<EnemyScript2>().Bullet, -20, 0);
		Color[] bullets = { new Color(0.12f, 1, 1), new Color(1, 0.68f, 0.12f), new Color(0.9f, 0, 1), new Color(0.09f, 1, 0) };
		Color[] shots = { new Color(0, 1, 0.42f), new Color(1, 0.38f, 0), new Color(1, 0, 0.22f), new Color(0, 0.75f, 0.03f) };
		Color[] shots2 = { new Color(0.55f, 0, 1), new Color(1, 0, 0.35f), new Color(0.3f, 0, 1), new Color(0, 0.58f, 0.36f) };
		float[] blurs = { 0.55f, 0.85f, 0.55f, 0.65f };
		for (int world = 0; world < 4; world++) {
			Move.World = world;
			// With timerBeats at 0 the colours keep full alpha. At 0.5 the bullet's alpha is 0.25.
			Move.timerBeats = 0;
			Hold(1);
			Assert.Equal(bullets[world], bullet.GetComponent<Renderer>().material.color);
			Assert.Equal(bullets[world], Find("Grid").GetComponent<SpriteRenderer>().color);
			Assert.Equal(shots[world], shot.GetComponent<Renderer>().material.color);
			Assert.Equal(shots2[world], shot2.GetComponent<Renderer>().material.color);
			Assert.Equal(blurs[world], Find("MiniShipBlur").transform.localScale.x);
		}
		Move.timerBeats = 0.5f;
		Hold(1);
		Assert.Equal(0.25f, bullet.GetComponent<Renderer>().material.color.a);
		// Six hundred idle frames let both enemy shots leave.
		Hold(600);
		Assert.False(Live(shot) || Live(shot2));
	}

	[Fact]
	public void TheSpawnIntervalShrinksAndLaterEnemiesWaitFor25And60Seconds ()
	{
		StartGame();
		// With Timer at 2 the asteroid comes between frames 81 and 92, against about 30 frames at
		// Timer 4.
		Spawn.Timer = 2;
		Spawn.counter = 0;
		Hold(80);
		Assert.Equal(0, Count("AsteroidEmpty(Clone)"));
		Hold(12);
		Assert.Equal(1, Count("AsteroidEmpty(Clone)"));
		// Each pair straddles a threshold. Timer4 just under 25 brings no LilEnemy1_0 over 40
		// frames and just over brings one, and the same holds for Enemy4 at 60. Timer4 and counter
		// are set again before every frame.
		foreach ((float after, string enemy, bool comes) in new[] { (24.9f, "LilEnemy1_0(Clone)", false), (25.1f, "LilEnemy1_0(Clone)", true), (59.9f, "Enemy4(Clone)", false), (60.1f, "Enemy4(Clone)", true) }) {
			for (int wave = 0; wave < 40; wave++) {
				Spawn.Timer4 = after;
				Spawn.counter = 10;
				Hold(1);
			}
			Assert.Equal(comes, Count(enemy) > 0);
		}
	}

	[Fact]
	public void EnemiesAndAsteroidsGoPastTheirBoundsOnly ()
	{
		StartGame();
		// Enemies just past -15 and an asteroid just past -20 are removed in one frame. The same
		// kinds just inside stay, and an asteroid renamed without "(Clone)" stays even at -25.
		GameObject[] gone = { Put(Spawn.Enemy1, 20, -15.1f), Put(Spawn.Enemy2, 15, -15.1f), Put(Spawn.Enemy4, 10, -15.1f), Put(Spawn.Asteroid, -20, -20.1f) };
		GameObject kept = Put(Spawn.Enemy1, -15, -14.8f), rock = Put(Spawn.Asteroid, -10, -19.8f), named = Put(Spawn.Asteroid, 20, -25);
		named.name = "AsteroidEmpty";
		Hold(1);
		Assert.DoesNotContain(gone, Live);
		Assert.All(new[] { kept, rock, named }, g => Assert.True(Live(g)));
	}

	[Fact]
	public void ABulletCountsOnlyEnemyClonesAndGrowsTheEffectOfItsWorld ()
	{
		StartGame();
		GameObject bullet = Ship.GetComponent<Shoot>().Bullet;
		GameObject decoy = Put(Spawn.Enemy1, 10, 0);
		// Renamed without "(Clone)", the hit enemy changes neither score nor multiplier.
		decoy.name = "Enemy1";
		Put(bullet, 10, 0);
		Hold(1);
		Assert.Equal((0f, 1f), (Move.Score, Move.Multiplyer));
		(string enemy, float grows)[] hits = { ("Enemy1", 2), ("LilEnemy1_0", 0.1f), ("Enemy4", 0.1f), ("Enemy1", 0.25f) };
		float[] effects() => new[] { Camera<VignetteAndChromaticAberration>().chromaticAberration, Camera<ScreenOverlay>().intensity, Camera<ScreenOverlay2>().intensity, Camera<BloomAndFlares>().bloomIntensity };
		for (int world = 0; world < 4; world++) {
			Move.World = world;
			GameObject prefab = new[] { Spawn.Enemy1, Spawn.Enemy2, Spawn.Enemy4, Spawn.Enemy1 }[world];
			float score = Move.Score, multiplier = Move.Multiplyer, effect = effects()[world];
			Put(prefab, -10, 0);
			Put(bullet, -10, 0);
			Hold(7);
			Near(multiplier + 0.1f, Move.Multiplyer);
			// The score rises by 100 times the raised multiplier, and the enemy is gone within 7
			// frames.
			Near(score + 100 * Move.Multiplyer, Move.Score, 0.1f);
			Near(effect + hits[world].grows, effects()[world]);
			Assert.Equal(0, Count(prefab.name + "(Clone)"));
		}
	}

	[Fact]
	public void OnlyAChunkMarkerWhoseOppositeIsOutOfViewAddsAChunk ()
	{
		StartGame();
		// At (-5, 0) the bottom marker adds a chunk in one frame. At (30, 0), 90 frames of d add
		// none.
		Find("SpaceBoundryBottom").transform.localPosition = new Vector3(-5, 0);
		Hold(1);
		Assert.Equal(new Vector3(-5, 0), Find("SpaceChunk(Clone)").transform.position);
		Scenes.Boot();
		StartGame();
		Find("SpaceBoundryBottom").transform.localPosition = new Vector3(30, 0);
		Hold(90, "d");
		Assert.Equal(0, Count("SpaceChunk(Clone)"));
	}
}
