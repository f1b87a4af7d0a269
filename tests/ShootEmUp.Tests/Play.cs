using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes that play/ builds, frame by frame, with a seeded Random and a fresh high score
// file; a test fails if a script logged an exception.
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
	readonly StringWriter log = new StringWriter();

	protected Play ()
	{
		PlayerPrefs.FilePath = prefs;
		UnityEngine.Random.InitState(1);
		Console.SetError(log);
		Scenes.Boot();
	}

	public void Dispose ()
	{
		File.Delete(prefs);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	protected static void Hold (int frames, params string[] keys)
	{
		Engine.Release();
		for (int i = 0; i < frames; i++)
			Engine.Frame(keys);
	}

	// Return on the title, then the game scene's first frame.
	protected static void StartGame ()
	{
		Hold(1, "return");
		Hold(1);
	}

	protected static GameObject Find (string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
	protected static int Count (string name) => Engine.Objects.Count(g => g.name == name);
	protected static bool Live (GameObject g) => Engine.Objects.Contains(g);
	protected static GameObject Ship => Find("MiniShip");
	protected static Move Move => Ship.GetComponent<Move>();
	protected static Spawn Spawn => Find("MainCamera").GetComponent<Spawn>();
	protected static T Camera<T> () where T : Component => Find("MainCamera").GetComponent<T>();
	protected static GameObject Put (GameObject prefab, float x, float y) => (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
	protected static void Near (float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);
}
