using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hierarchy searches shared by the scripts. The child searches walk the whole subtree below the
/// given transform, depth first, inactive objects included, and never return the transform itself.
/// </summary>
public static class GameplayTools {

	public static List<Transform> FindChildrenWithTag (this Transform t, string tag) {
		List<Transform> Found = new List<Transform> ();
		foreach (Transform Child in FindChildren (t)) {
			if (Child.tag == tag)
				Found.Add (Child);
		}
		return Found;
	}

	public static List<Transform> FindChildrenByName (this Transform t, string name) {
		List<Transform> Found = new List<Transform> ();
		foreach (Transform Child in FindChildren (t)) {
			if (Child.name == name)
				Found.Add (Child);
		}
		return Found;
	}

	// The first match, or null when there is none.
	public static Transform FindChildByName (this Transform t, string name) {
		List<Transform> Found = FindChildrenByName (t, name);
		return Found.Count > 0 ? Found [0] : null;
	}

	public static List<Transform> FindChildren (this Transform t) {
		List<Transform> Found = new List<Transform> ();
		foreach (Transform Child in t) {
			Found.Add (Child);
			Found.AddRange (FindChildren (Child));
		}
		return Found;
	}

	// The nearest ancestor above t with that tag, or null.
	public static Transform findParentWithTag (string tag, Transform t) {
		for (Transform Parent = t.parent; Parent != null; Parent = Parent.parent) {
			if (Parent.tag == tag)
				return Parent;
		}
		return null;
	}

	// The topmost ancestor, or t itself when it has no parent.
	public static Transform RootTransform (this Transform t) {
		while (t.parent != null)
			t = t.parent;
		return t;
	}
}
