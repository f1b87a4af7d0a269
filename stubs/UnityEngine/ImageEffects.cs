// A stand-in for the Unity engine's standard image effects: each holds its strength and draws nothing.
namespace UnityStandardAssets.ImageEffects
{
	public class VignetteAndChromaticAberration : UnityEngine.Behaviour
	{
		public float chromaticAberration;
	}

	public class ScreenOverlay : UnityEngine.Behaviour
	{
		public float intensity;
	}

	public class ScreenOverlay2 : UnityEngine.Behaviour
	{
		public float intensity;
	}

	public class BloomAndFlares : UnityEngine.Behaviour
	{
		public float bloomIntensity;
	}
}
