// The host: starts the game on the title scene, reads one command a line from standard input and
// prints one line of what the screen shows after each. An optional first argument seeds Random.
//   KEY... N                    hold the keys (a d w s space shift q return escape click) for N frames
//   N                           wait N frames (1/60 s each)
//   send OBJECT METHOD [NUMBER] SendMessage to the live object of that name
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

if (args.Length > 0)
	UnityEngine.Random.InitState(int.Parse(args[0]));
Scenes.Boot();
Console.WriteLine(Status());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length >= 3 && words[0] == "send") {
		GameObject target = Engine.Objects.FirstOrDefault(g => g.name == words[1]);
		if (target == null) {
			Console.Error.WriteLine("No live object named " + words[1]);
			continue;
		}
		target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
	} else if (words.Length > 0 && int.TryParse(words[^1], out int frames)) {
		string[] keys = words[..^1].Select(k => k == "shift" ? "left shift" : k == "click" ? "mouse 0" : k).ToArray();
		Engine.Release();
		for (int i = 0; i < frames && !Application.hasQuit; i++)
			Engine.Frame(keys);
	} else {
		Console.Error.WriteLine("Commands: KEY... N | N | send OBJECT METHOD [NUMBER]");
		continue;
	}
	Console.WriteLine(Status());
}

// Scene, game time, time scale, ship, enabled texts, playing sound, camera effects that are on,
// and live clones by name.
static string Status ()
{
	var parts = new List<string> { Engine.SceneName, $"time={Time.time:F2}", $"scale={Time.timeScale:F2}" };
	GameObject ship = Engine.Objects.FirstOrDefault(g => g.name == "MiniShip");
	if (ship != null)
		parts.Add($"ship=({ship.transform.position.x:F1},{ship.transform.position.y:F1})");
	foreach (GameObject g in Engine.Objects) {
		Text text = g.GetComponent<Text>();
		if (text != null && text.enabled)
			parts.Add($"{g.name}=\"{text.text}\"");
		if (g.GetComponent<AudioSource>()?.isPlaying == true && g != ship)
			parts.Add("playing=" + g.name);
	}
	GameObject camera = Engine.Objects.FirstOrDefault(g => g.name == "MainCamera");
	if (camera != null) {
		VignetteAndChromaticAberration chromatic = camera.GetComponent<VignetteAndChromaticAberration>();
		ScreenOverlay overlay = camera.GetComponent<ScreenOverlay>();
		ScreenOverlay2 overlay2 = camera.GetComponent<ScreenOverlay2>();
		BloomAndFlares bloom = camera.GetComponent<BloomAndFlares>();
		foreach ((Behaviour effect, string name, float strength) in new (Behaviour, string, float)[] { (chromatic, "chromatic", chromatic.chromaticAberration),
			(overlay, "overlay", overlay.intensity), (overlay2, "overlay2", overlay2.intensity), (bloom, "bloom", bloom.bloomIntensity) })
			if (effect.enabled)
				parts.Add($"{name}={strength:F1}");
	}
	parts.AddRange(Engine.Objects.Where(g => g.name.EndsWith("(Clone)")).GroupBy(g => g.name).Select(c => $"{c.Key}x{c.Count()}"));
	return string.Join(" ", parts);
}
