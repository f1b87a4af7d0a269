// The host's part of the Unity editor: the title scene and the game scene "ShootEmUp", with their
// prefabs, built in code and wired as the inspector would. Missing art stays blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Game hands these out in this order: songs[0] to Lotus through songs[3] to LilGreenDude, and
	/// allAudioSources follows the same order.
	/// </summary>
	static readonly string[] Songs = { "Lotus", "Poky", "Relaxing", "LilGreenDude" };

	// Registers the title as scene 0 and "ShootEmUp" as scene 1, and loads the title.
	public static void Boot () => Engine.Boot(("Title", Title), ("ShootEmUp", Game));

	static void Title ()
	{
		new GameObject("StartButton").AddComponent<StartButton>();
		GameObject score = new GameObject("HighscoreText");
		// The label's Text sits on the same object as the script, so Status shows it under the
		// name HighscoreText.
		score.AddComponent<HighscoreText>().Textthing = score.AddComponent<Text>();
	}

	/// <summary>
	/// Builds the live scene and its templates in one pass. Each object passed to Engine.Prefab
	/// leaves the live list but can still be copied by Instantiate. A clone's references to objects
	/// outside itself, such as the ship, still name the live ones after copying.
	/// </summary>
	static void Game ()
	{
		// The tag lets Camera.main find this camera, and renderer visibility is measured from it.
		GameObject camera = new GameObject("MainCamera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		// With the default aspect of 4/3, a size of 15 shows 30 units high and 40 wide. From the
		// camera at the origin, the view spans x −20 to 20 and y −15 to 15.
		camera.AddComponent<Camera>().orthographicSize = 15;
		Spawn spawn = camera.AddComponent<Spawn>();
		camera.AddComponent<VignetteAndChromaticAberration>();
		camera.AddComponent<ScreenOverlay>();
		// Off from the start, so Status leaves overlay2 out until a script enables it.
		camera.AddComponent<ScreenOverlay2>().enabled = false;
		camera.AddComponent<BloomAndFlares>();
		camera.AddComponent<SetChrom>();
		// The names stand as they are; Status prints each enabled Text under its object's name.
		Text score = Label("Score", 14), multiplier = Label("Multiplyer", 13);
		spawn.PauseGui = Label("Paused", 14);
		spawn.PauseGui.text = "Paused";
		// One material is shared by Move and MatColorShaft, so a colour set through either is read
		// by the other.
		Material bloom = new Material();

		// The ship starts 10 units below the view's centre, inside the 15-unit half height.
		GameObject ship = Sprite("MiniShip", 0, -10);
		Move move = ship.AddComponent<Move>();
		Shoot shoot = ship.AddComponent<Shoot>();
		CreateMissiles missiles = ship.AddComponent<CreateMissiles>();
		// Body returns the ship, so the AudioSource sits on the ship itself, which Status leaves
		// out of its playing list.
		Body(ship, 0.5f).AddComponent<AudioSource>();
		// Sprite sets the parent before the position, so (0,0) puts the blur, and the trail below,
		// on the ship's centre, and both move with it.
		Sprite("MiniShipBlur", 0, 0, ship.transform).AddComponent<Blur>().MiniShip = ship;
		Sprite("MiniShipTrail", 0, 0, ship.transform).AddComponent<Trail>();
		move.camera1 = camera;
		move.BloomMat = bloom;
		move.scoreUI = score;
		move.MultiUI = multiplier;
		GameObject[] songs = Songs.Select(name => new GameObject(name)).ToArray();
		(move.Lotus, move.Poky, move.Relaxing, move.LilGreenDude) = (songs[0], songs[1], songs[2], songs[3]);
		move.allAudioSources = songs.Select(song => song.AddComponent<AudioSource>()).ToArray();
		// Four separate effect sources, each on its own object, named WarpSound0 to WarpSound3.
		move.SoundEffects = Enumerable.Range(0, 4).Select(i => new GameObject("WarpSound" + i).AddComponent<AudioSource>()).ToArray();

		// Prefabs.
		GameObject bullet = Body(Sprite("Bullet1_0"), 0.3f);
		Bullet bulletScript = bullet.AddComponent<Bullet>();
		bulletScript.WarpPortalObj = ship;
		bulletScript.MultiUI = multiplier;
		// Engine.Prefab returns its argument, so the field receives the template itself.
		shoot.Bullet = Engine.Prefab(bullet);
		// With no radius, the pink bullet, like the missile and the enemy piece, gets a body but
		// no collider, so it never starts a contact.
		shoot.BulletPink = Engine.Prefab(Body(Sprite("BulletPink")));
		shoot.cameraPos = camera.transform;
		missiles.Projectile = Engine.Prefab(Body(Sprite("Missile")));
		missiles.Ship = ship.transform;
		GameObject piece = Body(Sprite("EnemyPiece_0"));
		piece.AddComponent<EnemyPiece>();
		GameObject shot = Body(Sprite("BulletEnemy"), 0.3f), shot2 = Body(Sprite("BulletEnemy2"), 0.3f);
		shot.AddComponent<EnemyBullet>().WarpPortalObj = ship;
		shot2.AddComponent<EnemyBullet2>().WarpPortalObj = ship;
		// These three leave the scene here, and the enemy scripts below receive them. Since they
		// lie outside each enemy, a clone of an enemy keeps pointing at these templates.
		Engine.Prefab(piece);
		Engine.Prefab(shot);
		Engine.Prefab(shot2);

		GameObject enemy1 = Body(Sprite("Enemy1"), 1);
		EnemyScript enemy1Script = enemy1.AddComponent<EnemyScript>();
		(enemy1Script.PlayerObj, enemy1Script.Player, enemy1Script.EnemyPieces, enemy1Script.Bullet) = (ship, ship.transform, piece, shot);
		Sprite("Enemy1Blur", 0, 0.3f, enemy1.transform).AddComponent<Blur>().MiniShip = ship;
		// Prefab also takes out the blur child, so only clones of the enemy carry a live blur.
		spawn.Enemy1 = Engine.Prefab(enemy1);
		GameObject enemy2 = Body(Sprite("LilEnemy1_0"), 0.7f);
		EnemyScript2 enemy2Script = enemy2.AddComponent<EnemyScript2>();
		(enemy2Script.PlayerObj, enemy2Script.Player, enemy2Script.EnemyPieces, enemy2Script.Bullet) = (ship, ship.transform, piece, shot2);
		Sprite("LilEnemy1Blur", 0, 0.3f, enemy2.transform).AddComponent<Blur>().MiniShip = ship;
		spawn.Enemy2 = Engine.Prefab(enemy2);
		// Unlike the two enemies above, this one has no blur child.
		GameObject enemy4 = Body(Sprite("Enemy4"), 1.2f);
		Enemy4Script enemy4Script = enemy4.AddComponent<Enemy4Script>();
		(enemy4Script.PlayerObj, enemy4Script.Player, enemy4Script.EnemyPieces, enemy4Script.Bullet) = (ship, ship.transform, piece, shot);
		spawn.Enemy4 = Engine.Prefab(enemy4);

		GameObject asteroid = Body(Sprite("AsteroidEmpty"));
		Asteroid asteroidScript = asteroid.AddComponent<Asteroid>();
		(asteroidScript.PlayerObj, asteroidScript.player) = (ship, ship.transform);
		Sprite("PixelAsteroid1", 0, 0, asteroid.transform).AddComponent<Collider2D>().radius = 1;
		spawn.Asteroid = Engine.Prefab(asteroid);
		// A standalone asteroid template for the suns. Engine.Prefab takes it out inside the next
		// Sun call, before the live sun below receives the same object.
		GameObject pixelAsteroid = Sprite("PixelAsteroid1");
		pixelAsteroid.AddComponent<Collider2D>().radius = 1;
		GameObject planet = Engine.Prefab(Sprite("Planet"));
		// The template sun and the live sun below are each built by Sun, each with its own
		// SunGravitation, and they share the one planet and asteroid template.
		spawn.Sun = Engine.Prefab(Sun(ship, Engine.Prefab(pixelAsteroid), planet));
		spawn.Satellites = new[] { Engine.Prefab(Sprite("Satellite")) };
		spawn.Dusts = new[] { Engine.Prefab(Sprite("Dust")) };

		GameObject portal = Body(Sprite("WarpPortal1_0"), 1.5f);
		WarpPortal portalScript = portal.AddComponent<WarpPortal>();
		(portalScript.CamObj, portalScript.MultiUI) = (camera, multiplier);
		// Three holes 1.5 apart, one unit above the portal's centre, each with a body and a 0.5
		// collider.
		foreach (float x in new[] { -1.5f, 0, 1.5f })
			Body(Sprite("SpaceHole", x, 1, portal.transform), 0.5f).AddComponent<SpaeHole>();
		spawn.Portal = Engine.Prefab(portal);
		GameObject flash = Sprite("BackGroundFlash");
		flash.AddComponent<BackGroundClone>();
		spawn.Background = Engine.Prefab(flash);

		// The scene.
		GameObject background = Sprite("BackGround");
		BackGround backgroundScript = background.AddComponent<BackGround>();
		(backgroundScript.Player, backgroundScript.BG) = (ship, Engine.Prefab(Sprite("BG")));
		spawn.BackgroundTrans = background.transform;
		spawn.player = ship.transform;
		Sprite("BigStars").AddComponent<BigStars>().Player = ship;
		Sprite("Stars").AddComponent<StarRotate>();
		Sprite("Stars2").AddComponent<StarRotate2>();
		GameObject grid = Sprite("Grid");
		grid.AddComponent<GUITexture>();
		grid.AddComponent<Grid2>().WarpPortalObj = ship;
		MatColorShaft shaft = Sprite("BloomShaft").AddComponent<MatColorShaft>();
		(shaft.BloomMat, shaft.MiniShip) = (bloom, ship);
		Sprite("Comet").AddComponent<Comet>();
		// y 22 lies above the view's top edge at 15, so this sun starts out of sight.
		Sun(ship, pixelAsteroid, planet).transform.position = new Vector3(0, 22);
		// The inner call builds the template chunk, whose generators name the chunk itself. Clone
		// remaps that self-reference, so each copy's generators name that copy. The outer call
		// builds the live chunk at the origin, whose generators name the template.
		Chunk(Engine.Prefab(Chunk(null)));
	}

	static GameObject Sun (GameObject ship, GameObject asteroid, GameObject planet)
	{
		GameObject sun = Sprite("Sun");
		sun.tag = "NewSun";
		SunGravitation gravitation = sun.AddComponent<SunGravitation>();
		(gravitation.Player, gravitation.Asteroid, gravitation.Planet) = (ship.transform, asteroid, new[] { planet });
		return sun;
	}

	// A chunk of space wider than the view, with a marker at each edge; the markers at the top and
	// the left come into view as the ship flies right or left. Its fields name the chunk prefab.
	static GameObject Chunk (GameObject prefab)
	{
		GameObject chunk = Sprite("SpaceChunk");
		// With the view 40 wide and 30 high around the camera, none of the four markers starts in
		// view: top (30,14) and right (40,0) lie past x 20, and bottom (−30,−46) and left (−40,0)
		// lie past x −20.
		Transform top = Sprite("SpaceBoundryTop", 30, 14, chunk.transform).transform;
		Transform bottom = Sprite("SpaceBoundryBottom", -30, -46, chunk.transform).transform;
		Transform left = Sprite("SpaceBoundryLeft", -40, 0, chunk.transform).transform;
		Transform right = Sprite("SpaceBoundryRight", 40, 0, chunk.transform).transform;
		// The chunk root carries SpaceDestroy, pointed at the chunk itself.
		chunk.AddComponent<SpaceDestroy>().SpaceChunk = chunk;
		SpaceGenerate up = top.gameObject.AddComponent<SpaceGenerate>();
		(up.SpacePos, up.SpaceChunk, up.SpaceBoundryTop, up.SpaceBoundryBottom) = (chunk.transform, prefab ?? chunk, top, bottom);
		SpaceGenerateBottom down = bottom.gameObject.AddComponent<SpaceGenerateBottom>();
		(down.SpacePos, down.SpaceChunk, down.SpaceBoundryTop, down.SpaceBoundryBottom) = (chunk.transform, prefab ?? chunk, top, bottom);
		// Only the top, bottom and left markers get a generator; the right marker carries no
		// script.
		SpaceGenerateLeft side = left.gameObject.AddComponent<SpaceGenerateLeft>();
		(side.SpacePos, side.SpaceChunk, side.SpaceBoundryLeft, side.SpaceBoundryRight) = (chunk.transform, prefab ?? chunk, left, right);
		return chunk;
	}

	static Text Label (string name, int size)
	{
		Text text = new GameObject(name).AddComponent<Text>();
		text.fontSize = size;
		return text;
	}

	/// <summary>
	/// The parent is set before the position, so x and y are offsets in the parent's space; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Sprite (string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject sprite = new GameObject(name);
		sprite.transform.parent = parent;
		sprite.transform.localPosition = new Vector3(x, y);
		sprite.AddComponent<SpriteRenderer>();
		return sprite;
	}

	// A moving thing has a body; one that touches has a collider of this radius too.
	static GameObject Body (GameObject thing, float radius = 0)
	{
		thing.AddComponent<Rigidbody2D>();
		// A radius of 0, the default, leaves the thing with a body but no collider, so physics
		// moves it but never finds a contact for it.
		if (radius > 0)
			thing.AddComponent<Collider2D>().radius = radius;
		return thing;
	}
}
