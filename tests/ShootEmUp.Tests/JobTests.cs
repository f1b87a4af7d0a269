/*
 * Plays each job of the game through the booted scenes. Every test starts from Play's fresh
 * high-score file and seeded Random, mostly enters the game with StartGame, then alternates Hold
 * calls, which advance whole frames with keys held, with assertions on objects found by name.
 * Objects made from prefabs are counted by their "(Clone)" names. Some tests write fields of the
 * ship's Move or the camera's Spawn directly, to reach late states without playing through them.
 * Dispose checks the error log, so any test fails if a script threw along the way.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// One test for each job in PLAN.md, played through the scenes that play/ builds.
public class JobTests : Play
{
	[Fact]
	public void TitleShowsTheHighScoreAndReturnStartsTheGame ()
	{
		// Written before any frame is held, so the title's first frame already builds its text
		// from 250.
		PlayerPrefs.SetInt("highscore", 250);
		Hold(1);
		Assert.Equal("Current high score: 250", Find("HighscoreText").GetComponent<Text>().text);
		// The scene name is read with no further frame held, so one frame of return is enough to
		// switch scenes.
		Hold(1, "return");
		Assert.Equal("ShootEmUp", Engine.SceneName);
	}

	[Fact]
	public void ShipMovesWithWasdInsideItsBoxAndShowsScoreAndMultiplier ()
	{
		StartGame();
		// Sixty frames of a carry the ship from x 0 to the left edge near -8. The 300 frames of d
		// then stop at the right edge near 23, so the box is about 31 wide. The bounds allow a
		// small overshoot past each edge.
		Hold(60, "a");
		Near(-8, Ship.transform.position.x);
		Hold(300, "d");
		Assert.InRange(Ship.transform.position.x, 23, 23.14f);
		Hold(300, "w");
		Assert.InRange(Ship.transform.position.y, 14, 14.09f);
		Hold(60, "s");
		Assert.InRange(Ship.transform.position.y, 7, 7.09f);
		// With no hit yet the score reads 0 and the multiplier is shown with one decimal and an x.
		Assert.Equal("0", Find("Score").GetComponent<Text>().text);
		Assert.Equal("1.0x", Find("Multiplyer").GetComponent<Text>().text);
	}

	[Fact]
	public void GunsFireBulletsPinkBulletsAndMissiles ()
	{
		StartGame();
		// Sixty-one frames of space leave seven bullets alive, and the first one found is still
		// above y -4.
		Hold(61, "space");
		Assert.Equal(7, Count("Bullet1_0(Clone)"));
		Assert.True(Find("Bullet1_0(Clone)").transform.position.y > -4);
		Hold(10, "left shift");
		Assert.Equal(10, Count("BulletPink(Clone)"));
		// Three hundred idle frames let every bullet of both kinds leave, so both counts fall to
		// zero.
		Hold(300);
		Assert.Equal(0, Count("Bullet1_0(Clone)") + Count("BulletPink(Clone)"));
		// MakeMissiles with 0 makes nothing before mouse 0 has been held. After one frame of it,
		// the same call makes one missile, and a call with 1 plus a frame still leaves exactly
		// one.
		Ship.SendMessage("MakeMissiles", 0);
		Assert.Equal(0, Count("Missile(Clone)"));
		Hold(1, "mouse 0");
		Ship.SendMessage("MakeMissiles", 0);
		Assert.Equal(1, Count("Missile(Clone)"));
		Ship.SendMessage("MakeMissiles", 1);
		Hold(1);
		Assert.Equal(1, Count("Missile(Clone)"));
	}

	[Fact]
	public void ABulletHittingAnEnemyScoresAndBurstsIt ()
	{
		StartGame();
		// The Enemy1 is placed in the line of fire, so 30 frames of space are enough to destroy
		// it.
		GameObject enemy = Put(Spawn.Enemy1, 0, -6);
		Hold(30, "space");
		Assert.False(Live(enemy));
		// One kill raises the multiplier from 1.0 to 1.1 and adds 100 times the new multiplier, so
		// the score is 110.
		Near(110, Move.Score);
		Near(1.1f, Move.Multiplyer);
		// In world 0 a hit grows chromatic aberration by 2, so a single hit reads near 2.
		Near(2, Camera<VignetteAndChromaticAberration>().chromaticAberration);
		Assert.Equal(14, Find("Multiplyer").GetComponent<Text>().fontSize);
		// The burst leaves 20 pieces, and 200 frames later all of them are gone.
		Assert.Equal(20, Count("EnemyPiece_0(Clone)"));
		Hold(200);
		Assert.Equal(0, Count("EnemyPiece_0(Clone)"));
	}

	[Fact]
	public void EnemiesSinkIntoTheBoxAimShootAndPushAbout ()
	{
		StartGame();
		// Spawned at y 20, the enemy sinks to about y 15 within 60 frames.
		GameObject enemy = Put(Spawn.Enemy1, 10, 20);
		Hold(60);
		Near(15, enemy.transform.position.y, 0.1f);
		Hold(30);
		Vector3 away = (enemy.transform.position - Ship.transform.position).normalized;
		// The dot product of the enemy's up axis with the unit vector from ship to enemy is near
		// 1, so the up axis points straight away from the ship.
		Near(1, away.x * enemy.transform.up.x + away.y * enemy.transform.up.y);
		// Past 497 waves of shots, one Chase in two fires.
		enemy.GetComponent<EnemyScript>().myNumber = 498;
		Hold(5);
		// The shot takes the world-0 enemy colour and moves down, toward the ship below.
		GameObject shot = Find("BulletEnemy(Clone)");
		Assert.Equal(new Color(0, 1, 0.42f), shot.GetComponent<Renderer>().material.color);
		Assert.True(shot.GetComponent<Rigidbody2D>().velocity.y < 0);
		Hold(120);
		// One push of 20 + speed every 2 s in the box, however many frames have started a Chase.
		Near(0.42f, Vector2.Distance(new Vector2(), enemy.GetComponent<Rigidbody2D>().velocity));
		// With the ship's collider off, two more enemy kinds can close on it for 130 frames. The
		// smaller type ends near speed 0.62 and the larger near 0.42.
		Ship.GetComponent<Collider2D>().enabled = false;
		GameObject lil = Put(Spawn.Enemy2, -10, 5), big = Put(Spawn.Enemy4, -20, 5);
		Hold(130);
		Near(0.62f, Vector2.Distance(new Vector2(), lil.GetComponent<Rigidbody2D>().velocity));
		Near(0.42f, Vector2.Distance(new Vector2(), big.GetComponent<Rigidbody2D>().velocity));
	}

	[Fact]
	public void WavesSpawnEnemiesAsteroidsAndPortalsAndFollowTheShip ()
	{
		StartGame();
		// No asteroid spawns in the first 180 frames of play, and one has spawned by frame 210.
		Hold(180);
		Assert.Equal(0, Count("AsteroidEmpty(Clone)"));
		Hold(30);
		Assert.Equal(1, Count("AsteroidEmpty(Clone)"));
		// Late in a run the interval stays at half a second.
		(Spawn.Timer, Spawn.counter) = (4, 0);
		// With Timer 4 and the counter reset, the next asteroid needs more than 29 and at most 31
		// frames.
		Hold(29);
		Assert.Equal(1, Count("AsteroidEmpty(Clone)"));
		Hold(2);
		Assert.Equal(2, Count("AsteroidEmpty(Clone)"));
		// Timer2 at 39.99 makes the next frame spawn exactly one portal.
		Spawn.Timer2 = 39.99f;
		Hold(1);
		Assert.Equal(1, Count("WarpPortal1_0(Clone)"));
		// After 30 frames of d, the spawner follows the ship on x to within 0.14.
		Hold(30, "d");
		Near(Ship.transform.position.x, Spawn.transform.position.x, 0.14f);
		// Calls the spawners by message. The sun lands between y 102 and 141 with the tag NewSun,
		// and the satellite between y -70 and -40. The arguments 2 and 3 set how many satellites
		// and dust clones appear.
		Spawn.gameObject.SendMessage("SpawnSun");
		Spawn.gameObject.SendMessage("SpawnSatellite", 2);
		Spawn.gameObject.SendMessage("SpawnDust", 3);
		Spawn.gameObject.SendMessage("SpawnBackGround");
		Assert.InRange(Find("Sun(Clone)").transform.position.y, 22 + 80, 22 + 119);
		Assert.Equal("NewSun", Find("Sun(Clone)").tag);
		Assert.InRange(Find("Satellite(Clone)").transform.position.y, -70, -40);
		Assert.Equal(new[] { 2, 3, 1 }, new[] { Count("Satellite(Clone)"), Count("Dust(Clone)"), Count("BackGroundFlash(Clone)") });
	}

	[Fact]
	public void EscapePausesAndQQuitsWhilePaused ()
	{
		StartGame();
		// Escape sets the time scale to 0 and shows the Paused text, so 30 frames of d leave the
		// ship at x 0.
		Hold(1, "escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("Paused").GetComponent<Text>().enabled);
		Hold(30, "d");
		Assert.Equal(0, Ship.transform.position.x);
		Hold(1, "escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("Paused").GetComponent<Text>().enabled);
		// Q does nothing during play. It quits only after escape has paused the game again.
		Hold(1, "q");
		Assert.False(Application.hasQuit);
		Hold(1, "escape");
		Hold(1, "q");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TouchingAnAsteroidSavesABeatenHighScoreAndGoesToTheTitle ()
	{
		StartGame();
		// A score of 300 beats the fresh file's high score, so dying to the asteroid stores it.
		Move.Score = 300;
		Put(Spawn.Asteroid, 0, -10);
		Hold(1);
		// The death sound plays for a second, then the title.
		Assert.True(Ship.GetComponent<AudioSource>().isPlaying);
		// Sixty-one more frames reach the title, and one frame there shows the saved 300.
		Hold(61);
		Assert.Equal("Title", Engine.SceneName);
		Hold(1);
		Assert.Equal("Current high score: 300", Find("HighscoreText").GetComponent<Text>().text);
	}

	[Fact]
	public void TouchingAPortalWarpsToANewWorldThroughSlowMotion ()
	{
		StartGame();
		int song = Move.SongNum;
		// Aberration is set to 4 so the check that follows shows contact with the portal resets it
		// to 0.
		Camera<VignetteAndChromaticAberration>().chromaticAberration = 4;
		Put(Spawn.Portal, 0, -9);
		Hold(1);
		// Within one frame the portal is gone and the spawn Timer is set back to near zero.
		Assert.Equal(0, Count("WarpPortal1_0(Clone)"));
		Assert.True(Spawn.Timer < 0.001f);
		Assert.Equal(0, Camera<VignetteAndChromaticAberration>().chromaticAberration);
		float slowest = 1;
		// Lerp with t 1 takes the new time scale when it is lower, and t 0 keeps the old one, so
		// slowest is a running minimum over the 300 frames.
		for (int i = 0; i < 300; i++) {
			Hold(1);
			slowest = Mathf.Lerp(slowest, Time.timeScale, Time.timeScale < slowest ? 1 : 0);
		}
		Assert.True(slowest < 0.05f);
		Assert.NotEqual(0, Move.World);
		Assert.NotEqual(song, Move.SongNum);
		Assert.True(Move.allAudioSources[Move.SongNum].isPlaying);
		// Once the ramp ends, the time scale matches the new world: 1, 1.2, 0.8 or 1 for worlds 0
		// to 3.
		Assert.Equal(new[] { 1, 1.2f, 0.8f, 1 }[Move.World], Time.timeScale);
	}

	[Fact]
	public void APortalFadesSpinsAndDropsSpaceHolesThatGoOnTouch ()
	{
		StartGame();
		GameObject portal = Put(Spawn.Portal, 15, 10);
		Hold(1);
		Quaternion turn = portal.transform.rotation;
		Hold(1);
		Assert.NotEqual(turn, portal.transform.rotation);
		float faintest = 1;
		// Over 90 frames the alpha reaches 0 or less and then rises again, so the fade goes out
		// and comes back.
		for (int i = 0; i < 90; i++) {
			Hold(1);
			faintest = System.Math.Min(faintest, portal.GetComponent<SpriteRenderer>().color.a);
		}
		Assert.True(faintest <= 0);
		Assert.True(portal.GetComponent<SpriteRenderer>().color.a > faintest);
		// The SpaceHole has no parent and falls 1 unit in 20 frames. Moving the ship onto it
		// removes it within one frame.
		GameObject hole = Find("SpaceHole");
		Assert.Null(hole.transform.parent);
		float y = hole.transform.position.y;
		Hold(20);
		Near(y - 1, hole.transform.position.y);
		Ship.transform.position = hole.transform.position;
		Hold(1);
		Assert.False(Live(hole));
	}

	[Fact]
	public void AsteroidsTiltGrowSpinAndFallAndSpawnTintsThemGrey ()
	{
		StartGame();
		// Spawned directly, the asteroid gets a grey tint with equal r, g and b, from 0.568 up to
		// 1.
		Spawn.SpawnAsteroids();
		GameObject rock = Find("AsteroidEmpty(Clone)");
		Color tint = rock.GetComponent<Renderer>().material.color;
		Assert.InRange(tint.r, 0.568f, 1);
		Assert.Equal(new[] { tint.r, tint.r }, new[] { tint.g, tint.b });
		Hold(1);
		// After one frame its uniform scale lies between 0.8 and 1.5 and its spin between 1 and 3.
		// It then falls 6 to 8 units in 60 frames.
		Assert.InRange(rock.transform.localScale.x, 0.8f, 1.5f);
		Assert.Equal(rock.transform.localScale.x, rock.transform.localScale.y);
		Assert.InRange(rock.GetComponent<Asteroid>().spinning, 1, 3);
		float y = rock.transform.position.y;
		Hold(60);
		Assert.InRange(y - rock.transform.position.y, 6, 8);
	}

	[Fact]
	public void TheSunLaysATurningBeltAndPullsTheShipNearIt ()
	{
		StartGame();
		Transform sun = Find("Sun").transform;
		GameObject[] belt = Engine.Objects.Where(g => g.name == "PixelAsteroid1(Clone)").ToArray();
		Assert.NotEmpty(belt);
		// The PixelAsteroid1 clones lie 14 to 15 from the sun and circle it over 60 frames,
		// keeping their distance.
		Assert.All(belt, rock => Assert.InRange(Vector2.Distance(rock.transform.position, sun.position), 14, 15));
		Vector3 was = belt[0].transform.position;
		Hold(60);
		Assert.NotEqual(was, belt[0].transform.position);
		Near(Vector2.Distance(was, sun.position), Vector2.Distance(belt[0].transform.position, sun.position));
		// Placed 8 below the sun, the ship gains upward velocity within one frame, toward the sun.
		Ship.transform.position = sun.position + new Vector3(0, -8);
		Hold(1);
		Assert.True(Ship.GetComponent<Rigidbody2D>().velocity.y > 0);
		// SpawnPlanets with 2 adds two planets parented to the sun.
		sun.gameObject.SendMessage("SpawnPlanets", 2);
		Assert.Equal(2, Engine.Objects.Count(g => g.name == "Planet(Clone)" && g.transform.parent == sun));
	}

	[Fact]
	public void TheBackdropScrollsWrapsTiltsAndFollows ()
	{
		StartGame();
		Transform back = Find("BackGround").transform, stars = Find("BigStars").transform;
		Hold(30, "d");
		// After 30 frames of d the backdrop sits near y -5 and the big stars near -4.5, both
		// tilted.
		Near(-5, back.position.y, 0.2f);
		Near(-4.5f, stars.position.y, 0.2f);
		Assert.NotEqual(0, back.rotation.y);
		Assert.NotEqual(0, stars.rotation.y);
		// Just above -36, one frame is enough to wrap the backdrop to y 45.
		back.position = new Vector3(0, -35.95f);
		Hold(1);
		Assert.Equal(45, back.position.y);
		// Stars turns more than twice as far as Stars2.
		Assert.True(Find("Stars").transform.rotation.z > Find("Stars2").transform.rotation.z * 2);
		Assert.Equal(Ship.transform.position, Find("MiniShipBlur").transform.position);
		Assert.Equal(Ship.GetComponent<Renderer>().material.color, Find("MiniShipTrail").GetComponent<Renderer>().material.GetColor("_TintColor"));
		Assert.True(Move.BloomMat.GetColor("_TintColor").a < 0.5f);
		Grid2 grid = Find("Grid").GetComponent<Grid2>();
		// The grid's GUITexture alpha equals its sprite's alpha minus 0.9, to three decimal
		// places.
		Assert.Equal(grid.Spritey.color.a - 0.9f, grid.GetComponent<GUITexture>().color.a, 3);
		Spawn.SpawnBackGround();
		GameObject flash = Find("BackGroundFlash(Clone)");
		Hold(60);
		// The flash starts at y 45 and scrolls down to near 30 in 60 frames.
		Near(45 - 15, flash.transform.position.y, 0.1f);
	}

	[Fact]
	public void SpaceChunksAreAddedAtMarkersThatComeIntoViewAndRemovedOutOfView ()
	{
		StartGame();
		// Ninety frames of d bring a marker into view and add a chunk at (30, 14). Another 120
		// frames remove it.
		Hold(90, "d");
		Assert.Equal(new Vector3(30, 14), Find("SpaceChunk(Clone)").transform.position);
		Hold(120, "d");
		Assert.Null(Find("SpaceChunk"));
		// Boot returns to the title for a second run going left, where the chunk appears at (-40,
		// 0).
		Scenes.Boot();
		StartGame();
		Hold(200, "a");
		Assert.Equal(new Vector3(-40, 0), Find("SpaceChunk(Clone)").transform.position);
	}
}
