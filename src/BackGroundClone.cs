using UnityEngine;

public class BackGroundClone : MonoBehaviour {
	
	// Stuff.
	public void Start () {
	
	}
	
	//Moves down.
	public void Update () {
		// At 15 units a second, clones outpace the parent background's 10.
		transform.Translate(Vector2.up * -Time.deltaTime * 15);
		
	}
	
	/// Main.
	
	// Does... nothing.
	public void Main (){
	}
	
}
