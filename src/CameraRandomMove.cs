/*
 * Rocks a rigidbody around its z axis, adding spin in one direction until the angle crosses a
 * limit.
 */
using UnityEngine;

public class CameraRandomMove : MonoBehaviour {
	public float XMax;
	public float XMin;
	public float speed;

float inverter = 1;

void Start () {
}

void FixedUpdate () {	
rigidbody.angularVelocity += new Vector3(0, 0, inverter)*Time.deltaTime*speed;

// The sign flips only after the angle passes XMax or XMin.
if(transform.rotation.eulerAngles.z%360 > XMax && inverter == -1)
	inverter = 1;
else if(transform.rotation.eulerAngles.z%360 < XMin && inverter == 1)	
	inverter = -1;

}
}
