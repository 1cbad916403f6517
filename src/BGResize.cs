using UnityEngine;

/// <summary>
/// Scales the background width by the screen aspect so it fills the width; height stays fixed.
/// </summary>
public class BGResize : MonoBehaviour {
float ratioy;
	// Use this for initialization
	void Start () {
	ratioy = (float)Screen.width/Screen.height;
	// Example: a 16:9 screen gives ratioy 1.78 and an x scale of about 65.4.
	transform.localScale = new Vector3 (36.8f*ratioy, 35, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
