using UnityEngine;
using System.Collections;

public class Enemy4Script : MonoBehaviour {


	//Gets the player gameobject.
	public GameObject PlayerObj;
	public Transform Player;
	
	//Gets the enemy dead gameobject array.
	public GameObject EnemyPieces;
	public GameObject Bullet;
	
	public bool IsDead;
	public bool IsChasing;
	public float counter;
	public bool counterOn;
	
	//Certain things start.
	public void Start () {
		
		//Opts out enemies that spawn later.
		myNumber = 0;
		
		//Adds one to my number every three seconds.
		InvokeRepeating("AddOne",1,3);
		
		//Counts a fading method in update.
		counterOn = true;
		counter = 0;


		IsDead = false;
		
	}
	
	public int myNumber;
	
	
	//Chases and stuff.
	public void Update () {
		
		
		//Runs the CO, unless dead.
		
		if (IsDead != true)
		 
		{
		// A new Chase coroutine starts every frame while alive, to sink, aim and maybe shoot; only
		// one of them goes on to wait and push.
		StartCoroutine(Chase());
	    }

		//Fades.
		if(counterOn)
		{
			// The counter only accumulates and is not read in this file.
			counter = counter+ (Time.deltaTime / 80);
		}
		
		//If it has gone too far, it will destroy itself.
		if(transform.position.y < -15)
		{
		Destroy(gameObject);
		}
				

		
	}
	
