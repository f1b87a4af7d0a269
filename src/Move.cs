/*
 * Drives the player ship: WASD moves it inside a fixed box, the score and multiplier texts refresh
 * each frame, and two flags ramp Time.timeScale down and back up. Collisions run as coroutines.
 * Hitting an asteroid or enemy bullet saves the high score and reloads scene 0. Hitting a warp
 * portal starts the slow-down, swaps song and world through ChangeUniverse, and enables the screen
 * effect for the new World. Start calls Main first so the camera effects are found before they are
 * switched off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

[System.Serializable]
public class Move : MonoBehaviour
{
	public Transform Asteroid;
	public Transform sun;
	public bool gravity;
	public float counter;
	public float timer;
	public float speed;
	public int World;
	public int SongNum;
	public GameObject camera1;
	public Material BloomMat;
	public float Score;
	public float Multiplyer;
	public Text scoreUI;
	public Text MultiUI;
	public GameObject Lotus;
	public GameObject Poky;
	public GameObject Relaxing;
	public GameObject LilGreenDude;
	public float timerBeats;
	public BloomAndFlares FlareMat;
	public ScreenOverlay TexOverLay;
	public ScreenOverlay2 TexOverLay2;
	public AudioSource[] allAudioSources;
	public bool SlowDown;
	public bool SpeedUp;
	public float currentTimeScale;
	public AudioSource[] SoundEffects;
	public float currentFish;

	public void Start ()
	{
		Main();
		currentFish = 0;
		currentTimeScale = 1;
		SlowDown = false;
		SpeedUp = false;
		SongNum = UnityEngine.Random.Range(0, 4);
		AudioSource soundtrack = allAudioSources[SongNum];

		soundtrack.Play();
		if (!PlayerPrefs.HasKey("highscore"))
			PlayerPrefs.SetInt("highscore", 0);
		Multiplyer = 1;
		Score = 0;
		TexOverLay.enabled = false;
		FlareMat.enabled = false;
		timerBeats = 0;
		BloomMat.SetColor("_TintColor", new Color(0.12f, 1, 1, 1));
		World = 0;
		speed = 1;
	}
	
	public void Update ()
	{
		MultiUI.text = "" + Multiplyer.ToString("F1") + "x";
		scoreUI.text = "" + Score;
		timerBeats = timerBeats + Time.deltaTime;
		if (timerBeats >= 0.8571f)
			timerBeats = 0;
		speed = 1f;
		Quaternion rotation = this.transform.rotation;
		rotation.z = 0;
		this.transform.rotation = rotation;

		counter = counter + Time.deltaTime;
		if(Input.GetKey("a")) {
			// The bound is checked before the step, so the ship can pass it by up to one frame's
			// movement; the limits are ±23 on x and ±14 on y.
			if(this.transform.position.x > -23) {
				this.transform.Translate(Vector2.right * -Time.deltaTime * 8);
			}
		}
		if(Input.GetKey("d")) {
			if(this.transform.position.x < 23) {
				this.transform.Translate(Vector2.right * Time.deltaTime * 8);
			}
		}
		if(Input.GetKey("s")) {
			if(this.transform.position.y > -14) {
				this.transform.Translate(Vector2.up * -Time.deltaTime * 7);
			}
		}
		if(Input.GetKey("w")) {
			if(this.transform.position.y < 14) {
				this.transform.Translate(Vector2.up * Time.deltaTime * 5);
			}
		}

		Vector3 posOnScreen = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 hit = Input.mousePosition - posOnScreen;
		Vector3 angleAxis = new Vector3(0, 0, Mathf.Atan2(hit.y, hit.x) * Mathf.Rad2Deg - 90);
		//Slow simulation time
		if (SlowDown)
		{
			// Update writes Time.timeScale every frame while either flag is set, stepping 0.02 per
			// frame rather than per second; from 1.0 it falls below 0.021 after about 49 frames,
			// then SpeedUp takes over.
			if (currentTimeScale >= 0.021f)
			{
				currentTimeScale -= 0.02f;
				Time.timeScale = currentTimeScale;
			}
			else
			{
				Time.timeScale = currentTimeScale;
				SlowDown = false;
				SpeedUp = true;
			}
		}

		//Speed simulation time
		if (SpeedUp)
		{
			// Climbs 0.03 per frame; from about 0.02 it passes 1 after roughly 33 frames, and the
			// next frame clamps it to exactly 1 and clears both flags.
			if (currentTimeScale < 1)
			{
				currentTimeScale += 0.03f;
				Time.timeScale = currentTimeScale;
			}
			else
			{
				currentTimeScale = 1;
				Time.timeScale = currentTimeScale;
				SpeedUp = false;
				SlowDown = false;
			}
		}
	}
	
	public System.Collections.IEnumerator OnCollisionEnter2D (Collision2D col)
	{
		//death
		if (col.gameObject.name == "PixelAsteroid1(Clone)" || col.gameObject.name == "PixelAsteroid1" || col.gameObject.name == "BulletEnemy(Clone)" || col.gameObject.name == "BulletEnemy2(Clone)") {
			// The best score is written, and the death sound plays for a second before the scene reload.
			if (Score > PlayerPrefs.GetInt("highscore"))
				PlayerPrefs.SetInt("highscore", (int)Score);
			this.GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1);
			Application.LoadLevel(0);
		}
		// SoundEffects is indexed by World before ChangeUniverse runs, so the warp sound belongs
		// to the world being left; setting SlowDown starts the ramp in Update.
		if (col.gameObject.name == "WarpPortal1_0(Clone)") {
			Multiplyer = 1;
			FlareMat.enabled = false;
			TexOverLay.enabled = false;
			TexOverLay2.enabled = false;
			Time.timeScale = 1;
			SlowDown = true;
			AudioSource audioS = allAudioSources[SongNum];
			AudioSource effectS = SoundEffects[World];
			audioS.Stop();
			effectS.Play();
			yield return new WaitForSeconds(0.7f);
			ChangeUniverse();
			if (World == 0) {
				Time.timeScale = 1;
				yield return new WaitForSeconds(1);
			}
			if (World == 1) {
				TexOverLay.enabled = true;
				Time.timeScale = 1.2f;
				yield return new WaitForSeconds(1);
			}
			if (World == 2) {
				TexOverLay2.enabled = true;
				Time.timeScale = 0.8f;
				yield return new WaitForSeconds(1);
			}
			if (World == 3) {
				FlareMat.enabled = true;
				Time.timeScale = 1;
				yield return new WaitForSeconds(1);
			}
		}
	}
	/// <summary>
	/// Each reroll loop draws from 0 to 3 until the value differs from the current one, so every
	/// call yields a new song and a new world.
	/// </summary>
	public void ChangeUniverse () {
		AudioSource soundtrack = allAudioSources[SongNum];
		soundtrack.Stop();
		int num = SongNum;
		//Song
		while (num == SongNum) 
			num = UnityEngine.Random.Range(0, 4);
		if( num == 0)
			SongNum = 0;
		if( num == 1)
			SongNum = 1;
		if( num == 2)
			SongNum = 2;
		if( num == 3)
			SongNum = 3;
		soundtrack = allAudioSources[SongNum];
		soundtrack.Play();
		//World
		int world = World;
		while (world == World)
			world = UnityEngine.Random.Range(0, 4);
		// Pitch is set on the newly started track: world 1 raises it 5 percent, world 2 lowers it
		// 5 percent, and worlds 0 and 3 reset it to 1.
		if( world == 0) {
			soundtrack.pitch = 1;
			World = 0;
		}
		if( world == 1) {
			soundtrack.pitch = 1.05f;
			World = 1;
		}
		if( world == 2) {
			soundtrack.pitch = 0.95f;
			World = 2;
		}
		if( world == 3) {
			soundtrack.pitch = 1;
			World = 3;
		}
	}

	public void Main ()
	{
		// Looks the effects up by type name on camera1; Start runs this first.
		FlareMat = (BloomAndFlares)camera1.GetComponent("BloomAndFlares");
		TexOverLay = (ScreenOverlay)camera1.GetComponent("ScreenOverlay");
		TexOverLay2 = (ScreenOverlay2)camera1.GetComponent("ScreenOverlay2");
	}
}
