/*
 * Spawns a Projectile at the Ship's position and rotation on a left-click and pushes it 300 units
 * along its up axis.
 */
using UnityEngine;

[System.Serializable]
public class CreateMissiles : MonoBehaviour
{
	public GameObject Projectile;
	public Transform Ship;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
	}
	
	 public void MakeMissiles (int DestroyMissiles)
	{
		Debug.Log(DestroyMissiles);
		GameObject proj = null;
		// GetMouseButtonDown is true only in the frame the button goes down.
		if(Input.GetMouseButtonDown(0)) {
			proj = Instantiate( Projectile , Ship.position , Ship.rotation ) as GameObject;
			proj.GetComponent<Rigidbody2D>().AddForce(proj.transform.up * 300);
		}
		
		if(DestroyMissiles == 1) {
			Destroy(proj);
			DestroyMissiles = 0;
		}
	}
	
	 public void Main ()
	{
		
	}
	
}