	//Chases the player. One of the bigger scripts.
	public System.Collections.IEnumerator Chase () {
		//Opts out so waves do not shoot at the same time.
		var BulletRange = Random.Range(0,Mathf.Max(2, 180-myNumber));
		
	
		
		//Grabs the movement speed of the player as per their score.
		// Script feeds the speed terms below. If the player has no Move component, those reads
		// throw.
		Move Script = (Move) PlayerObj.GetComponent("Move");
		
		
		//Stays in bounds.
		if(!(transform.position.x < -23))
		{
			if(!(transform.position.x > 23))
			{
				if(!(transform.position.y < -9))
				{
					if(!(transform.position.y > 13))
                     {
							
					if(IsDead != true)
					{
		
						//Calculates X and Y and figures out how to face you.
						Vector3 dir = transform.position - Player.position;
						// dir points from the player to the enemy. Atan2 times Rad2Deg converts
						// radians to degrees, and -90 lines the sprite's up with that angle.
						// Bullets are then pushed along -up, toward the player.
						Vector3 rotVector = new Vector3(0, 0, (Mathf.Atan2(dir.y, dir.x)*Mathf.Rad2Deg)-90) ;
						transform.rotation = Quaternion.Euler(rotVector);
						
						//starts bullets and the ability to shoot at you.
						for (int i = 0; i < 2000; i++)	{
							if(!(transform.position.x < -23))
							{
								if(!(transform.position.x > 23))
								{
									if(!(transform.position.y < -9))
									{
										if(!(transform.position.y > 13))
										{
							if(BulletRange == 1)					
							
							//Shoots. 4 cool bullets.
							{
								// All four bullets share one direction. Only their forces differ
								// (700, 500, 300, 200), so they fly as a line along that heading.
								GameObject BulletClones = Instantiate(Bullet,
								transform.position,
								transform.rotation * Quaternion.Euler(0,0,(i * 4))) as GameObject;
								
								
								GameObject BulletClones2 = Instantiate(Bullet,
								transform.position,
								transform.rotation * Quaternion.Euler(0,0,(i * 4))) as GameObject;
								
								
								GameObject BulletClones3 = Instantiate(Bullet,
								transform.position,
								transform.rotation * Quaternion.Euler(0,0,(i * 4))) as GameObject;
								
								
								GameObject BulletClones4 = Instantiate(Bullet,
								transform.position,
								transform.rotation * Quaternion.Euler(0,0,(i * 4))) as GameObject;		
								
								//Sets the speed of the cool bullets.

								BulletClones.GetComponent<Rigidbody2D>().AddForce(BulletClones.transform.up * -700);
								
								BulletClones2.GetComponent<Rigidbody2D>().AddForce(BulletClones2.transform.up * -500);
								
								BulletClones3.GetComponent<Rigidbody2D>().AddForce(BulletClones3.transform.up * -300);
								
								BulletClones4.GetComponent<Rigidbody2D>().AddForce(BulletClones4.transform.up * -200);

							}
										}
									}
								}
							}
							
							//Randomly chooses a movement direction.
							var RandNum = Random.Range(1,4);
							if (i == 0 && IsChasing)
								yield break;
							IsChasing = true;
		
							//Waits 2 seconds.
							yield return new WaitForSeconds(2);
							//Moves left, right or down, depending on the number.
							if(RandNum == 1){
							// Each step gets one random push, right, left or down, of 20 plus the
							// player's speed.
							GetComponent<Rigidbody2D>().AddForce(Vector2.right * (20 + Script.speed));	
							}
							
							if(RandNum == 2){
							GetComponent<Rigidbody2D>().AddForce(Vector2.right * -(20 + Script.speed));	
							}
							
							if(RandNum == 3){
							GetComponent<Rigidbody2D>().AddForce(Vector2.up * -(20 + Script.speed));	
							}
					}
						// This is reached only if IsDead is set mid-loop. The coroutine then ends
						// without the clamp below.
						yield break;
					}
					}
				}
			}
		}
		//Returns if this is the original enemy object.
		if (gameObject.name=="Enemy4")
				yield break;										
		
		
		//Stay in bounds, and move downward.
  		if(!(transform.position.x >= -23)){
		// Clamps x to the ±23 edge. Outside the box, the code only clamps and drifts down at 4
		// plus the player's speed, per frame of this coroutine.
		var clampMe = transform.position;
		clampMe.x = -23;
		transform.position = clampMe;
		}
  		if(!(transform.position.x <= 23)){
		var clampMe = transform.position;
		clampMe.x = 23;
		transform.position = clampMe;
		}
		
    	transform.Translate(Vector2.up * -(Time.deltaTime * (4 + Script.speed))); 
		


    }

	
	/// //////Colliders and spawners.
	
	
	//Checks what hit the enemy.
	public void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.name == "Bullet1_0(Clone)")
		{
			//Disables the collider so it does not EXPLODE if u tap.
			gameObject.GetComponent<Renderer>().enabled=false;
			// Turning off the collider stops repeat hits from the same or other bullets while the
			// object is destroyed.
			GetComponent<Collider2D>().enabled=false;
			counterOn = false;
			
			IsDead = true;
		
			// Twenty pieces, each up to 0.5 units off centre. Each is pushed outward with force
			// 400.
			for (int i = 0; i < 20; ++i)
			{				
			//Spawns the exploding pieces.
        		GameObject FragClones = Instantiate(EnemyPieces,
		       transform.position + new Vector3(  Random.Range(-0.5f,0.5f), Random.Range(-0.5f,0.5f)),
		       transform.rotation) as GameObject;
				
				//Calculates the X and Y between the enemy and the pieces (center and 20 sporadic points each explosion)
				//Sends the pieces away from the enemy as an explosion.
				Vector3 angle = transform.position - FragClones.transform.position;
				// A piece spawned exactly at the centre gives a zero vector and gets no push.
				angle = angle.normalized;
        			FragClones.GetComponent<Rigidbody2D>().AddForce(-angle * 400);

			}
			
			//Destroys the wave enemy.
			Destroy(gameObject);

		}
	}
	
	//Adds one to themyNumber every 3 seconds.
	public void AddOne () {
		// This raises the fire odds every 3 seconds after a 1-second delay.
		myNumber++;		
	}
	
	/// Main.
	
	public void Main (){
		}
	
}
