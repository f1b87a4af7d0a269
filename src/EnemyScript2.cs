/*
 * Drives one enemy: while it is alive, Update starts a Chase run each frame. Inside the box x
 * -23..23, y -9..13 a run may turn the enemy, fire a ring of bullets and, for the first run to
 * reach its loop, push it in a random direction every 2 seconds; outside the box it clamps x and
 * drifts along its down axis. A hit by a Bullet1_0 clone bursts it into 20 pieces, and passing
 * below y = -15 destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyScript2 : MonoBehaviour {
		public GameObject PlayerObj;
		public Transform Player;
		public GameObject EnemyPieces;
		public GameObject Bullet;
		public bool IsDead;
		/// <summary>
		/// Set by the first Chase run that reaches its loop and not cleared here, so every later
		/// run stops at i == 0.
		/// </summary>
		public bool IsChasing;
		/// <summary>
		/// Seconds counted while counterOn is set; at 3 or more Chase turns the enemy and resets it
		/// after a 2-second wait.
		/// </summary>
		public float counter;
		public bool counterOn;
		public int myNumber;
	
		public void Start () {
			myNumber = 0;
			InvokeRepeating("AddOne", 1, 3);
			counterOn = true;
			counter = 0;
			IsDead  = false;
		}
		
		public void Update () {
			if(IsDead == false) {
				// Starts a new Chase coroutine every frame while alive; only one of them goes on to
				// wait and push.
				StartCoroutine(Chase());
			}
			
			if(counterOn) {
				counter += Time.deltaTime;
			}
			
			if(transform.position.y >= -15) {
			
			} else {
				Destroy(this.gameObject);
			}
		}
		
		public IEnumerator Chase ()
		{		
			// Integer Random.Range excludes 250, so this is 0..249; it is drawn once per run, and
			// a value of 1 (chance 1 in 250) fires on every loop pass inside the box.
			var BulletRange = Random.Range(0, 250);
			
			var Script = PlayerObj.GetComponent("Move") as Move;
			if(transform.position.x >= -23) {
				if(transform.position.x <= 23) {
					if(transform.position.y >= -9) {
						if(transform.position.y <= 13) {
							if(IsDead == false) {
								var dir = this.transform.position - Player.position ;
								// Z rotation 0 faces up, hence the -90: with the enemy straight
								// above the Player, dir is (0, 1), Atan2 gives 90 and the result 0
								// turns the enemy's up axis away from the Player.
								var rotVector = new Vector3(0.0f, 0.0f, Mathf.Atan2 ( dir.y, dir.x) * Mathf.Rad2Deg  -90) ;
								if(counter >= 3) {
									transform.rotation = Quaternion.Euler (rotVector);
									yield return new WaitForSeconds(2);
									counter = 0;
								}

								for(var i = 0; i < 2000; i++ )
								{	
									if(transform.position.x >= -23) {
										if(transform.position.x <= 23) {
											if(transform.position.y >= -9) {
												if(transform.position.y <= 13) {
				    								if(BulletRange == 1){
														Shoot();
													}
												}
											}
										}
									}

				 				   if (i == 0 && IsChasing)
				 				   	yield break;
				 				   IsChasing = true;
				 				   yield return new WaitForSeconds(2); // paussieren
	
				  				  // Values 1..4 push right, left, down or up with force 30 +
				  				  // Script.speed, e.g. 35 when speed is 5.
				  				  var RandNum = Random.Range(1, 5);
	
				  				  if(RandNum == 1) {
									this.GetComponent<Rigidbody2D>().AddForce (Vector2.right * (30 + Script.speed));
								}
								
								if(RandNum == 2) {
									this.GetComponent<Rigidbody2D>().AddForce (Vector2.right * -(30 + Script.speed));
								}	
								
								if(RandNum == 3) {
									this.GetComponent<Rigidbody2D>().AddForce (Vector2.up * -(30 + Script.speed));
								}	
								
								if(RandNum == 4) {
									this.GetComponent<Rigidbody2D>().AddForce (Vector2.up * (30 + Script.speed));
								}	
				 				}
								yield break;
							}
						}
					}
				}
			}
			
			// With no yield on this path, the run finishes inside the StartCoroutine call of the
			// same frame.
			if(this.gameObject.name != "LilEnemy1_0") {
				if(transform.position.x < -23) {
					var  pos = transform.position;
					pos.x = -23;
					transform.position = pos;
				}
				
				if(transform.position.x > 23) {
					var  pos1 = transform.position;
					pos1.x = 23;
					transform.position = pos1;
				}
				
				// Translate works in local space by default, so this moves along the enemy's down
				// axis at 4 + Script.speed units per second.
				transform.Translate (Vector2.up * -(Time.deltaTime * (4 + Script.speed)));
			}
		}
		
		public void OnCollisionEnter2D ( Collision2D col  ){
			if(col.gameObject.name == "Bullet1_0(Clone)")
			{	
				this.gameObject.GetComponent<Renderer>().enabled = false;
				this.GetComponent<Collider2D>().enabled = false;
				counterOn = false;
				IsDead = true;
				for(var a = 0; a <20; a++){
					// Pieces appear up to 0.5 units off centre on x and y and are pushed outward
					// along the centre-to-piece direction with force 400; a zero offset normalizes
					// to zero and gets no push.
					var newPiece = Instantiate( EnemyPieces , this.transform.position + (Vector3)new Vector2(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f)), this.transform.rotation ) as GameObject;
					var dir = this.transform.position - newPiece.transform.position;
					dir = dir.normalized;
					newPiece.GetComponent<Rigidbody2D>().AddForce (-dir * 400);
				}
				Destroy(this.gameObject);
			}
		}
		
		public void AddOne ()
	{
		myNumber ++;
	}
	
		public void Shoot ()
	{
		// Nine bullets at 45-degree steps relative to the enemy's rotation; the first gets force
		// 400, the rest 500, and the 180 and -180 shots share one heading.
		var fireworks = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, 0) ) as GameObject;
		fireworks.GetComponent<Rigidbody2D>().AddForce (fireworks.transform.up * 400);
		
		var fireworks1 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, 45) ) as GameObject;
		fireworks1.GetComponent<Rigidbody2D>().AddForce (fireworks1.transform.up * 500);
		
		var fireworks2 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, 90) ) as GameObject;
		fireworks2.GetComponent<Rigidbody2D>().AddForce (fireworks2.transform.up * 500);
		
		var fireworks3 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, 135) ) as GameObject;
		fireworks3.GetComponent<Rigidbody2D>().AddForce (fireworks3.transform.up * 500);
		
		var fireworks4 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, 180) ) as GameObject;
		fireworks4.GetComponent<Rigidbody2D>().AddForce (fireworks4.transform.up * 500);
		
		var fireworks5 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, -45) ) as GameObject;
		fireworks5.GetComponent<Rigidbody2D>().AddForce (fireworks5.transform.up * 500);
		
		var fireworks6 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, -90) ) as GameObject;
		fireworks6.GetComponent<Rigidbody2D>().AddForce (fireworks6.transform.up * 500);
		
		var fireworks7 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, -135) ) as GameObject;
		fireworks7.GetComponent<Rigidbody2D>().AddForce (fireworks7.transform.up * 500);
		
		var fireworks8 = Instantiate( Bullet , this.transform.position , this.transform.rotation * Quaternion.Euler(0, 0, -180) ) as GameObject;
		fireworks8.GetComponent<Rigidbody2D>().AddForce (fireworks8.transform.up * 500);
		
	}
	
	 public void Main ()
	{
		
	}
	
}
