// The example host: loads scene 0, then reads one command a line until the input ends, runs a frame and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Scene index last printed; -1 matches no level, so the first Print reports scene 0.
	/// </summary>
	static int shown = -1;

	public static void Main () {
		// Scene 0 is built and one frame run before the first print, so each behaviour has had
		// Start and OnGUI and the screen holds the menu.
		Scenes.Start();
		Engine.Frame();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			// A failing command prints its message and the loop goes on; the screen is printed
			// after every line, failed or not.
			try {
				Run(line.Trim());
			}
			catch (Exception e) {
				Console.WriteLine("  cannot: " + e.Message);
			}
			Print();
		}
	}

	static void Run (string line) {
		string[] words = line.Split(' ');
		// The text after the command word, trimmed, with a written backslash-n turned into a line
		// break so labels spanning lines can be named.
		string rest = line.Substring(words[0].Length).Trim().Replace("\\n", "\n");
		int frames = 1;
		switch (words[0]) {
			case "frames":
				frames = int.Parse(rest);
				break;
			case "click":
				Engine.click = rest;
				break;
			case "hover":
				Engine.hover = rest;
				break;
			case "slide":
				// The label is everything before the last space and the value the last word:
				// "slide Music Volume 0.5" gives label "Music Volume" and 0.5, read with a dot
				// whatever the culture; a one-word rest throws and is printed as "cannot".
				Engine.slide = rest.Substring(0, rest.LastIndexOf(' '));
				Engine.slideValue = float.Parse(words.Last(), CultureInfo.InvariantCulture);
				break;
			case "key":
				Engine.keys.Add(rest);
				break;
			case "touch":
				// The named object's behaviours get OnTriggerEnter with the collider of the first
				// object tagged Player; in the menu scene there is none, so this throws and Main
				// prints the error.
				Engine.Send(Find(rest), "OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
				break;
			case "send":
				Engine.Send(Find(words[1]), words[2], null);
				break;
			case "set":
				Set(words);
				break;
			case "objects":
				foreach (GameObject obj in Engine.roots)
					Console.WriteLine("  " + obj.name + " " + obj.transform.position + State(obj));
				break;
			default:
				Console.WriteLine("  commands: frames N, click TEXT, hover TEXT, slide LABEL VALUE, key NAME, touch NAME, send NAME MESSAGE, set NAME COMPONENT FIELD VALUE, set TYPE FIELD VALUE, objects");
				break;
		}
		// Every command, listings included, then runs one frame, or N after "frames N"; zero or a
		// negative N runs none.
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	// What the inspector does: an object's component field, or a static field.
	static void Set (string[] words) {
		// The type is third from last, so "set Player Rigidbody isKinematic true" (five words)
		// sets a field of that object's component, while "set Time timeScale 0.5" (four words)
		// leaves the target null for a static field; the game's assembly is searched before
		// UnityEngine, and the value is converted with invariant culture.
		string name = words[words.Length - 3];
		Type type = typeof(GUImenu).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? throw new Exception("no type " + name);
		object target = null;
		if (words.Length == 5)
			target = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(Find(words[1]), null) ?? throw new Exception("no " + type.Name + " on " + words[1]);
		FieldInfo field = type.GetField(words[words.Length - 2]) ?? throw new Exception("no field " + words[words.Length - 2]);
		field.SetValue(target, Convert.ChangeType(words.Last(), field.FieldType, CultureInfo.InvariantCulture));
	}

	// A light's intensity, particles emitting, an animation playing, a body falling.
	static string State (GameObject obj) {
		Animator animator = obj.GetComponent<Animator>();
		ParticleEmitter emitter = obj.GetComponentInChildren<ParticleEmitter>();
		return (obj.light == null ? "" : " light " + obj.light.intensity.ToString("0.##", CultureInfo.InvariantCulture))
			+ (emitter != null && emitter.emit ? " emitting" : "")
			+ (animator != null && animator.enabled ? " animating" : "")
			+ (obj.rigidbody != null && !obj.rigidbody.isKinematic ? " falling" : "");
	}

	static GameObject Find (string name) {
		return GameObject.Find(name) ?? throw new Exception("no object " + name);
	}

	static void Print () {
		foreach (Drawn drawn in Engine.screen)
			Console.WriteLine("  " + drawn);
		foreach (GUIText text in Components<GUIText>().Where(text => text.text != ""))
			Console.WriteLine("  text \"" + text.text + "\"");
		foreach (AudioSource source in Components<AudioSource>().Where(source => source.isPlaying))
			Console.WriteLine("  playing " + source.clip.name + " at " + source.volume.ToString("0.##", CultureInfo.InvariantCulture));
		foreach (string sound in Engine.sounds)
			Console.WriteLine("  sound " + sound);
		// Sounds are listed once, then forgotten until something plays again.
		Engine.sounds.Clear();
		if (Engine.level != shown)
			Console.WriteLine("  scene " + (shown = Engine.level));
		if (Engine.opened != null)
			Console.WriteLine("  opened " + Engine.opened);
		// Cleared so a URL is reported only on the print after it was opened.
		Engine.opened = null;
	}

	static IEnumerable<T> Components<T> () where T : Component {
		// Covers the whole scene, children included, but only the first component of the type on
		// each object.
		return Engine.scene.Select(obj => obj.GetComponent<T>()).Where(component => component != null);
	}
}
