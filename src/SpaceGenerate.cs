/*
 * When this renderer comes into view while the bottom boundary's renderer is not visible, spawns a
 * SpaceChunk at the top boundary, rotated like SpacePos.
 */
using UnityEngine;

[System.Serializable]
public class SpaceGenerate : MonoBehaviour
{
	public Transform SpacePos;
	public GameObject SpaceChunk;
	public Transform SpaceBoundryTop ;
	public Transform SpaceBoundryBottom ;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	 public void OnBecameVisible ()
	{
		if( SpaceBoundryBottom.GetComponent<Renderer>().isVisible == false ) {
			Instantiate( SpaceChunk , SpaceBoundryTop.position , SpacePos.rotation );
		}

	}
	
	 public void Main ()
	{
		
	}
	
}
