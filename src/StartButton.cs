/*
 * Menu input: Return or Space, like OnClick, loads the ShootEmUp scene, and Q, like OnClick2,
 * quits; GetKey acts on every held frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StartButton : MonoBehaviour
{
	public StartButton ()
	{}
	
	public void Start ()
	{}
	
	public void Update ()
	{
		if(Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.Space))
				Application.LoadLevel("ShootEmUp");
		if(Input.GetKey(KeyCode.Q)) //quit game
			Application.Quit();
	}
	public void OnClick ()
	{
		Application.LoadLevel("ShootEmUp");
	}
	public void OnClick2 ()
	{
		Application.Quit();
	}
	
	public void Main ()
	{}
}
