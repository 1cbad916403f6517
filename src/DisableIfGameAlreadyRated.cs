using UnityEngine;

public class DisableIfGameAlreadyRated : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so the object stays shown until "Rated" is set.
		if(PlayerPrefs.GetInt("Rated") != 0){
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
