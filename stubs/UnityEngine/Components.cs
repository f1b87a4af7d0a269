// A stand-in for the Unity engine: bodies, colliders, renderers, materials, sound and the camera.
// Nothing is drawn or heard; these hold the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		// As one fixed step of 0.02 s of the force; the engine moves the body by its velocity each frame.
		public void AddForce (Vector2 force) { velocity = velocity + force * (0.02f / mass); }
	}

	// A circle of this radius, times the object's scale.
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		internal float WorldRadius => radius * Math.Abs(transform.lossyScale.x);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Material
	{
		readonly Dictionary<string, Color> colors;

		public Material () { colors = new Dictionary<string, Color> { ["_Color"] = new Color(1, 1, 1) }; }
		public Material (Material source) { colors = new Dictionary<string, Color>(source.colors); }

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor (string name) => colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0);
		public void SetColor (string name, Color value) { colors[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material ownMaterial;
		[NonSerialized] internal bool visible;

		// Each renderer has its own material.
		public Material material { get => ownMaterial ??= new Material(); set => ownMaterial = value; }

		// Whether the object lies in Camera.main's view, as of the last frame.
		public bool isVisible => visible;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1);
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	// Orthographic, looking down the z axis.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 4 / 3f;
		public int pixelWidth = 800, pixelHeight = 600;

		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3((offset.x / (orthographicSize * aspect) + 1) * pixelWidth / 2, (offset.y / orthographicSize + 1) * pixelHeight / 2, offset.z);
		}

		internal bool Sees (Vector3 position)
		{
			Vector3 screen = WorldToScreenPoint(position);
			return screen.x >= 0 && screen.x <= pixelWidth && screen.y >= 0 && screen.y <= pixelHeight;
		}
	}
}
