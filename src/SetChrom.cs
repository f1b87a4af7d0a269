/*
 * Empty component: its constructor, Start, Update and Main have no body.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetChrom : MonoBehaviour
{
	public SetChrom ()
	{}
	
	public void Start ()
	{}
	
	public void Update ()
	{
	}
	
	public void Main ()
	{}
}
