/*
 * Each frame snaps this object to its parent's position and rotation and copies the parent
 * renderer's colour into its own _TintColor.
 */
using UnityEngine;

[System.Serializable]
public class Trail : MonoBehaviour
{
	public Trail ()
	{}

	public void Start ()
	{

	}
	
	public void Update ()
	{
		Color color = this.transform.parent.GetComponent<Renderer>().material.color;
		this.transform.position = this.transform.parent.position;
		this.transform.rotation = this.transform.parent.rotation;
		GetComponent<Renderer>().material.SetColor("_TintColor", color);
	}
	
	public void Main ()
	{}
}
