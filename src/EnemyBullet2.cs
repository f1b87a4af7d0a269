using UnityEngine;

public class EnemyBullet2 : MonoBehaviour {
	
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
		// This palette differs from EnemyBullet's, so the two enemy shots stay distinct in each
		// world.
		GetComponent<Renderer>().material.color = new Color(0.55f,0,1);
		}
		
		if(Script.World == 1){
			GetComponent<Renderer>().material.color = new Color(1,0,0.35f);
		}
		
		if(Script.World == 2){
			GetComponent<Renderer>().material.color = new Color(0.3f,0,1);
		}
		
		if(Script.World == 3){
			GetComponent<Renderer>().material.color = new Color(0,.58f,0.36f);
		}
		
		
		//Destroys itself if it has been around for more than 10 seconds.
		if(gameObject.name==("BulletEnemy2(Clone)"))
		{
		// Only named clones expire. The template itself is kept.
		Destroy (gameObject,10);
		}
				

		
	}
	
	/// Main	
	
	public void Main (){
		// Start runs this first; Update reads Script every frame.
		Script = (Move) WarpPortalObj.GetComponent("Move");
	}
}
