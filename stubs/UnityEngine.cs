// Stand-in for the Unity engine, which can't run here; it is not the engine. It holds only the members that
// the game's scripts, Initiate, the example and the tests call, and Engine.Run steps its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		// The objects of the active scene; SceneManager.LoadScene starts a new list.
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			SendTo (component, "Awake", null);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		// Calls the method of that name, private or public, on each of the object's behaviours.
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				SendTo (behaviour, methodName, value);
			}
		}

		internal static void SendTo (Component component, string methodName, object value) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] args = method.GetParameters ().Length == 0 ? null : new[] { value };
				method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);

		public void LookAt (Vector3 point) {
			float x = point.x - position.x, y = point.y - position.y, z = point.z - position.z;
			float length = (float) Math.Sqrt (x * x + y * y + z * z);
			if (length > 0) {
				forward = new Vector3 (x / length, y / length, z / length);
			}
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		// Runs the routine up to its first yield now, and the rest in later frames.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step ()) {
				coroutines.Add (coroutine);
			}
			return coroutine;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;

		// False once the routine has ended; a WaitForSeconds holds it until game time reaches its end.
		internal bool Step () {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			return (wait != null && Time.time < wait.end) || routine.MoveNext ();
		}
	}

	public class WaitForSeconds {
		internal float end;

		public WaitForSeconds (float seconds) {
			end = Time.time + seconds;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Engine {
		// Steps frames of a fixed 0.02 s: Start once on each new behaviour, then FixedUpdate, Update
		// and the coroutines, on the active objects of the active scene.
		public static void Run (float seconds) {
			for (int frame = (int) Math.Round (seconds / 0.02f); frame > 0; frame--) {
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour behaviour in Live ().Where (b => !b.started).ToList ()) {
					behaviour.started = true;
					GameObject.SendTo (behaviour, "Start", null);
				}
				foreach (MonoBehaviour behaviour in Live ()) {
					GameObject.SendTo (behaviour, "FixedUpdate", null);
				}
				foreach (MonoBehaviour behaviour in Live ()) {
					GameObject.SendTo (behaviour, "Update", null);
				}
				foreach (MonoBehaviour behaviour in Live ()) {
					foreach (Coroutine coroutine in behaviour.coroutines.ToList ()) {
						if (!coroutine.Step ()) {
							behaviour.coroutines.Remove (coroutine);
						}
					}
				}
			}
		}

		// Stops as soon as another scene is loaded, whose objects run from the next frame.
		static IEnumerable<MonoBehaviour> Live () {
			List<GameObject> scene = GameObject.scene;
			for (int i = 0; i < scene.Count; i++) {
				foreach (MonoBehaviour behaviour in scene[i].components.OfType<MonoBehaviour> ().ToList ()) {
					if (scene == GameObject.scene && scene[i].activeSelf) {
						yield return behaviour;
					}
				}
			}
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Turns z degrees about Z, then x about X, then y about Y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) {
			return Multiply (Multiply (Axis (y, 0, 1, 0), Axis (x, 1, 0, 0)), Axis (z, 0, 0, 1));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = Multiply (Multiply (q, new Quaternion (v.x, v.y, v.z, 0)), new Quaternion (-q.x, -q.y, -q.z, q.w));
			return new Vector3 (r.x, r.y, r.z);
		}

		static Quaternion Axis (float degrees, float x, float y, float z) {
			double half = degrees * Math.PI / 360;
			float sin = (float) Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float) Math.Cos (half));
		}

		static Quaternion Multiply (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	// Kept as key=value lines in PlayerPrefs.txt in the current folder, written at each change.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = !File.Exists (file) ? new Dictionary<string, int> () : File.ReadAllLines (file)
						.Where (line => line.Contains ('=')).Select (line => line.Split ('='))
						.ToDictionary (pair => pair[0].Trim (), pair => int.Parse (pair[1]));
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		// Raised once the named scene is active, for whoever builds its objects.
		public static event Action<Scene> sceneLoaded;

		public static void LoadScene (string sceneName) {
			GameObject.scene = new List<GameObject> ();
			active = new Scene { name = sceneName };
			if (sceneLoaded != null) {
				sceneLoaded (active);
			}
		}

		public static Scene GetActiveScene () {
			return active;
		}
	}
}
