// A stand-in for the Unity engine (not Unity): time, input, audio, scenes and saved settings, and Engine,
// its own class (not a Unity one), through which the host builds scenes, runs frames and gives input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>
		/// True only in a frame the host named the key, matched by name rather than read from a
		/// keyboard as in Unity; the set is emptied at the end of each frame.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains(key.ToString()); }
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 540;
	}

	public static class Application {
		public static void LoadLevel (int index) { Engine.loading = index; }
		public static void OpenURL (string url) { Engine.opened = url; }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> saved = new Dictionary<string, object>();

		/// <summary>
		/// Kept in memory only, so values last just while the process runs, unlike Unity, which
		/// stores them between runs.
		/// </summary>
		public static float GetFloat (string key) { return saved.GetValueOrDefault(key) as float? ?? 0; }
		public static int GetInt (string key) { return saved.GetValueOrDefault(key) as int? ?? 0; }
		public static void SetFloat (string key, float value) { saved[key] = value; }
		public static void SetInt (string key, int value) { saved[key] = value; }
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays until its clip's length has passed; what it plays is remembered for the host.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		double from = double.MinValue;

		public bool isPlaying { get { return clip != null && Engine.time - from < clip.length; } }

		public void Play () {
			from = Engine.time;
			Engine.sounds.Add(clip.name);
		}

		/// <summary>
		/// Ignores volumeScale, unlike Unity, which scales the one-shot's volume; only the clip's
		/// name is noted.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) {
			Engine.sounds.Add(clip.name);
		}
	}

	// What GUI drew: its kind, text or texture name, place where one was given, and colour.
	public class Drawn {
		public string kind, text;
		public Rect? rect;
		public Color color;

		public override string ToString () {
			return kind + " \"" + text.Replace("\n", "\\n") + "\"" + (rect == null ? "" : " " + rect) + (color.Equals(Color.white) ? "" : " " + color);
		}
	}

	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			internal int frame;
			internal double until;
		}

		public static Action<int> builder;
		internal static float step = 0.02f;
		internal static System.Random random = new System.Random();
		public static List<GameObject> scene = new List<GameObject>();
		public static List<Drawn> screen = new List<Drawn>();
		public static List<string> sounds = new List<string>();
		public static HashSet<string> keys = new HashSet<string>();
		public static string click, hover, slide, opened;
		public static float slideValue;
		public static int level = -1;
		internal static double time;
		internal static int frame, loading = -1;
		internal static string label;
		internal static Rect group;
		internal static List<GameObject> destroying = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static GUISkin plain = new GUISkin();

		public static void Reset () {
			PlayerPrefs.saved.Clear();
			Time.timeScale = 1;
			time = 0;
			keys.Clear();
			sounds.Clear();
			click = hover = slide = opened = null;
		}

		// Replaces the scene with the one the host builds for this level.
		public static void Load (int index) {
			scene.Clear();
			routines.Clear();
			destroying.Clear();
			loading = -1;
			level = index;
			builder(index);
		}

		public static IEnumerable<GameObject> roots { get { return scene.Where(obj => obj.transform.parent == null); } }

		// Keeps a template out of the scene.
		public static GameObject Prefab (GameObject template) {
			scene.Remove(template);
			foreach (Transform child in template.transform.children)
				Prefab(child.gameObject);
			return template;
		}

		public static GameObject Child (GameObject parent, string name, Vector3 localPosition) {
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.transform.localPosition = localPosition;
			parent.transform.children.Add(child.transform);
			return child;
		}

		public static void Frame () {
			frame++;
			// A frame always advances a fixed 0.02 s times timeScale, and FixedUpdate runs once
			// per frame, unlike Unity, where frame time varies and FixedUpdate may run several
			// times or not at all.
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started)) {
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			Broadcast("FixedUpdate");
			foreach (Rigidbody body in scene.SelectMany(obj => obj.components).OfType<Rigidbody>().Where(body => !body.isKinematic).ToList()) {
				body.speed -= 9.81f * Time.deltaTime;
				body.transform.position += new Vector3(0, body.speed * Time.deltaTime, 0);
			}
			Broadcast("Update");
			foreach (Routine routine in routines.Where(routine => routine.frame < frame && routine.until <= time).ToList())
				Resume(routine);
			Broadcast("LateUpdate");
			// Like Unity, OnGUI runs once for the input and once to draw.
			Broadcast("OnGUI");
			click = slide = null;
			screen.Clear();
			Broadcast("OnGUI");
			keys.Clear();
			foreach (GameObject obj in destroying)
				Remove(obj);
			destroying.Clear();
			routines.RemoveAll(routine => !scene.Contains(routine.owner.gameObject));
			if (loading >= 0)
				Load(loading);
		}

		// Every component of the object that has the method gets it, with the value when it takes one.
		public static void Send (GameObject obj, string message, object value) {
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, message, value);
		}

		static IEnumerable<MonoBehaviour> Behaviours () {
			return scene.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => behaviour.started)) {
				GUI.skin = plain;
				GUI.color = Color.white;
				GUI.tooltip = "";
				Call(behaviour, message, null);
			}
		}

		static void Call (MonoBehaviour behaviour, string message, object value) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			IEnumerator routine = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null)
				behaviour.StartCoroutine(routine);
		}

		internal static void Resume (Routine routine) {
			if (!routines.Contains(routine))
				routines.Add(routine);
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.until = wait == null ? 0 : time + wait.seconds - 1e-6;
		}

		static void Remove (GameObject obj) {
			scene.Remove(obj);
			foreach (Transform child in obj.transform.children)
				Remove(child.gameObject);
		}

		// Clones the hierarchy into the scene; references inside it point at the clone's own.
		internal static GameObject Clone (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.components = original.components.Select(component => component.Copy()).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = parent;
			copy.transform.children = new List<Transform>();
			map[original] = copy;
			for (int i = 0; i < copy.components.Count; i++) {
				copy.components[i].gameObject = copy;
				map[original.components[i]] = copy.components[i];
			}
			foreach (Transform child in original.transform.children)
				copy.transform.children.Add(Clone(child.gameObject, copy.transform, map).transform);
			if (parent == null)
				foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
					foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(behaviour, Remap(field.GetValue(behaviour), map));
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object[] array = value as Object[];
			if (array != null) {
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					array[i] = (Object)Remap(array[i], map);
				return array;
			}
			return value is Object && map.ContainsKey((Object)value) ? map[(Object)value] : value;
		}

		internal static bool Draw (string kind, string text, Rect? place) {
			if (place != null) {
				Rect rect = place.Value;
				place = rect = new Rect(rect.x + group.x, rect.y + group.y, rect.width, rect.height);
				if (rect.x + rect.width <= 0 || rect.y + rect.height <= 0 || rect.x >= Screen.width || rect.y >= Screen.height)
					return false;
			}
			screen.Add(new Drawn { kind = kind, text = text, rect = place, color = GUI.color });
			return true;
		}

		internal static bool Button (string text, string tooltip, Rect? place) {
			if (!Draw("Button", text, place))
				return false;
			if (text == hover && tooltip != "")
				GUI.tooltip = tooltip;
			// Pressed by matching its text with the host's click rather than by mouse position as
			// in Unity; the first such button drawn takes the click.
			if (text != click)
				return false;
			click = null;
			return true;
		}
	}
}
