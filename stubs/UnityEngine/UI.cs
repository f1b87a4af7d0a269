// A stand-in for the Unity engine's UI text: it holds what the screen would show.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
	}
}
