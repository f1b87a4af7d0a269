using UnityEngine;

public class Bullet : MonoBehaviour {
	
	public System.Type Miniship;
	public GameObject  WarpPortalObj ;
	public Move Script;
	public Move ScoreNum;
	public Move MultiNum;
	public UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration ChromScript;
	public UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration ChromNum;	
	public UnityStandardAssets.ImageEffects.ScreenOverlay OverLayNum1;
	public UnityStandardAssets.ImageEffects.ScreenOverlay2 OverLayNum2;
	public UnityStandardAssets.ImageEffects.BloomAndFlares BloomNum;
	public UnityEngine.UI.Text MultiUI;

	public Bullet (){
        // This stores a type, not an object, and nothing below reads it.
        Miniship = typeof(GameObject);
    }
	
	public void Start () {
		Main();
	
	}
	
	public void Update () {
		
		
		//When the cannon is firing, it sets alpha to a quarter.
		if(Script.timerBeats <= 0.8571f && Script.timerBeats >= 0.4285f){
			var Alpha = 0.25f;
			var Col = GetComponent<Renderer>().material.color;
			Col.a = Alpha;
			GetComponent<Renderer>().material.color = Col;
		}
		//Otherwise, gets the world from Move and sets the bullet to an alternative color.
		else
		{
			// Any world outside 0 to 3 keeps the last colour set.
			if(Script.World == 0){
			GetComponent<Renderer>().material.color = new Color(0.12f,1,1,1);
			}
			
			if(Script.World == 1){
				GetComponent<Renderer>().material.color = new Color(1,0.68f,0.12f,1);
			}
			
			if(Script.World == 2){
				GetComponent<Renderer>().material.color = new Color(0.9f,0,1,1);
			}
			
			if(Script.World == 3){
				GetComponent<Renderer>().material.color = new Color(0.09f,1,0,1);
				
			}
			
		}
		
		
		//Rotates clockwise.
		transform.Rotate(Vector2.up * 5);	
}
	
	
	public System.Collections.IEnumerator OnCollisionEnter2D(Collision2D col)
	{
		//Checks to see if the bullet has hit an enemy.
		if(col.gameObject.name == "LilEnemy1_0(Clone)"|| (col.gameObject.name == ("Enemy1(Clone)"))||(col.gameObject.name == ("Enemy4(Clone)")))
		{
			//Adds to the multiplyer.
			MultiNum.Multiplyer = MultiNum.Multiplyer + 0.1f;
			
			//Also gets the current world, and adds to the color corrections relative to its world.
			if(Script.World == 0)
			{
				// This fetches the effect from the camera on every hit. If the effect is missing,
				// the next line throws.
				ChromNum = (UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration) Camera.main.GetComponent(typeof(UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration));
				ChromNum.chromaticAberration = ChromNum.chromaticAberration + 2;
			}
			if(Script.World == 1)
			{
				OverLayNum1 = (UnityStandardAssets.ImageEffects.ScreenOverlay) Camera.main.GetComponent(typeof(UnityStandardAssets.ImageEffects.ScreenOverlay));
				OverLayNum1.intensity = OverLayNum1.intensity + .1f;
			}
			if(Script.World == 2)
			{
				OverLayNum2 = (UnityStandardAssets.ImageEffects.ScreenOverlay2) Camera.main.GetComponent(typeof(UnityStandardAssets.ImageEffects.ScreenOverlay2));
				OverLayNum2.intensity = OverLayNum2.intensity + .1f;
			}
			if(Script.World == 3)
			{
				BloomNum = (UnityStandardAssets.ImageEffects.BloomAndFlares) Camera.main.GetComponent(typeof(UnityStandardAssets.ImageEffects.BloomAndFlares));
				// These effects only ever grow, by +2, +0.1, +0.1 or +0.25 per hit.
				BloomNum.bloomIntensity = BloomNum.bloomIntensity + 0.25f;
			}
			//Then multiplies and adds the score, and adjusts the size of the multiplyer UI.
			ScoreNum.Score = ScoreNum.Score + 100 * MultiNum.Multiplyer;
			MultiUI.fontSize = MultiUI.fontSize + 1;
			MultiUI.transform.rotation = Quaternion.Euler(0,0,Random.Range(-10,10));
			yield return new WaitForSeconds(0.1f);

			//Destroys itself.
			Destroy(gameObject);	
		}
	}

	/// Main.
	
	public void Main (){
		// The same Move component fills all three fields.
		Script = (Move) WarpPortalObj.GetComponent("Move");
		ScoreNum = (Move) WarpPortalObj.GetComponent("Move");
		MultiNum = (Move) WarpPortalObj.GetComponent("Move");
	}
}
