// A stand-in for the Unity engine: the player loop that the host drives, frame by frame, and the
// static services the scripts call (time, input, scenes, saved ints, the log).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float due; }
		internal class Invoke { public MonoBehaviour owner; public string method; public float due, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static int pendingScene = -1;

		// The live objects of the scene, in the order they joined it.
		public static IReadOnlyList<GameObject> Objects => objects;
		public static string SceneName { get; private set; }

		// Registers the scenes by index, clears the engine's state and loads scene 0.
		public static void Boot (params (string name, Action build)[] sceneList)
		{
			scenes.Clear();
			scenes.AddRange(sceneList);
			Time.time = 0;
			Time.timeScale = 1;
			Input.Hold();
			Application.hasQuit = false;
			LoadScene(0);
		}

		// Takes a template out of the scene: no messages, no physics, not found, not drawn.
		public static GameObject Prefab (GameObject template)
		{
			objects.Remove(template);
			foreach (Transform child in template.transform.children)
				Prefab(child.gameObject);
			return template;
		}

		// Lets go of every key, so that the next frame's keys are pressed anew.
		public static void Release () => Input.Hold();

		// One frame of 1/60 s with these keys held.
		public static void Frame (params string[] keys)
		{
			Input.Hold(keys);
			// Each frame is a fixed 1/60 s scaled by timeScale, so at timeScale 0.5 a frame adds
			// 1/120 s to Time.time; Unity measures the real length of each frame instead.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			GameObject[] scene = objects.ToArray();
			// Start runs here for every script not yet started, enabled or not; Unity calls Start
			// on a disabled script only once it is first enabled.
			foreach (MonoBehaviour script in Scripts(scene).Where(s => !s.started).ToList()) {
				script.started = true;
				Call(script, "Start");
			}
			Physics(scene);
			foreach (MonoBehaviour script in Scripts(scene).Where(s => s.enabled).ToList())
				Call(script, "Update");
			Routine[] waiting = routines.ToArray();
			routines.Clear();
			foreach (Routine routine in waiting.Where(r => !r.owner.gameObject.dead))
				if (Time.time >= routine.due)
					Step(routine);
				else
					routines.Add(routine);
			invokes.RemoveAll(i => i.owner.gameObject.dead);
			foreach (Invoke invoke in invokes.ToArray())
				if (Time.time >= invoke.due) {
					invoke.due += invoke.rate;
					Call(invoke.owner, invoke.method);
				}
			Visibility();
			foreach (GameObject g in objects.Where(g => g.destroyAt <= Time.time).ToList())
				Kill(g);
			if (pendingScene >= 0)
				LoadScene(pendingScene);
		}

		internal static void LoadLevel (int index) { pendingScene = index; }
		/// <summary>
		/// A name that is not registered gives index −1, which leaves no scene pending and logs
		/// nothing; Unity logs an error for a scene it cannot load.
		/// </summary>
		internal static void LoadLevel (string name) { pendingScene = scenes.FindIndex(s => s.name == name); }

		static void LoadScene (int index)
		{
			foreach (GameObject g in objects)
				g.dead = true;
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			contacts.Clear();
			pendingScene = -1;
			SceneName = scenes[index].name;
			scenes[index].build();
		}

		static IEnumerable<MonoBehaviour> Scripts (IEnumerable<GameObject> scene) =>
			scene.Where(g => !g.dead).SelectMany(g => g.components.OfType<MonoBehaviour>());

		static void Kill (GameObject g)
		{
			g.dead = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
				Kill(child.gameObject);
		}

		// Calls a script's method by name, if it has one; an IEnumerator it returns runs as a coroutine.
		// An exception is logged, as Unity logs it, and the frame goes on.
		internal static bool Call (MonoBehaviour script, string method, object argument = null)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
				return false;
			try {
				ParameterInfo[] parameters = info.GetParameters();
				object[] arguments = parameters.Length == 0 ? null : new[] { argument is IConvertible ? Convert.ChangeType(argument, parameters[0].ParameterType) : argument };
				if (info.Invoke(script, arguments) is IEnumerator routine)
					script.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		internal static void Step (Routine routine)
		{
			try {
				if (!routine.steps.MoveNext())
					return;
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return;
			}
			routine.due = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}

		// Moves the bodies, then sends OnCollisionEnter2D to both sides of each contact that begins.
		static void Physics (GameObject[] scene)
		{
			foreach (Rigidbody2D body in scene.SelectMany(g => g.components.OfType<Rigidbody2D>()))
				body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;
			var colliders = scene.Where(g => !g.dead).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled)
				.Select(c => (collider: c, at: (Vector2)c.transform.position, radius: c.WorldRadius, body: c.GetComponent<Rigidbody2D>() != null)).ToArray();
			var touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					var (a, b) = (colliders[i], colliders[j]);
					if (a.collider.gameObject != b.collider.gameObject && (a.body || b.body) && Vector2.Distance(a.at, b.at) < a.radius + b.radius)
						touching.Add((a.collider, b.collider));
				}
			var begun = touching.Where(pair => !contacts.Contains(pair) && !contacts.Contains((pair.Item2, pair.Item1))).ToList();
			contacts = touching;
			foreach ((Collider2D a, Collider2D b) in begun) {
				Collide(a.gameObject, b.gameObject);
				Collide(b.gameObject, a.gameObject);
			}
		}

		static void Collide (GameObject self, GameObject other)
		{
			foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>().ToList())
				Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
		}

		// Renderer.isVisible follows Camera.main's view; a change sends OnBecameVisible or OnBecameInvisible.
		static void Visibility ()
		{
			// Only Camera.main counts here; in Unity, isVisible and OnBecameVisible count any
			// camera that renders the object, the editor's scene view included.
			Camera camera = Camera.main;
			var changed = new List<Renderer>();
			foreach (Renderer renderer in objects.SelectMany(g => g.components.OfType<Renderer>()))
				if (renderer.visible != (camera != null && camera.Sees(renderer.transform.position))) {
					renderer.visible = !renderer.visible;
					changed.Add(renderer);
				}
			foreach (Renderer renderer in changed)
				foreach (MonoBehaviour script in renderer.gameObject.components.OfType<MonoBehaviour>().ToList())
					Call(script, renderer.visible ? "OnBecameVisible" : "OnBecameInvisible");
		}

		// A deep copy named original + "(Clone)"; references to the original's own objects point at the copy's.
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsNotSerialized)
							field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			foreach (Renderer renderer in map.Values.OfType<Renderer>().Where(r => r.ownMaterial != null))
				renderer.ownMaterial = new Material(renderer.ownMaterial);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Object[] array) {
				var copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Return, Space, Q, Escape }

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		/// <summary>
		/// Nothing here moves this with a pointer; it keeps whatever is assigned, while Unity
		/// reports the cursor position each frame.
		/// </summary>
		public static Vector3 mousePosition;

		// The keys held this frame, by Unity's names; "mouse 0" is the left button.
		internal static void Hold (params string[] keys)
		{
			before = held;
			held = new HashSet<string>(keys);
		}

		public static bool GetKey (string name) => held.Contains(name);
		public static bool GetKey (KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown (string name) => held.Contains(name) && !before.Contains(name);
		public static bool GetKeyDown (KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
		public static bool GetMouseButtonDown (int button) => GetKeyDown("mouse " + button);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		// Set by Quit; the host reads it and ends.
		public static bool hasQuit { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel (int index) => Engine.LoadLevel(index);
		public static void LoadLevel (string name) => Engine.LoadLevel(name);
		/// <summary>
		/// Unity's Quit closes the player; here it only sets the flag, and the current frame still
		/// runs to its end.
		/// </summary>
		public static void Quit () { hasQuit = true; }
	}

	// Ints kept as key=value lines in a plain text file, read on first use and written on each SetInt.
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, int> ints;

		public static string FilePath { get => path; set { path = value; ints = null; } }

		static Dictionary<string, int> Ints => ints ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey (string key) => Ints.ContainsKey(key);
		public static int GetInt (string key) => Ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt (string key, int value)
		{
			Ints[key] = value;
			// Each SetInt rewrites the whole file at once; Unity keeps changes in memory and
			// writes them on Save or when the application quits.
			File.WriteAllLines(path, Ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
