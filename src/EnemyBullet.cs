using UnityEngine;

public class EnemyBullet : MonoBehaviour {
	
	//Gets the warp portal gameObject to see what world it is in.
	public GameObject WarpPortalObj;
	public Move Script;
	
	//Stuff.
	public void Start () {
		Main();
	
	}
	
	//Updates and destroys.
	public void Update () {
		
		//Changes the color relative to the world.
		if(Script.World == 0){
		// Colour is set every frame from the world. Worlds outside 0 to 3 keep the prefab colour.
		GetComponent<Renderer>().material.color = new Color(0,1,0.42f);
		}
		
		if(Script.World == 1){
			GetComponent<Renderer>().material.color = new Color(1,0.38f,0);
		}
		
		if(Script.World == 2){
			GetComponent<Renderer>().material.color = new Color(1,0,0.22f);
		}
		
		if(Script.World == 3){
			GetComponent<Renderer>().material.color = new Color(0,.75f,0.03f);
		}
		
		
		//Destroys itself after 10 seconds.
		if(gameObject.name==("BulletEnemy(Clone)"))
		{
		// Called every frame, this schedules repeated destroys. The first, 10 seconds after the
		// first frame, wins.
		Destroy (gameObject,10);
		}
				

		
	}
	
	/// Main	
	
	public void Main (){
		// Start runs this first; Update reads Script every frame.
		Script = (Move) WarpPortalObj.GetComponent("Move");
	}
}
