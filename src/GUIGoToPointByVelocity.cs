using UnityEngine;

public class GUIGoToPointByVelocity : MonoBehaviour {
    public Vector3 Target;
    public bool Go = true;
    public bool Active;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Go)
        {
            // Velocity is four times the remaining offset, so the object slows as it nears Target
            // and does not overshoot at normal frame rates.
            rigidbody.velocity = (Target - transform.position)*4.0f;
        }
        else
        {
            rigidbody.velocity = Vector3.zero;
        }
	}
}
