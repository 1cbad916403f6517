using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Checked every frame, so an object that has no children when it starts is destroyed on
		// its first Update.
		if(transform.GetChildCount() == 0)
		GameObject.Destroy(this.gameObject);
	}
}
