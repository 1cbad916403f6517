/*
 * Moves the object each frame along a direction picked once at Start, plus gravity when enabled.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public bool gravity = false;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public float speed = 30;

	Vector3 dir = Vector3.forward;
	
	void Start () {
		// Random angles become vector components, which are normalized, masked per axis by axis
		// and then offset by baseDir.
		dir = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity)
		transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
