/*
 * Runs spawning and the pause menu from an object that tracks the player's x. Escape toggles pause
 * by setting Time.timeScale to 0 or 1, and Q quits while paused. Timer and Timer3 shorten the
 * spawn interval, Timer2 places a portal every 40 s, and Timer4 gates the tougher enemies. Each
 * spawn tick always adds an asteroid and rolls separately for each enemy type.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Spawn : MonoBehaviour
{	
	public GameObject Enemy1;
	public GameObject Asteroid;
	public Transform player;
	public GameObject Sun;
	public int RandNum;
	public float counter;
	public GameObject NewestSun;
	public float Vel;
	public GameObject[] Satellites;
	public GameObject[] Dusts;
	public Transform BackgroundTrans;
	public GameObject Background;
	public float time = 3;
	public GameObject Background1;
	public float Timer;
	public float Timer2;
	public float Timer3;
	public float Timer4;
	public GameObject Enemy2;
	public GameObject Portal;
	public Move Script;
	public bool isPause;
	public Text PauseGui;
	public GameObject Enemy4;

	public void Start ()
	{
		Main();
		PauseGui.enabled = false;
		isPause = false;
		counter = 0;
		Timer = 0;
		Timer2 = 0;
		Timer3 = 0;
		Timer4 = 0;
	}
	
	public void Update ()
	{
		//Follows player position
		Vector3 v3 = this.transform.position;
		v3.x = player.position.x;
		this.transform.position = v3;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isPause = !isPause;
			if (isPause)
				Time.timeScale = 0;
			else
				Time.timeScale = 1;
		}
		if (isPause) {
			PauseGui.enabled = true;
			if (Input.GetKeyDown("q"))
				Application.Quit();
		}
		else 
			PauseGui.enabled = false;
		// The spawn interval is 3.5 − Timer − Timer3. After 90 s, Timer = 2 and Timer3 = 0.18,
		// giving 1.32 s. From about 124 s on it stays at 0.5 s.
		Timer += Time.deltaTime / 45;
		// All four timers use scaled deltaTime, so none advances while paused.
		Timer4 += Time.deltaTime;
		Timer2 += Time.deltaTime;
		Timer3 += Time.deltaTime / 500;

		if (Timer2 >= 40) {
			SpawnPortal();
			Timer2 = 0;
		}
		// Keeps the last element of the tagged array as NewestSun, which SpawnSun builds on; it
		// keeps its old value when no NewSun object exists.
		GameObject[] suns = GameObject.FindGameObjectsWithTag("NewSun");
		foreach (GameObject sun in suns)
			NewestSun = sun;

		counter = counter + Time.deltaTime;
		Debug.Log(3.5f - Timer - Timer3);
		if (counter > Mathf.Max(0.5f, 3.5f - Timer - Timer3)) {
			// Integer Random.Range excludes its top, so Enemy1 spawns with chance 1/2, Enemy2 with
			// 1/3 once Timer4 passes 25 s, and Enemy4 with 1/6 after 60 s.
			if (UnityEngine.Random.Range(1, 3) == 1)
				SpawnEnemy1();			
			if (UnityEngine.Random.Range(1, 4) == 1 && Timer4 > 25)
				SpawnEnemy2();
			if (UnityEngine.Random.Range(1, 7) == 1 && Timer4 > 60)
				SpawnEnemy4();
			SpawnAsteroids();
			counter = 0;
		}
	}
	
	public void SpawnSun ()
	{
		float secondRandX = UnityEngine.Random.Range(-0.4f, 0.4f);
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(80, 120);
		
		// New suns go 80 to 119 units above the newest one, x from −10 to 9, with one scale offset
		// from −0.4 to 0.4 on all axes; the tag lets the next Update find it.
		GameObject newSun = (GameObject)Instantiate(Sun, new Vector2(randX, NewestSun.transform.position.y + randY), this.transform.rotation);
		newSun.transform.localScale = newSun.transform.localScale + new Vector3(secondRandX, secondRandX, secondRandX);
		newSun.tag = "NewSun";
	}

	public void SpawnAsteroids ()
	{
		float secondRandX = UnityEngine.Random.Range(0.568f, 1f);
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(20, 60);
		
		// Unlike enemies, asteroids use absolute coordinates, y 20 to 59, not an offset from the
		// player; the tint is one grey level from 0.568 to 1.
		GameObject newAsteroid = (GameObject)Instantiate(Asteroid, new Vector2(randX, randY), this.transform.rotation);
		
		newAsteroid.GetComponent<Renderer>().material.color = new Color(secondRandX, secondRandX, secondRandX);
	}

	public void SpawnEnemy1 ()
	{
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(30, 50);

		// Enemy1, Enemy2 and Enemy4 all land 30 to 49 units above the player and from 10 left to 9
		// right of it.
		Instantiate(Enemy1, player.position + new Vector3(randX, randY), this.transform.rotation);
	}
	
	public void SpawnEnemy2 ()
	{
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(30, 50);

		Instantiate(Enemy2, player.position + new Vector3(randX, randY), this.transform.rotation);
	}

	public void SpawnEnemy4 ()
	{
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(30, 50);
		
		Instantiate(Enemy4, player.position + new Vector3(randX, randY), this.transform.rotation);
	}

	public void SpawnSatellite (int numSatellites)
	{
		for (int i = 0; i < numSatellites; i++) {
			int randX = UnityEngine.Random.Range(-40, 40);
			int randY = UnityEngine.Random.Range(-40, -70);

			Instantiate(Satellites[UnityEngine.Random.Range(0, Satellites.Length)], new Vector2(randX, randY), this.transform.rotation);
		}
	}

	public void SpawnDust (int numDust)
	{
		for (int i = 0; i < numDust; i++) {
			int randX = UnityEngine.Random.Range(-40, 40);
			int randY = UnityEngine.Random.Range(10, 70);

			Instantiate(Dusts[UnityEngine.Random.Range(0, Dusts.Length)], player.position + new Vector3(randX, randY), this.transform.rotation);
		}
	}

	public void SpawnBackGround ()
	{
		GameObject newBackground = (GameObject)Instantiate(Background, BackgroundTrans.position, BackgroundTrans.rotation);
		
		for (int i1 = 0; i1 < 100; i1++) {
			Color color = newBackground.GetComponent<Renderer>().material.color;
			color.a -= 0.01f;
			newBackground.GetComponent<Renderer>().material.color = color;
		}
		// With t = deltaTime / 10, about 0.0017 at 60 fps, the colour is white with alpha near
		// 0.998; the copy is removed after 2 s.
		newBackground.GetComponent<Renderer>().material.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1f, 1f, 1f, 0), Time.deltaTime / 10);
		Destroy(newBackground, 2);
	}

	public void SpawnPortal ()
	{
		int randX = UnityEngine.Random.Range(-10, 10);
		int randY = UnityEngine.Random.Range(30, 70);
		
		Instantiate(Portal, player.position + new Vector3(randX, randY), this.transform.rotation);
	}
	
	public void Main ()
	{Script = (Move) this.gameObject.GetComponent("Move");}
}
