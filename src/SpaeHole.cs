/*
 * Moves its object down at 3 units per second when its parent is a spawned warp portal, and
 * removes it on touching MiniShip.
 */
using UnityEngine;

[System.Serializable]
public class SpaeHole : MonoBehaviour
{
	public bool meh;
	public SpaeHole ()
	{}

	public void Start ()
	{
		// Start assumes this object has a parent.
		if (this.transform.parent.name == "WarpPortal1_0(Clone)") {
			meh = true;
		}
	}
	
	public void Update ()
	{
		if (meh) {
			transform.Translate(Vector2.up * -(Time.deltaTime * 3), Space.World);
		}
	}
	/// <summary>
	/// With t = deltaTime × 10, about 0.167 at 60 fps, x ends at 0.75 and y at 1.75.
	/// </summary>
	public void ChangeSize ()
	{
		Vector3 scale = this.transform.localScale;
		scale.x = Mathf.Lerp(2, 0.5f, Time.deltaTime * 10);
		this.transform.localScale = scale;
		scale = this.transform.localScale;
		scale.y = Mathf.Lerp(2, 0.5f, Time.deltaTime * 10);
		this.transform.localScale = scale;
		scale = this.transform.localScale;
		scale.x = Mathf.Lerp(0.5f, 2, Time.deltaTime * 10);
		this.transform.localScale = scale;
	}
	public void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.name == "MiniShip")
			Destroy(this.gameObject);
	}
	
	public void Main ()
	{}
}
