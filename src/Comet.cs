using UnityEngine;

public class Comet : MonoBehaviour {
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Empty. The behaviour does nothing.
	/// </summary>
	public void Main (){
		
	}
}
