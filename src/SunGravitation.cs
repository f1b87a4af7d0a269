/*
 * Turns a sun slowly, pulls the player toward it and spawns a belt of child asteroids at Start;
 * spawned asteroids and planets are parented to the sun, so they turn with it.
 */
using UnityEngine;

[System.Serializable]
public class SunGravitation : MonoBehaviour
{
	public int RandX;
	public int RandY;
	public Transform Player;
	public GameObject Asteroid;
	public GameObject[] Planet;

	public SunGravitation ()
	{}

	public void Start ()
	{
		SpawnAsteroidBelt(300, 14, 15);
	}
	
	public void Update ()
	{
		transform.Rotate(0f, 0f, Time.deltaTime * -2);
		var distance = Vector2.Distance(Player.position, transform.position);
		Vector3 dir = this.transform.position - Player.transform.position;
		dir = dir.normalized;
		// The pull acts within 12 units and grows as the player closes in: 40 / distance gives 4
		// at 10 units and 10 at 4.
		if(distance < 12)
			Player.GetComponent<Rigidbody2D>().AddForce (dir * (40/distance));
	}

	public void SpawnAsteroidBelt (int numAsteroids, float MinDist, float MaxDist)
	{
		for (int i = 0; i < numAsteroids; i++) {
			// The float range is truncated to an integer; y spans −55 to 54.
			RandX = (int)UnityEngine.Random.Range(-MaxDist, MaxDist);
			RandY = UnityEngine.Random.Range(-55, 55);

			var tempVector = new Vector2(this.transform.localPosition.x + RandX, this.transform.localPosition.y + RandY);
			float distance = Vector2.Distance(tempVector, this.transform.position);
			// Only samples strictly between MinDist and MaxDist are kept, so Start's call with 14
			// and 15 makes at most 300 asteroids in a thin ring.
			if (distance < MaxDist && distance > MinDist) {
				GameObject newAsteroid = (GameObject)Instantiate(Asteroid, tempVector, this.transform.rotation);
				newAsteroid.transform.parent = this.transform;
			}
		}
	}

	public void SpawnPlanets (int numPlanets)
	{
		for (int i = 0; i < numPlanets; i++) {
			int RandX = UnityEngine.Random.Range(-15, 15);
			int RandY = UnityEngine.Random.Range(-15, 15);
			
			var TempVector = new Vector2(this.transform.localPosition.x + RandX, this.transform.localPosition.y + RandY);
			GameObject newPlanet = (GameObject)Instantiate(Planet[UnityEngine.Random.Range(0, Planet.Length)], TempVector, this.transform.rotation);
			newPlanet.transform.parent = this.transform;
		}
	}

	public void Main ()
	{}
}
