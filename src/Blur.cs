using UnityEngine;

public class Blur : MonoBehaviour {
	
	// Stuff.
	public void Start () {
		Main();
		
	}
	
	
	//Checks the same color as the player, matches the position and rotation, and then uses SetColor to keep it that way.
	public void Update () {
		// Throws if there is no parent or the parent has no Renderer.
		Color playerCol = transform.parent.GetComponent<Renderer>().material.color;

		if(gameObject.name != ("Enemy1Blur") && gameObject.name !=("LilEnemy1Blur")){
		
		// These two blurs keep their own offset. All others snap onto the parent.
		transform.position = transform.parent.position; }
		
		transform.rotation = transform.parent.rotation;
		
		GetComponent<Renderer>().material.SetColor("_Color",playerCol);	
		
		// Script is set by Main, which Start runs first.
		var localWorld = Script.World;
		
		//Changes the scales of each blur depending which world it is in.
		
		if(localWorld == 1)
		{
			transform.localScale =new Vector2(0.85f,0.85f);
		}
		else if (localWorld == 3)
		{
			transform.localScale =new Vector2(0.65f,0.65f);
		}
		else
		{
		// Worlds 0, 2 and any other value fall through to 0.55.
		transform.localScale =new Vector2(0.55f,0.55f);
		}
	}
	
	/// Main.
	
	public GameObject MiniShip;
	public Move Script;
	
	// Grabs the Move script.
	public void Main (){
		Script = (Move) MiniShip.GetComponent("Move");
	}
}
