// A stand-in for the Unity engine (not Unity): objects, components, transforms and coroutines, as far as the game calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name;

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			// Takes GameObjects only; a component throws an invalid cast here, where Unity would
			// remove just that component.
			Engine.destroying.Add((GameObject)obj);
		}

		public static Object Instantiate (Object original) {
			// Only GameObjects can be cloned here, always as a root with no parent.
			return Engine.Clone((GameObject)original, null, new Dictionary<Object, Object>());
		}
	}

	public class HideInInspector : Attribute {}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// Joins the scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponentInChildren<T> () where T : Component {
			return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}

		public static GameObject Find (string name) {
			// Matches the exact name only, unlike Unity, which also accepts a path of parent and
			// child names.
			return Engine.scene.FirstOrDefault(obj => obj.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.FirstOrDefault(obj => obj.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Light light { get { return gameObject.light; } }

		public T GetComponentInChildren<T> () where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	// Children keep their local position and turn, and follow their parent.
	public class Transform : Component {
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + new Vector3(Num.Vector3.Transform(localPosition.num, parent.rotation.num)); }
			set { localPosition = parent == null ? value : new Vector3(Num.Vector3.Transform((value - parent.position).num, Num.Quaternion.Inverse(parent.rotation.num))); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : new Quaternion(parent.rotation.num * localRotation.num); }
			set { localRotation = parent == null ? value : new Quaternion(Num.Quaternion.Inverse(parent.rotation.num) * value.num); }
		}

		public Transform FindChild (string name) {
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs to the first yield at once.
		public void StartCoroutine (IEnumerator routine) {
			// Returns nothing here, where Unity returns a Coroutine handle.
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Material : Object {
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat (string name, float value) { floats[name] = value; }
		public float GetFloat (string name) { return floats.GetValueOrDefault(name); }
	}

	public class Renderer : Component {
		Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	// Falls under gravity while not kinematic; there are no colliders.
	public class Rigidbody : Component {
		public bool isKinematic;
		internal float speed;
	}

	public class Collider : Component {}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class Animator : Behaviour {}
}
