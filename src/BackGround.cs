using UnityEngine;

public class BackGround : MonoBehaviour {
	
	public GameObject Player;
	
	// Stuff.
	public void Start () {
		counter = 0;
	}
	
	public float counter;
	public GameObject BG;
	
	//Moves. Turns. Fades.
	public void Update () {
		// The counter is never reset, so once it passes 0.2 (after 0.2 seconds) Fade runs every
		// frame.
		counter = counter + Time.deltaTime;
		// The Move lookup runs every frame, and its result is not used below.
		Move MoveScript = (Move) Player.GetComponent("Move");
		
		//Moves downward.
		transform.Translate(Vector2.up * -(Time.deltaTime * 10),Space.World);
		
		//Moves to the top if it has gone offscreen.
		if(transform.position.y < -36)
		{
			// Passing y = -36 teleports the background to y = 45, an 81-unit loop. BigStars uses
			// the same bounds, so the layers stay in step.
			var pos = transform.position;
			pos.y = 45;
			transform.position = pos;
		}
		
		//Calls the Fade method.
		Fade();
		
		
		//Wrapping movement. Turns the background counter directionally when you go right or left, depending which far side you are on.
		if(!(Player.transform.position.x <= 0))if(!(Player.transform.position.x <= -20))if(Input.GetKey("a"))
		{
		// Each rule turns 20 degrees a second about Y, and only while the key is held. The sign
		// flips with the side the player is on.
		transform.Rotate(0,-Time.deltaTime * 20,0);
		}
		
		if(!(Player.transform.position.x >= 0))if(!(Player.transform.position.x <= -20))if(Input.GetKey("a"))
		{
		transform.Rotate(0,Time.deltaTime * 20,0);
		}
		
		if(!(Player.transform.position.x <= 0))if(!(Player.transform.position.x >= 20))if(Input.GetKey("d"))
		{
		transform.Rotate(0,Time.deltaTime * 20,0);
		}
		
		if(!(Player.transform.position.x >= 0))if(!(Player.transform.position.x >= 20))if(Input.GetKey("d"))
		{
	   transform.Rotate(0,-Time.deltaTime * 20,0);
		}

		
	}
	
	
	
	
	

	
	//If counter is ever greater than 0.2, instantiates a new background and destroys it, giving the illusion of scrolling.
	public void Fade (){
		if(!(counter < 0.2f)){
			
			// The clone is made and destroyed in the same frame.
			GameObject BGClones = Instantiate(BG,
		    transform.position,
		    transform.rotation) as GameObject;
			
			Destroy(BGClones);	
		}
	}
	
	/// Main.
	
	// Does... nothing.
	public void Main (){
	}
}
