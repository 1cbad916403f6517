using UnityEngine;

public class CheckEndDeco : MonoBehaviour {
	public GameObject DecoEnd;
	// Use this for initialization
	void Start () {
	// Replaces this object with the end-game decoration; the copy is made before this object is
	// destroyed.
	if(PlayerPrefs.GetInt("End") == 1)
		{ 
		Instantiate(DecoEnd, transform.position, Quaternion.Euler(Vector3.zero));
		Destroy(gameObject);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
