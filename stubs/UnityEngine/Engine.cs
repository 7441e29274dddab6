// Stand-in for the Unity engine's services: input from one pointer that the host moves, time,
// application, prefs in memory, resources from placeholder files, box raycasts from orthographic
// cameras, and audio, animation and physics parts that only keep what they are given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum AudioRolloffMode { Logarithmic, Linear }
	public enum WrapMode { Default, Loop }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// One pointer: mouse button 0 and one touch. The host sets mousePosition, pointerDown and keyDown.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool pointerDown;
		public static KeyCode keyDown;
		static bool wasDown;
		static Vector3 lastPosition;

		/// <summary>
		/// The button number is ignored, so every button reads the one pointer, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return pointerDown; }
		public static bool GetMouseButtonDown(int button) { return pointerDown && !wasDown; }
		public static bool GetMouseButtonUp(int button) { return !pointerDown && wasDown; }
		public static int touchCount { get { return pointerDown || wasDown ? 1 : 0; } }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		/// <summary>
		/// This always returns 0, unlike Unity, which reads the input manager's axes.
		/// </summary>
		public static float GetAxis(string axis) { return 0; }

		public static Touch GetTouch(int index) {
			Touch t = new Touch { position = new Vector2(mousePosition.x, mousePosition.y), phase = TouchPhase.Stationary };
			if (GetMouseButtonDown(0)) t.phase = TouchPhase.Began;
			else if (GetMouseButtonUp(0)) t.phase = TouchPhase.Ended;
			else if (Vector3.Distance(mousePosition, lastPosition) > 0) t.phase = TouchPhase.Moved;
			return t;
		}

		internal static void EndFrame() {
			wasDown = pointerDown;
			lastPosition = mousePosition;
			keyDown = KeyCode.None;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
		public static float deltaTime { get { return PlayerLoop.step * timeScale; } }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { PlayerLoop.pending = index; }
		/// <summary>
		/// This only prints; Unity opens the URL. Quit below likewise only prints, where Unity
		/// closes the player.
		/// </summary>
		public static void OpenURL(string url) { PlayerLoop.Show("open " + url); }
		public static void Quit() { PlayerLoop.Show("quit"); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		/// <summary>
		/// This does nothing, and values live only in memory for the run, where Unity writes them
		/// to disk.
		/// </summary>
		public static void Save() {}
		public static void DeleteAll() { values.Clear(); }
	}

	// Loads a blank asset named after Resources/<path>.* beside the program; null where there is no file.
	public static class Resources {
		public static Object Load(string path, Type type) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0) return null;
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// A box around its object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy)) {
				Collider c = g.GetComponent<Collider>();
				if (c == null) continue;
				Vector3 p = g.transform.position;
				// near starts at 0, so a ray that starts inside a box hits it at distance 0,
				// whereas Unity's Raycast ignores colliders the ray starts in.
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x - p.x, ray.origin.y - p.y, ray.origin.z - p.z };
				float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
				for (int i = 0; i < 3; i++) {
					if (d[i] == 0) {
						if (Math.Abs(o[i]) > half[i]) far = -1;
						continue;
					}
					float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest) {
					nearest = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	// Orthographic, one world unit a screen pixel, looking along its forward.
	public class Camera : Behaviour {
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera[] allCameras { get { return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); } }
		public Ray ScreenPointToRay(Vector3 point) { return new Ray(transform.position + new Vector3(point.x, point.y, 0), transform.forward); }
	}

	public class Sprite : Object {}
	public class Texture2D : Object {}
	public class AudioClip : Object {}

	public class SpriteRenderer : Component {
		Sprite shown;
		public Sprite sprite {
			get { return shown; }
			set { shown = PlayerLoop.ShowSprite(name, shown, value); }
		}
	}

	// No sound: it keeps what it is given.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake, loop, isPlaying;
		public AudioRolloffMode rolloffMode;
		public float volume = 1, pitch = 1;
		/// <summary>
		/// isPlaying stays true until Stop, even for a clip that does not loop, whereas Unity
		/// clears it when the clip ends.
		/// </summary>
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayerLoop.Show("sound " + (clip == null ? "none" : clip.name)); }
	}

	public class AudioListener : Behaviour {}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		string playing;
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public bool isKinematic;
		public float mass = 1;
	}

	// No vehicle physics: rpm stays 0.
	public class WheelCollider : Component {
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	// Flat ground at y = 0.
	public class CharacterController : Component {
		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			p.y = Math.Max(p.y, 0);
			transform.position = p;
		}
	}

	// Walks straight to its destination.
	public class NavMeshAgent : MonoBehaviour {
		public float speed;
		Vector3? destination;

		public void SetDestination(Vector3 target) { destination = target; }

		void Update() {
			if (destination == null) return;
			Vector3 way = destination.Value - transform.position;
			float stride = speed * Time.deltaTime;
			transform.position = way.magnitude <= stride ? destination.Value : transform.position + way * (stride / way.magnitude);
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
	}

	public class Text : Behaviour {
		string shown;
		public string text {
			get { return shown; }
			set { if (shown != value) PlayerLoop.Show(name + ": " + value); shown = value; }
		}
	}

	public class Image : Behaviour {
		Sprite shown;
		public Sprite sprite {
			get { return shown; }
			set { shown = PlayerLoop.ShowSprite(name, shown, value); }
		}
	}
}
