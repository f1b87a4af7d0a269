using UnityEngine;

public class Asteroid : MonoBehaviour {

	
	public Transform player;
	
	public Transform target;
	
	// On start, some things are set.
	public void Start () {
		Main();
		
		//Picks a random Z spin value.
		ZSpinning = Random.Range(0,4);
		
		//Defines the spinning of the asteroids. 1: no spin, 2: low spin, 3: high spin.
		
		//Creates a few rotations.
		Quaternion Rot1 = Quaternion.Euler(0,0,0);
		// Only four tilts exist, all about Z. Start picks one by index, so growing this array
		// widens the pick with no other change.
		Quaternion Rot2 = Quaternion.Euler(0,0,-5);
		Quaternion Rot3 = Quaternion.Euler(0,0,5);
		Quaternion Rot4 = Quaternion.Euler(0,0,7);
		
		Quaternion[] Rotations = new Quaternion[]{Rot1,Rot2,Rot3,Rot4};
		
		//Creates a random excitment of movement for asteroids.
		spinning = Random.Range(1,4);
		//Creates a random scale.
		var RandScale = Random.Range(0.8f,1.5f);
		// One random factor for both axes keeps the asteroid's proportions. Range is 0.8 to 1.5.
		transform.localScale = new Vector2(RandScale,RandScale);
		
		//Randomly choses an index of the new rotations.
		transform.rotation = Rotations[Random.Range(0,Rotations.Length)];

			
	}
	
	/// <summary>
	/// Random.Range with ints excludes the top, so this holds 1, 2 or 3. Update drifts and spins
	/// only on 2 and 3.
	/// </summary>
	public int spinning;
	public void Update () {
		
		//Moves downward.
		transform.Translate(Vector2.up * -(Time.deltaTime * 7));
		
		
		//If you are spinning:
		
		//Spins slowly.
		if(spinning == 2)
		{
			transform.Translate(Vector2.right * -Time.deltaTime * 2);
			// Rotating about Y turns a flat sprite edge-on, so it looks like a tumble. Speed is 30
			// degrees a second here and 60 below.
			transform.Rotate(0,Time.deltaTime * 30,0);			
		}
		//Spins faster.
		if(spinning == 3)
		{
			transform.Translate(Vector2.right * -Time.deltaTime * 8);
			transform.Rotate(0,Time.deltaTime * 60,0);	
		}
		
		//Destroys the asteroid if it has gone too far. Will not interact with warp portal asteroids.
		if(transform.position.y < -20 && gameObject.name == ("AsteroidEmpty(Clone)"))
		{
			// Only clones with this exact name are removed. A renamed prefab or a hand-placed
			// asteroid is never destroyed here.
			Destroy(gameObject);	
		}

	
	}
	
	
	
	/// Main.
	
	public GameObject PlayerObj;
	public int ZSpinning;
	public Move Script;
	
	//Grabs the Move script from the player gameobject.
	public void  Main (){
		// Nothing shown in this file reads Script.
		Script = (Move) PlayerObj.GetComponent("Move");
	}
	
	public void Boost (){
		
	}
}
