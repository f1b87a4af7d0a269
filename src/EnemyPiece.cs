/*
 * Clears exploded enemy pieces by destroying each matching clone three seconds after it appears.
 */
using UnityEngine;

public class EnemyPiece : MonoBehaviour {
	

	// Stuff.
	public void Start () {
	
	}
	
	//Destroys.
	public void Update () {
		// Only clones carry this name, so the template object is kept.
		if(gameObject.name == "EnemyPiece_0(Clone)"){
			Destroy(gameObject,3);
		}
	}
	
	/// Main.
	// Does... nothing.	
	public void Main (){
	}
}
