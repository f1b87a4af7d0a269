/*
 * Fires bullets: holding left shift spawns a pink bullet every frame, holding space fires one
 * every 0.15 s, and each is pushed world-up and destroyed after 5 s.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Shoot : MonoBehaviour
{

	public GameObject Bullet;
	public float counter;
	public Transform cameraPos;
	public GameObject BulletPink;

	public void Start ()
	{
		counter = 0;
	}
	
	public void Update ()
	{
			if(Input.GetKey("left shift")){
			GameObject bull = (GameObject)Instantiate(BulletPink, this.transform.position, this.transform.rotation);
			bull.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 300);
			Destroy(bull, 5);
			}

			if(Input.GetKey("space")) {
			counter = counter + Time.deltaTime;

				if(counter >= 0.15f) {
				counter = 0;
				GameObject bull = (GameObject)Instantiate(this.Bullet, this.transform.position, this.transform.rotation);
				bull.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 360);
				Destroy(bull, 5);
				}
			}
			// Runs after the fire check, so a fresh press primes the counter and the first shot
			// leaves on the next frame.
			if(Input.GetKeyDown("space")) 
				counter = 0.15f;
	}
	
	public void Main ()
	{}
}
