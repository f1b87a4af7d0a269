/*
 * When this renderer comes into view while the top boundary's renderer is not visible, spawns a
 * SpaceChunk at the bottom boundary, rotated like SpacePos.
 */
using UnityEngine;

[System.Serializable]
public class SpaceGenerateBottom : MonoBehaviour
{
	public Transform SpacePos;
	public GameObject SpaceChunk;
	public Transform SpaceBoundryBottom ;
	public Transform SpaceBoundryTop ;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	 public void OnBecameVisible ()
	{
		if( SpaceBoundryTop.GetComponent<Renderer>().isVisible == false ) {
			Instantiate( SpaceChunk , SpaceBoundryBottom.position , SpacePos.rotation );
		}
		
	}
	
	 public void Main ()
	{
		
	}
	
}
