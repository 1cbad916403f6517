using UnityEngine;

public class CheckEndTitle : MonoBehaviour {
public Texture TitleEnd;
	// Use this for initialization
	void Start () {
		// Swaps the title texture once the game has been finished.
		if(PlayerPrefs.GetInt("End") == 1)
			GetComponent<GUITexture>().texture = TitleEnd;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
