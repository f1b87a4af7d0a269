/*
 * Fades the _TintColor alpha of BloomMat by 0.02 each frame while isLerping is set; Start sets it,
 * and otherwise a zero alpha is written.
 */
using UnityEngine;

[System.Serializable]
public class MatColorShaft : MonoBehaviour
{
	public Material BloomMat;
	public GameObject MiniShip;
	public Move Script;
	public int LastWorld;
	public bool Start1;
	public bool isLerping;
	
	public void Start ()
	{
		Main();
		isLerping = true;
		LastWorld = Script.World;
		Start1 = true;
	}
	
	public void Update ()
	{
		Color col = new Color();
		
		if(isLerping) {
			col = BloomMat.GetColor("_TintColor");
			col.a = col.a -0.02f;
			BloomMat.SetColor("_TintColor", col);
		} else {
			col.a = 0;
			BloomMat.SetColor("_TintColor", col);
			isLerping = false;
		}
		
	}
	
	 public void Fade ()
	{
		Debug.Log("yea");
		Color col= BloomMat.GetColor("_TintColor");
		// Lerp clamps t to 0..1, so from one second of play time on this sets alpha to 0.
		col.a = Mathf.Lerp(1f, 0, Time.time);
		BloomMat.SetColor("_TintColor", col);
	}
	 public void Main ()
	{
		Script = MiniShip.GetComponent("Move") as Move;
	}
	
}
