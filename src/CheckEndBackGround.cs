using UnityEngine;

public class CheckEndBackGround : MonoBehaviour {
	public Material Mat;
	// Use this for initialization
	void Start () {	
	// A saved "End" of 1, written when the last world is finished, swaps in the end-game material.
	if(PlayerPrefs.GetInt("End") == 1)
		GetComponent<MeshRenderer>().material = Mat;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
