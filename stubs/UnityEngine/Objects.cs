// Stand-in for the Unity engine (no Unity runs here): game objects, components, transforms and the
// player loop that a host drives frame by frame. Only the members the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	public class HideInInspector : Attribute {}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			// This only prints the change; Unity also calls OnEnable or OnDisable on the object's
			// behaviours.
			if (active != value) PlayerLoop.Show((value ? "shown " : "hidden ") + name);
			active = value;
		}

		/// <summary>
		/// No Awake or OnEnable runs, unlike Unity; the player loop calls Start at the beginning of
		/// the next frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		/// <summary>
		/// A method that no behaviour has is skipped silently, where Unity by default logs that the
		/// message had no receiver.
		/// </summary>
		public void SendMessage(string method, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string method, float time) {
			PlayerLoop.invokes.Add(Tuple.Create(this, method, Time.timeSinceLevelLoad + time));
		}

		/// <summary>
		/// What the routine yields is ignored and it steps once a frame, so a WaitForSeconds
		/// resumes on the next frame. The routine is also not tied to its behaviour, so it keeps
		/// running after the object is deactivated, until a level load, unlike Unity.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.coroutines.Add(routine); }

		// Calls the named method, public or not, with the value where it takes one; true if it exists.
		internal bool Call(string method, object value) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
			return true;
		}
	}

	public class Transform : Component {
		public Transform parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			position = pos;
			rotation = rot;
		}
	}

	// The player loop, at a fixed step: Start, mouse events, Update, Invoke, coroutines, LateUpdate, then a pending load.
	public static class PlayerLoop {
		public static float step = 1f / 30;
		public static Action<int> builder;
		internal static bool building;
		internal static int pending = -1;
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		static GameObject pressed;

		internal static void Show(string line) {
			if (!building) Console.WriteLine(line);
		}

		internal static Sprite ShowSprite(string name, Sprite shown, Sprite value) {
			if (shown != value) Show(name + " sprite " + (value == null ? "none" : value.name));
			return value;
		}

		static List<MonoBehaviour> Live() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		static void Run(MonoBehaviour b, string method, object value) {
			if (!b.enabled || !b.gameObject.activeInHierarchy) return;
			try {
				b.Call(method, value);
			} catch (Exception e) {
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " in " + b.GetType().Name + "." + method);
			}
		}

		static void Mouse(GameObject target, string message) {
			if (target != null) foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>()) Run(b, message, null);
		}

		public static void Frame() {
			RaycastHit hit;
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Run(b, "Start", null); }
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
				pressed = hit.collider.gameObject;
				Mouse(pressed, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0)) {
				Mouse(pressed, "OnMouseUp");
				pressed = null;
			}
			foreach (MonoBehaviour b in Live()) if (b.started) Run(b, "Update", null);
			foreach (var i in invokes.Where(i => i.Item3 <= Time.timeSinceLevelLoad).ToList()) {
				invokes.Remove(i);
				Run(i.Item1, i.Item2, null);
			}
			foreach (IEnumerator c in coroutines.ToList()) if (!c.MoveNext()) coroutines.Remove(c);
			foreach (MonoBehaviour b in Live()) if (b.started) Run(b, "LateUpdate", null);
			Input.EndFrame();
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (pending >= 0) Load();
		}

		static void Load() {
			GameObject.all.Clear();
			invokes.Clear();
			coroutines.Clear();
			pressed = null;
			Application.loadedLevel = pending;
			pending = -1;
			Time.timeSinceLevelLoad = 0;
			Show("scene " + Application.loadedLevel);
			building = true;
			builder(Application.loadedLevel);
			building = false;
		}
	}
}
