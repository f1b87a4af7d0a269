/*
 * Destroys SpaceChunk when this object's renderer is no longer seen by any camera.
 */
using UnityEngine;

[System.Serializable]
public class SpaceDestroy : MonoBehaviour
{
	public GameObject SpaceChunk;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	 public void OnBecameInvisible ()
	{
		Destroy(SpaceChunk);
	}
	
	 public void Main ()
	{
		
	}
	
}
