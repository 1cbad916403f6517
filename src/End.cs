	using UnityEngine;
	
	public class End : MonoBehaviour {
	
		void Start () {
			// Reports the end to the Kongregate page through the web player bridge.
			Application.ExternalCall("kongregate.stats.submit","End",1);
		}
		

		// Update is called once per frame
		void Update () {
	
		}
	}
