// Stand-in for the game engine (not the engine itself): the engine's components and placeholder
// assets, holding the state the scripts read and write. Nothing is drawn, heard or collided.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool useGravity = true;
		public void AddForce (Vector3 force, ForceMode mode)
		{
			// Only VelocityChange changes the velocity in this stub; Force, Acceleration and
			// Impulse are ignored, unlike Unity, which applies all four modes.
			if (mode == ForceMode.VelocityChange) velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		// The distance along the ray (in world units) where it enters this collider, or -1.
		internal virtual float Enter (Ray ray) { return -1; }
		internal static float EnterBox (Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (System.Math.Abs (di) < 1e-12f) {
					if (oi < lo || oi > hi) return -1;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				near = System.Math.Max (near, System.Math.Min (t1, t2));
				far = System.Math.Min (far, System.Math.Max (t1, t2));
			}
			// A ray starting inside the collider does not hit it.
			return near <= far && near >= 0 ? near : -1;
		}
		// The ray in this collider's local space; a distance there is the same distance in the world.
		internal void Local (Ray ray, out Vector3 o, out Vector3 d)
		{
			o = transform.InverseTransformPoint (ray.origin);
			d = transform.InverseTransformPoint (ray.origin + ray.direction) - o;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override float Enter (Ray ray)
		{
			Vector3 o, d;
			Local (ray, out o, out d);
			return EnterBox (o, d, center - size / 2, center + size / 2);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override float Enter (Ray ray)
		{
			Vector3 o, d;
			Local (ray, out o, out d);
			Vector3 m = o - center;
			float a = Vector3.Dot (d, d), b = Vector3.Dot (m, d), c = Vector3.Dot (m, m) - radius * radius;
			float disc = b * b - a * c;
			if (c <= 0 || disc < 0) return -1;
			float t = (-b - (float)System.Math.Sqrt (disc)) / a;
			return t >= 0 ? t : -1;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				Camera c = g == null ? null : g.GetComponent<Camera> ();
				return c != null && c.enabled ? c : null;
			}
		}
		float TanHalf { get { return (float)System.Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 local = new Vector3 ((2 * p.x / Screen.width - 1) * TanHalf * Aspect, (2 * p.y / Screen.height - 1) * TanHalf, 1);
			return new Ray (transform.position, transform.rotation * local);
		}
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			return new Vector3 ((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToViewportPoint (Vector3 p) { return new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, pan, maxDistance = 500;
		public bool loop, mute;
		public AudioRolloffMode rolloffMode;
		float playedAt = -1;
		public void Play () { playedAt = Time.time; }
		public bool isPlaying { get { return playedAt >= 0 && (loop || clip == null || Time.time - playedAt < clip.length); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material ();
	}

	public class Animation : Behaviour
	{
		// The name of the clip last asked for; "" for the default one.
		public string playing;
		public bool Play () { return Play (""); }
		/// <summary>
		/// This stub always returns true and accepts any clip name, unlike Unity, which returns
		/// false when the clip cannot be played.
		/// </summary>
		public bool Play (string animation) { playing = animation; return true; }
		public void Stop () { playing = null; }
		public bool isPlaying { get { return playing != null; } }
	}

	public class ParticleSystem : Component
	{
		public float duration = 5;
		public bool loop = true, enableEmission = true;
		float startedAt;
		bool stopped;
		internal override void Created () { startedAt = Time.time; stopped = false; }
		public void Play (bool withChildren)
		{
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem> () : new[] { this }) p.Created ();
		}
		/// <summary>
		/// Here Stop makes IsAlive false at once, while in Unity a stopped system stays alive until
		/// its remaining particles die.
		/// </summary>
		public void Stop () { stopped = true; }
		public bool IsAlive (bool withChildren)
		{
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem> () : new[] { this })
				if (!p.stopped && (p.loop || Time.time - p.startedAt < p.duration)) return true;
			return false;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
		/// <summary>
		/// An index past the end grows the list in this stub, unlike Unity, which reports an error
		/// for an index outside the vertex count.
		/// </summary>
		public void SetPosition (int index, Vector3 position)
		{
			while (positions.Count <= index) positions.Add (Vector3.zero);
			positions [index] = position;
		}
		public Vector3 GetPosition (int index) { return positions [index]; }
	}

	// Placeholder assets: named, never drawn or heard.
	public class AudioClip : Object
	{
		public float length;
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}
}
