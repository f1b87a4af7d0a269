/*
 * Shows the stored "highscore" PlayerPrefs integer once at Start, 0 if none is saved.
 */
using UnityEngine;

[System.Serializable]
public class HighscoreText : MonoBehaviour
{
	public UnityEngine.UI.Text Textthing;
	
	public void Start ()
	{
		Textthing.text = "Current high score: " + PlayerPrefs.GetInt("highscore");
	}
	
	public void Update ()
	{
		
	}
	
	 public void Main ()
	{
		
	}
	
}
