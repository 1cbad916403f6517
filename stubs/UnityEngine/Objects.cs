// Stand-in for the game engine (not the engine itself): objects, the scene's GameObjects and their
// components, and transforms, with the behaviour the scripts rely on (shared notes: engine.md).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object reads as null.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals (a, b) : aLive == bLive;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		/// <summary>
		/// Only a GameObject can be copied in this stub, and passing a component throws an invalid
		/// cast, unlike Unity, which clones the component's GameObject and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate (Object original) { return Host.Copy ((GameObject)original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Copy ((GameObject)original, position, rotation);
		}
		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Host.pendingDestroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t)); }
		public static void DestroyImmediate (Object obj) { Host.DestroyNow (obj); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component).gameObject;
			g.transform.root.gameObject.kept = true;
		}
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject g in Host.Live ())
				if (type.IsInstanceOfType (g)) found.Add (g);
				else foreach (Component c in g.components) if (type.IsInstanceOfType (c)) found.Add (c);
			Array result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue (found [i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool asset, kept, active = true;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
		/// is not defined is set or searched for.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform, false);
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return !destroyed && active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Deactivating calls no OnDisable in this stub, unlike Unity, which calls it on the
		/// enabled scripts of the object and its children; only a rise to active in the hierarchy
		/// reaches the host.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Host.Enable (this);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (this, found);
			return found.ToArray ();
		}
		static void Collect<T> (GameObject g, List<T> found) where T : Component
		{
			foreach (Component c in g.components) if (c is T) found.Add ((T)c);
			foreach (Transform child in g.transform.children)
				if (child.gameObject.active) Collect (child.gameObject, found);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Exists (c => r.m_Type0.IsInstanceOfType (c))) AddComponent (r.m_Type0);
			Component added = (Component)Activator.CreateInstance (type, true);
			Attach (added, true);
			return added;
		}
		internal void Attach (Component c, bool wake)
		{
			c.gameObject = this;
			components.Add (c);
			if (!wake) return;
			c.Created ();
			if (activeInHierarchy && c is MonoBehaviour) Host.Wake ((MonoBehaviour)c);
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null); }
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && !c.destroyed) Host.Call ((MonoBehaviour)c, methodName, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public static GameObject Find (string name)
		{
			foreach (GameObject g in Host.Live ()) if (g.name == name) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject g in Host.Live ()) if (g.tag == tag) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.Live ().FindAll (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		internal virtual void Created () { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Only a false-to-true change calls OnEnable in this stub; turning a script off calls no
		/// OnDisable, unlike Unity.
		/// </summary>
		public bool enabled {
			get { return isEnabled; }
			set {
				bool was = isEnabled;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (!was && value && b != null && b.awoken && gameObject.activeInHierarchy) Host.Call (b, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine (string methodName)
		{
			IEnumerator routine = Host.Call (this, methodName, null) as IEnumerator;
			if (routine != null) Host.StartCoroutine (this, routine);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide (s, value.lossyScale);
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parentTransform == null ? inParent : parentTransform.TransformPoint (inParent);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint (p);
			return Divide (Quaternion.Inverse (localRotation) * (inParent - localPosition), localScale);
		}
		static Vector3 Divide (Vector3 a, Vector3 b)
		{
			return new Vector3 (b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public int childCount { get { return children.Count; } }
		public int GetChildCount () { return children.Count; }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.Find (c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation (dir, worldUp);
		}
		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler (eulers);
			else rotation = Quaternion.Euler (eulers) * rotation;
		}
		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void RotateAroundLocal (Vector3 axis, float angle) { Rotate (axis, angle * Mathf.Rad2Deg); }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
	}
}
