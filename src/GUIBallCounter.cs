using UnityEngine;

/// <summary>
/// Each frame, shows the sum of BlockCounter across all Exit-tagged objects, or empty text when
/// there are none.
/// </summary>
public class GUIBallCounter : MonoBehaviour {
public bool Active;
public int BlockCounter;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	GameObject[] Exits = GameObject.FindGameObjectsWithTag("Exit");
		if(Exits.Length != 0)
		{	
			BlockCounter = 0;
			foreach(GameObject Exit in Exits)
				{
				BlockCounter += Exit.GetComponent<ExitBlockCounter>().BlockCounter; 
				}
			GetComponent<GUIText>().text = BlockCounter.ToString();			
		}
		else
			GetComponent<GUIText>().text = string.Empty;
	}
}
