/*
 * Scrolls the object down one unit per second, wrapping from below y = -1 back to y = 2. It tints
 * its sprite by the World value of the Move on WarpPortalObj.
 */
using UnityEngine;

[System.Serializable]
public class Grid2 : MonoBehaviour {
		public GameObject WarpPortalObj;
		public float counter;
		public SpriteRenderer Spritey;
		public Move Script;
	
		public void Start () {
			// Main must run before Update reads Spritey and Script.
			Main();
			counter = 0;
		}
		
		public void Update () {
			// Uses the previous frame's sprite colour with 0.9 less alpha, since the tint is set
			// further down.
			gameObject.GetComponent<GUITexture>().color = Spritey.color - new Color(0, 0, 0, 0.9f);
			counter += Time.deltaTime;
			transform.Translate(Vector2.up * (-Time.deltaTime * 1));
			var  pos = transform.position;
				if(transform.position.y < -1) {
					pos.y = 2;
					transform.position = pos;
				}
				
				if(Script.World == 0)
				Spritey.color = new Color(0.12f, 1, 1);
				
				if(Script.World == 1)
				Spritey.color = new Color(1, 0.68f, 0.12f);
				
				if(Script.World == 2)
				Spritey.color = new Color(.9f, 0, 1);
				
				if(Script.World == 3)
				Spritey.color = new Color(.09f, 1, 0);
			
		}
		 public void Main ()
	{
		Spritey = gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		Script = WarpPortalObj.GetComponent("Move") as Move;
	}
	
}
