/*
 * Spins its object about the world z axis at 30 degrees per second of scaled time.
 */
using UnityEngine;

[System.Serializable]
public class StarRotate : MonoBehaviour
{
	public StarRotate ()
	{}

	public void Start ()
	{
	}
	
	public void Update ()
	{
		this.transform.Rotate(Vector3.forward * Time.deltaTime * 30, Space.World);
	}
	
	public void Main ()
	{}
}
