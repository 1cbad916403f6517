	/*
	 * A trigger zone that claims acorns entering it: each unchecked acorn is marked Checked, given
	 * mass 50, reparented and counted in the scene counters; on exit, a checked acorn is snapped
	 * to the zone's position and frozen.
	 */
	using UnityEngine;
	
	public class ExitBlockCounter : MonoBehaviour {
	
		public int BlockCounter = 0;
		public GameObject Ball; // acorn
		public AudioClip Sound;
		
		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
	
		}
	
		private void OnTriggerEnter(Collider other) {
			if(other.gameObject.tag != "Ball" 
			|| GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Defeat
			|| GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Victory) { // pas un gland
				return;
			}
			
			// Clone names are the prefab name plus "(Clone)", so only acorns spawned from Ball
			// raise AcornChecked; other unchecked acorns are still claimed but only lower
			// AcornPotentiallyCheckable.
			if(Ball.name + "(Clone)" == other.gameObject.name && other.gameObject.GetComponent<Acorn>().Checked == false) {
				// Pitch rises from 0.5 toward 1.0 as acorns are checked, e.g. with 3 of 6 already
				// checked, f = 0.5 + (3/6)/2 = 0.75.
				float f = 0.5f + (GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked/((float) GameObject.Find("Code").GetComponent<SceneParam>().NbAcorn))/2;
				GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play(Sound,GameObject.FindGameObjectWithTag("MainCamera").transform.position,0.1f,f);
				other.gameObject.GetComponent<Acorn>().Checked = true;
				other.rigidbody.mass = 50;
				other.transform.parent = this.transform.parent;
				BlockCounter++;
				GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked++;
				GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable-=1;
			}
			
			else if(Ball.name + "(Clone)" != other.gameObject.name && other.gameObject.GetComponent<Acorn>().Checked == false) {
				other.gameObject.GetComponent<Acorn>().Checked = true;
				other.rigidbody.mass = 50;
				other.transform.parent = this.transform.parent;
				GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable-=1;
			}
		}
		
		private void OnTriggerExit(Collider other) {
		if(other.gameObject.tag != "Ball") { // pas un gland
				return;
			}
			if(other.gameObject.tag == "Ball") {
				// Only checked acorns are held here; turning off the collider and gravity and
				// zeroing velocity stops them from falling away or firing further triggers.
				if (other.gameObject.GetComponent<Acorn>().Checked) {
					other.transform.position = this.transform.position;
					other.collider.enabled = false;
					other.rigidbody.velocity = Vector3.zero;
					other.rigidbody.useGravity = false;
				}
			}
	}
}
