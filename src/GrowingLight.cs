	/*
	 * Fades the light in from zero to its authored intensity at Speed units per second, then
	 * clamps to LightForce when the last step overshoots it.
	 */
	using UnityEngine;
	
	public class GrowingLight : MonoBehaviour {
		public float LightForce;
		public float Speed;
		
		// Use this for initialization
		void Start () {
			LightForce = GetComponent<Light>().intensity;
			GetComponent<Light>().intensity = 0;
		}
		
		
		void Update () {
			if(GetComponent<Light>().intensity < LightForce) {
				GetComponent<Light>().intensity += Time.deltaTime * Speed;
			}
			else if(GetComponent<Light>().intensity > LightForce) {
				GetComponent<Light>().intensity = LightForce;
			}
		}
	}
