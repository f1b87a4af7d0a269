/*
 * When this renderer comes into view while the right boundary's renderer is not visible, spawns a
 * SpaceChunk at the left boundary, rotated like SpacePos.
 */
using UnityEngine;

[System.Serializable]
public class SpaceGenerateLeft : MonoBehaviour
{
	public Transform SpacePos;
	public GameObject SpaceChunk;
		public Transform SpaceBoundryLeft ;
	public Transform SpaceBoundryRight ;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		
	}
	
	 public void OnBecameVisible ()
	{
		if( SpaceBoundryRight.GetComponent<Renderer>().isVisible == false ) {
			Instantiate( SpaceChunk , SpaceBoundryLeft.position , SpacePos.rotation );
		}
	}
	
	 public void Main ()
	{
		
	}
	
}
