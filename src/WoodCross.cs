using UnityEngine;

public class WoodCross : MonoBehaviour {

	public float Way = 1;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Way sets direction: 1 or -1, in degrees per second times speed.
		this.transform.Rotate(new Vector3(0, 0, Way * speed * Time.deltaTime));
	}
}
