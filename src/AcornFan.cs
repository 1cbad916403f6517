/*
 * Drives a fan on its parent object. While On, it keeps an air particle effect placed and aimed
 * along the parent's up axis, spins the parent's first Model-tagged rigidbody, and on each physics
 * step pushes every collected ball along this object's up axis. The trigger callbacks fill and
 * trim the Balls list, and FixedUpdate empties it once the fan is off.
 */
using UnityEngine;
using System.Collections.Generic;
public class AcornFan : MonoBehaviour {
	public bool On ;
	public bool NaturalForce;
	public float Force = 1f;
	public List<GameObject> Balls = new List<GameObject>();
	// Use this for initialization
	void Start () {
		if (On) {
			// The particle comes from the parent's ActionOnClick, which must exist and have at
			// least one entry in Particles. It is placed 0.8 units along the parent's up axis.
			transform.parent.GetComponent<ActionOnClick>().ParticleAir = Instantiate (transform.parent.GetComponent<ActionOnClick>().Particles [0], transform.parent.position+transform.parent.up*0.8f, Quaternion.Euler (transform.parent.rotation.eulerAngles)) as GameObject;
			transform.parent.GetComponent<ActionOnClick>().ParticleAir.transform.LookAt(transform.parent.position- transform.parent.up);
			transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularDrag = 0;
			// This is raised so the spin of 20 set below is not clamped, and with zero angular
			// drag that spin does not decay.
			transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.maxAngularVelocity = 20;
			transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularVelocity =transform.up*20;
		}
	}
	void FixedUpdate () {
		if (On) {
			transform.parent.GetComponent<ActionOnClick>().ParticleAir.transform.position = transform.parent.position+transform.parent.up*0.8f;
			transform.parent.GetComponent<ActionOnClick>().ParticleAir.transform.LookAt(transform.parent.position - transform.parent.up);
			transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularVelocity =transform.up*20;
		}
		if (transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularVelocity != Vector3.zero && !On) {
			// When the fan is off, the current spin speed is kept but its axis is turned onto this
			// object's up axis.
			transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularVelocity = transform.parent.FindChildrenWithTag ("Model") [0].rigidbody.angularVelocity.magnitude*transform.up;
		}
		if (Balls.Count == 0)
			return;
		foreach (GameObject Ball in Balls) {
			if (Ball != null && !Ball.GetComponent<Acorn>().Checked)
				Ball.rigidbody.AddForce (transform.up * Force, ForceMode.VelocityChange);
		}
		foreach (GameObject Ball in Balls) {
			if (Ball == null) {
				// Only one destroyed ball is removed per step, and the loop stops at once because
				// changing a list while a foreach walks it throws.
				Balls.Remove (Ball);
				break;
			}
		}
		if (!On && Balls.Count != 0) {
			Balls.Clear();
		}
	}
	void OnTriggerEnter (Collider other) {
		if (other.tag != "Ball" || !On)
			return;
		if (other.gameObject.tag == "Ball" && On) {
			if (!NaturalForce) {
					Vector3 myVec = other.gameObject.rigidbody.velocity;
					// With y zeroed and the vector normalised, the ball gets a horizontal speed of
					// 4. For example, (3,-5,4) becomes (2.4,0,3.2), and a purely vertical velocity
					// leaves the ball at rest.
					myVec.y = 0;
					if (myVec != Vector3.zero)
					{
						myVec.Normalize();
					}
					other.gameObject.rigidbody.velocity = myVec*4f;
			}
			Balls.Add (other.gameObject);
		}
	}
	void OnTriggerExit (Collider other) {
		if (other.tag != "Ball" || !On)
			return;
		if (Balls.Contains (other.gameObject)) {
			Balls.Remove (other.gameObject);
		}
	}
	void OnTriggerStay (Collider other) {
		if (other.tag != "Ball" || !On)
			return;
		// This adds balls that were already inside the trigger when the fan was switched on.
		if (!Balls.Contains (other.gameObject) && On) {
			if (!NaturalForce) {
					Vector3 myVec = other.gameObject.rigidbody.velocity;
					myVec.y = 0;
					if (myVec != Vector3.zero)
					{
						myVec.Normalize();
					}
					other.gameObject.rigidbody.velocity = myVec*4f;
			}
			Balls.Add (other.gameObject);
		}
	}
}
