// Stand-in for the game engine (not the engine itself): time, input, screen, physics queries,
// levels, saved preferences, resources, and Host, the host side that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Host.frame * deltaTime; } }
		/// <summary>
		/// Fixed at 0.02 seconds a frame here, so Time.time is the frame count times 0.02, whereas
		/// Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by the host: the mouse position in pixels and the touches of the coming frames.
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static bool[] held = new bool[3], pressed = new bool[3];
		public static bool GetMouseButton (int button) { return held [button]; }
		public static bool GetMouseButtonDown (int button) { return pressed [button]; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static void PressMouseButton (int button) { held [button] = pressed [button] = true; }
		public static void ReleaseMouseButton (int button) { held [button] = false; }
		internal static void EndFrame () { Array.Clear (pressed, 0, pressed.Length); }
		internal static void Reset ()
		{
			EndFrame ();
			Array.Clear (held, 0, held.Length);
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		static Screen () { SetResolution (1024, 768, true); }
		/// <summary>
		/// The fullscreen argument is ignored here, whereas Unity switches the window mode as
		/// asked.
		/// </summary>
		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance, ~0);
		}
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (GameObject g in Host.Live ()) {
				if ((layerMask & (1 << g.layer)) == 0) continue;
				foreach (Component c in g.components) {
					Collider collider = c as Collider;
					if (collider == null || !collider.enabled) continue;
					float t = collider.Enter (ray);
					if (t >= 0 && t <= maxDistance && (!found || t < hitInfo.distance)) {
						hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * t, distance = t };
						found = true;
					}
				}
			}
			return found;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		/// <summary>
		/// Always false here because LoadLevel does all its work inside the call; Unity reports
		/// true while a level is still loading.
		/// </summary>
		public static bool isLoadingLevel { get { return false; } }

		// No scene content is built: the level's objects are the host's to make.
		public static void LoadLevel (string name)
		{
			foreach (GameObject g in Host.objects.ToArray ())
				if (!g.destroyed && g.transform.parent == null && !g.kept && !g.asset) Host.DestroyNow (g);
			loadedLevelName = name;
		}
		/// <summary>
		/// These only print the URL, the quit request and the external call, whereas Unity opens
		/// the URL in a browser, quits the player and calls the named JavaScript function of the
		/// hosting web page.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("Application.OpenURL: " + url); }
		public static void Quit () { Console.WriteLine ("Application.Quit"); }
		public static void ExternalCall (string functionName, params object[] args)
		{
			Console.WriteLine ("Application.ExternalCall: " + functionName + "(" + string.Join (", ", args) + ")");
		}
		internal static void Reset () { loadedLevelName = ""; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { int v; return ints.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
		// Kept in memory for the run.
		public static void Save () { }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();
		static Dictionary<string, string[]> table;

		// The assets of src/Resources/resources.txt, one a line: "Name: Type Type ...".
		public static Object Load (string path)
		{
			Object asset;
			if (loaded.TryGetValue (path, out asset) && asset) return asset;
			string[] types;
			if (!Table ().TryGetValue (path, out types)) return null;
			if (types.Length == 1 && !typeof (Component).IsAssignableFrom (TypeNamed (types [0]))) {
				asset = (Object)Activator.CreateInstance (TypeNamed (types [0]), true);
				asset.name = path;
			} else {
				GameObject g = new GameObject (path) { asset = true };
				foreach (string t in types) g.AddComponent (TypeNamed (t));
				asset = g;
			}
			loaded [path] = asset;
			return asset;
		}
		static Dictionary<string, string[]> Table ()
		{
			if (table != null) return table;
			table = new Dictionary<string, string[]> ();
			foreach (string line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "resources.txt"))) {
				int colon = line.IndexOf (':');
				if (colon < 0 || line.TrimStart ().StartsWith ("#")) continue;
				table [line.Substring (0, colon).Trim ()] = line.Substring (colon + 1).Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			}
			return table;
		}
		static Type TypeNamed (string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type t = a.GetType ("UnityEngine." + name) ?? a.GetType (name);
				if (t != null) return t;
			}
			throw new TypeLoadException ("resources.txt names an unknown type: " + name);
		}
	}

	/// <summary>
	/// The host side (stand-in only): runs frames for the example and the tests and resets the world.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>> ();
		internal static int frame;
		static bool inFrame;
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float at; }
		static List<Routine> routines = new List<Routine> ();

		internal static List<GameObject> Live () { return objects.FindAll (g => g.activeInHierarchy); }

		public static void Run (int frames)
		{
			for (int i = 0; i < frames; i++) {
				inFrame = true;
				Each ("Start", false);
				Each ("FixedUpdate", true);
				foreach (GameObject g in Live ())
					foreach (Component c in g.components.ToArray ())
						if (c is Rigidbody) Move ((Rigidbody)c);
				Each ("Update", true);
				foreach (Routine r in routines.ToArray ()) {
					if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove (r);
					else if (frame >= r.frame && Time.time >= r.at - 1e-4f) Step (r);
				}
				foreach (KeyValuePair<Object, float> due in pendingDestroys.FindAll (p => p.Value <= Time.time + 1e-4f)) {
					pendingDestroys.Remove (due);
					DestroyNow (due.Key);
				}
				frame++;
				inFrame = false;
				Input.EndFrame ();
			}
		}

		// Every object destroyed, time 0, and prefs, input, screen and services back to their start.
		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ()) DestroyNow (g);
			pendingDestroys.Clear ();
			routines.Clear ();
			Resources.loaded.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.Reset ();
			Screen.SetResolution (1024, 768, true);
			Physics.gravity = new Vector3 (0, -9.81f, 0);
			Application.Reset ();
			GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Hidden;
			frame = 0;
		}

		static void Each (string message, bool started)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject g in Live ())
				foreach (Component c in g.components)
					if (c is MonoBehaviour) scripts.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour b in scripts) {
				if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy || b.started != started) continue;
				b.started = true;
				Call (b, message, null);
			}
		}

		/// <summary>
		/// Only gravity, drag, the spin limit and motion are applied; unlike Unity's physics there
		/// are no collisions here, so bodies pass through colliders.
		/// </summary>
		static void Move (Rigidbody r)
		{
			float dt = Time.deltaTime;
			if (r.useGravity) r.velocity += Physics.gravity * dt;
			r.velocity *= Mathf.Clamp (1 - r.drag * dt, 0, 1);
			r.angularVelocity *= Mathf.Clamp (1 - r.angularDrag * dt, 0, 1);
			if (r.angularVelocity.magnitude > r.maxAngularVelocity)
				r.angularVelocity = r.angularVelocity.normalized * r.maxAngularVelocity;
			r.transform.position += r.velocity * dt;
			float w = r.angularVelocity.magnitude;
			if (w > 0) r.transform.rotation = Quaternion.AngleAxis (w * dt * Mathf.Rad2Deg, r.angularVelocity) * r.transform.rotation;
		}

		// Finds a message by name, private ones too, and calls it; what it throws is reported, as
		// the engine does, and the frame goes on.
		internal static object Call (MonoBehaviour b, string message, object arg)
		{
			MethodInfo m = Message (b.GetType (), message);
			if (m == null) return null;
			try {
				return m.Invoke (b, m.GetParameters ().Length == 1 ? new[] { arg } : null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (b.GetType ().Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		static MethodInfo Message (Type type, string message)
		{
			MethodInfo found;
			if (messages.TryGetValue (type.FullName + "." + message, out found)) return found;
			for (Type t = type; t != typeof (MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == message && m.GetParameters ().Length <= 1) found = m;
			return messages [type.FullName + "." + message] = found;
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
			if (b.enabled && !b.destroyed) Call (b, "OnEnable", null);
		}

		internal static void Enable (GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour> ()) Wake (b);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}
		static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (r.owner.GetType ().Name + " coroutine: " + e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame, so yielding a
			// started coroutine does not wait for it to finish, as it does in Unity.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Next frame: the coming one when started between frames.
			r.frame = inFrame ? frame + 1 : frame;
			r.at = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>
		/// Objects go without any OnDisable or OnDestroy message, which Unity sends to a script
		/// when it is destroyed.
		/// </summary>
		internal static void DestroyNow (Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g == null) {
				Component c = (Component)o;
				if (c is Transform) return;
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in g.transform.children.ToArray ()) DestroyNow (child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove (g);
		}

		// A deep copy at the root of the scene; references inside the copied tree point at the copy.
		internal static GameObject Copy (GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position ?? original.transform.position;
			copy.transform.localRotation = rotation ?? original.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component to = pair.Value as Component;
				if (to == null || to is Transform) continue;
				// Every instance field below MonoBehaviour is copied, private ones included, and
				// materials are duplicated; Unity's Instantiate copies only serialized fields and
				// keeps referenced materials shared.
				for (Type t = to.GetType (); t != typeof (Component); t = t.BaseType) {
					if (t == typeof (MonoBehaviour)) continue;
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (to, Remap (f.GetValue (pair.Key), map));
				}
				to.Created ();
			}
			if (copy.activeInHierarchy) Enable (copy);
			return copy;
		}
		static GameObject CopyTree (GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (from.name) { tag = from.tag, layer = from.layer, active = from.active };
			g.transform.parent = parent;
			g.transform.localPosition = from.transform.localPosition;
			g.transform.localRotation = from.transform.localRotation;
			g.transform.localScale = from.transform.localScale;
			map [from] = g;
			map [from.transform] = g.transform;
			foreach (Component c in from.components) {
				if (c is Transform) continue;
				Component to = (Component)Activator.CreateInstance (c.GetType (), true);
				g.Attach (to, false);
				map [c] = to;
			}
			foreach (Transform child in from.transform.children) CopyTree (child.gameObject, g.transform, map);
			return g;
		}
		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o is Material) return new Material { name = o.name, color = ((Material)o).color };
			if (!ReferenceEquals (o, null)) return map.TryGetValue (o, out mapped) ? mapped : o;
			IList list = value as IList;
			if (list == null || !value.GetType ().IsGenericType) return value;
			IList copy = (IList)Activator.CreateInstance (value.GetType ());
			foreach (object item in list) copy.Add (Remap (item, map));
			return copy;
		}
	}
}
