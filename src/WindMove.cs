	using UnityEngine;
	
	/// <summary>
	/// Sways the transforms from GameplayTools.FindChildren toward a Z rotation of +Angle or
	/// -Angle, flipping the sign after TimeBetweenChangeAngle plus a random offset of up to half
	/// that time either way; Slerp by Speed each frame eases toward it.
	/// </summary>
	public class WindMove : MonoBehaviour {
	
		private float Timer;
		private float rnd;
		public float TimeBetweenChangeAngle;
		public float Angle = 5;
		public float Speed = 0.001f;
		
		// Use this for initialization
		void Start () {
			rnd = Random.Range(-TimeBetweenChangeAngle/2.0f,TimeBetweenChangeAngle/2.0f);
			Timer = Time.time;
		}
		
		
		void Update () {
			if(Time.time - Timer > TimeBetweenChangeAngle + rnd) {
				rnd = Random.Range(-TimeBetweenChangeAngle/2.0f,TimeBetweenChangeAngle/2.0f);
				Angle = -Angle;
				Timer = Time.time;
			}
			
			foreach(Transform t in GameplayTools.FindChildren(transform)) {
				t.rotation = Quaternion.Slerp(t.rotation,Quaternion.Euler(new Vector3(0,0,Angle)),Speed);
			}
		}
	}
