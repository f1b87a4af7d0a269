using UnityEngine;

public class BigStars : MonoBehaviour {
	
	public GameObject Player;
	
	// Stuff.
	public void Start () {
		
	}
	
	//Moves, turns and scrolls.
	public void Update () {
		
		//Moves downward.
		transform.Translate(Vector2.up * -(Time.deltaTime * 9));
		
		//Moves to the top if it has gone offscreen.
		if(transform.position.y < -36)
		{
			var pos = transform.position;
			pos.y = 45;
			transform.position = pos;
		}
		
		//Wrapping movement. Turns the background counter directionally when you go right or left, depending which far side you are on.
		if(!(Player.transform.position.x <= 0))if(!(Player.transform.position.x <= -20))if(Input.GetKey("a"))
		{
		// The same tilt rules as BackGround, so both layers turn together.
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
	
	
	/// Main.
	
	// Does... nothing.	
	public void Main (){
	}
}
