	using UnityEngine;
	
	/// <summary>
	/// Grows the sphere collider from a 0.0001 radius to its authored radius by
	/// radius*deltaTime/SpeedDiminutionFactor per physics step, e.g. a factor of 2 takes about two
	/// seconds; a factor of zero jumps at once.
	/// </summary>
	public class GrowingSphereCollider : MonoBehaviour {
		public float SpeedDiminutionFactor;
		public float radius; // hauteur finale OU hauteur d'origine
		
		// Use this for initialization
		void Start () {
			radius = GetComponent<SphereCollider>().radius;
			GetComponent<SphereCollider>().radius = 0.0001f;
		}
		
		void FixedUpdate () {
			if(GetComponent<SphereCollider>().radius < radius) {
				if(SpeedDiminutionFactor != 0) {
					GetComponent<SphereCollider>().radius +=  (radius*Time.deltaTime/SpeedDiminutionFactor);
				}
				else {
					GetComponent<SphereCollider>().radius = radius;
				}
			}
		}
	}
