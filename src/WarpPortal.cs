/*
 * Makes a portal sprite that spins, sinks at 3 units per second and pulses its alpha between clear
 * and opaque, and resets the camera's screen effects when an object named MiniShip hits it. Start
 * caches components, then a repeating timer steps alpha by 0.1 every 0.05 s, while OpaqChoose,
 * started each frame, flips the Opaq direction flag at either end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

[System.Serializable]
public class WarpPortal : MonoBehaviour
{
	public SpriteRenderer Spritey;
	public bool Opaq;
	public Color InvisColor = new Color (1, 1, 1, 0);
	public VignetteAndChromaticAberration ChromScript;
	public VignetteAndChromaticAberration ChromNum;
	public ScreenOverlay OverLayNum1;
	public ScreenOverlay2 OverLayNum2;
	public BloomAndFlares BloomNum;
	public GameObject CamObj;
	public bool ChromAdd;
	public Spawn SpawnScript;
	public Text MultiUI;

	public IEnumerator Start()
	{
		// Main must run before the repeating call, since transparencyChange reads Spritey; it also
		// needs CamObj already assigned.
		Main();
		ChromAdd = true;

		if (gameObject.name == "WarpPortal1_0(Clone)")
		{
			yield return new WaitForSeconds(0.2f);
			transform.DetachChildren();
		}

		// A full fade is 10 ticks of 0.1, so about 0.5 s from opaque to clear.
		InvokeRepeating("transparencyChange", 0, 0.05f);
	}

	public void Update()
	{
		StartCoroutine(OpaqChoose());
		transform.Rotate(Vector3.forward * Time.deltaTime * 7775);
		transform.Translate(Vector2.up * -(Time.deltaTime * 3), Space.World); //down
	}

	public void OnCollisionEnter2D(Collision2D col)
	{
		// Zeroes the aberration, both overlays and the bloom, resets the spawn timer, then removes
		// the portal.
		if (col.gameObject.name == "MiniShip")
		{
			SpawnScript.Timer = 0;
			ChromNum = (VignetteAndChromaticAberration)CamObj.GetComponent(typeof(VignetteAndChromaticAberration));
			ChromNum.chromaticAberration = 0;
			OverLayNum1 = (ScreenOverlay)CamObj.GetComponent(typeof(ScreenOverlay));
			OverLayNum1.intensity = 0;
			OverLayNum2 = (ScreenOverlay2)CamObj.GetComponent(typeof(ScreenOverlay2));
			OverLayNum2.intensity = 0;
			BloomNum = (BloomAndFlares)CamObj.GetComponent(typeof(BloomAndFlares));
			BloomNum.bloomIntensity = 0;
			MultiUI.fontSize = 13;

			Destroy (this.gameObject);
		}
	}

	public void transparencyChange()
	{
		if (Spritey.color.a > 0 && Opaq)
		{
			float decrease = Spritey.color.a - 0.1f;

			// Color is a struct, so the alpha is changed on a copy and assigned back.
			Color c = Spritey.color;
			c.a = decrease;
			Spritey.color = c;
		}

		if (Spritey.color.a < 1 && Opaq != true)
		{
			float increase = Spritey.color.a + 0.1f;

			Color c = Spritey.color;
			c.a = increase;
			Spritey.color = c;
		}
	}

	public IEnumerator OpaqChoose()
	{
		if (Spritey.color.a >= 1)
			Opaq = true;
		
		// Opaq turns false only 0.3 s after alpha first reaches 0, holding the sprite clear for
		// that pause.
		if (!(Spritey.color.a <= 0))
			yield break;
		
		yield return new WaitForSeconds(0.3f);
		Opaq = false;
	}

	public void Main()
	{
		Spritey = (SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer));
		SpawnScript = (Spawn)CamObj.GetComponent(typeof(Spawn));
	}
}
