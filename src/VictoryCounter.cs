using UnityEngine;

public class VictoryCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the live checked-acorn count every frame.
		GameObject myCode = GameObject.FindGameObjectWithTag("Code");
		GetComponent<GUIText>().text = myCode.GetComponent<SceneParam>().AcornChecked.ToString ();
	}
}
