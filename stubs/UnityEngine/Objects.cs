// A stand-in for the Unity engine: objects, components, scripts and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>
		/// Only a GameObject can be copied here, and a component passed in fails the cast; Unity's
		/// Instantiate also accepts a component and returns the copy's matching component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position, rotation);

		public static void Destroy (Object obj) => Destroy(obj, 0);

		// Takes effect at the end of the frame once t scaled seconds have passed; the earliest call wins.
		public static void Destroy (Object obj, float t)
		{
			// Anything but a GameObject, a component included, is ignored here; Unity's Destroy
			// removes a component from its object.
			if (obj is GameObject g)
				g.destroyAt = Math.Min(g.destroyAt, Time.time + t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal float destroyAt = float.PositiveInfinity;
		internal bool dead;

		// A new object joins the scene; the host takes templates out with Engine.Prefab.
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() => (T)Add(new T());

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent (Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent (string type) => components.Find(c => c.GetType().Name == type);

		public void SendMessage (string methodName, object value = null)
		{
			if (!components.OfType<MonoBehaviour>().Select(b => Engine.Call(b, methodName, value)).ToList().Contains(true))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A tag that no object carries, or that is not defined, gives an empty array here; Unity
		/// throws for a tag missing from its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent (Type type) => gameObject.GetComponent(type);
		public Component GetComponent (string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		// Runs to the first yield at once; the rest runs as the engine's frames go by.
		public void StartCoroutine (IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, steps = routine });

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		// A new parent keeps the world pose.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
			}
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent == null ? value : Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) =>
			position = position + (relativeTo == Space.World ? translation : rotation * translation);

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulers);
			else
				rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		static Vector3 Divide (Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
	}
}
