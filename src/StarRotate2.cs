/*
 * Spins its object about the world z axis at 10 degrees per second of scaled time.
 */
using UnityEngine;

[System.Serializable]
public class StarRotate2 : MonoBehaviour
{
	public StarRotate2 ()
	{}

	public void Start ()
	{
	}
	
	public void Update ()
	{
		this.transform.Rotate(Vector3.forward * Time.deltaTime * 10, Space.World);
	}
	
	public void Main ()
	{}
}
