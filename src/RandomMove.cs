	/*
	 * Drifts its rigidbody randomly: every TimeVelocityUpdate seconds a random push is added on
	 * each axis, turned back inward on any axis already past its bound, and every
	 * TimeVelocityReset seconds velocity is zeroed so the accumulated pushes are cleared. Start
	 * spawns the particle prefab as a child so it follows.
	 */
	using UnityEngine;
	
	public class RandomMove : MonoBehaviour {
	
		public GameObject particle;
		
		public float XMax;
		public float XMin;
		public float YMax;
		public float YMin;
		public float ZMax;
		public float ZMin;
		
		private float Timer;
		private float TimerUpdate;
		
		public float TimeVelocityReset = 5.0f;
		public float TimeVelocityUpdate = 0.3f;
		public float speed;
		
		// Use this for initialization
		void Start () {
			TimerUpdate = Time.time;
			Timer = Time.time;
			particle = Instantiate(particle,transform.position,Quaternion.Euler(Vector3.zero)) as GameObject;
			particle.transform.parent = transform;
		}
		
		void FixedUpdate () {
			if(Time.time - Timer > TimeVelocityReset) {
				Timer = Time.time;
				rigidbody.velocity = Vector3.zero;
			}
			
			if(Time.time - TimerUpdate > TimeVelocityUpdate) {
				TimerUpdate = Time.time;
				
				float x = Random.Range(-1.0f,1.0f);
				float y = Random.Range(-1.0f,1.0f);
				float z = Random.Range(-1.0f,1.0f);
				
				if( (transform.position.x > XMax && x > 0 ) || (transform.position.x < XMin && x < 0 )) {
					x=-x;
				}
				
				if( (transform.position.y > YMax && y > 0 ) || (transform.position.y < YMin && y < 0 )) {
					y=-y;
				}
				
				if( (transform.position.z > ZMax && z > 0 ) || (transform.position.z < ZMin && z < 0 )) {
					z=-z;
				}
				
				// Each component adds at most speed*TimeVelocityUpdate, e.g. 0.3 per update with
				// speed 1.
				rigidbody.velocity+= new Vector3(x * TimeVelocityUpdate * speed,y * TimeVelocityUpdate * speed,z * TimeVelocityUpdate * speed);
			}
		}
	}
