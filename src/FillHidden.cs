/*
 * Covers each locked level slot with a GUIHidden mask, filling from cell (3,3) backward, and masks
 * cell (0,0) while this world is still locked.
 */
using UnityEngine;

public class FillHidden : MonoBehaviour {

public int MaxLevel;
public int WorldName;
	// Use this for initialization
	void Start () {
	int NbLevelUnlocked = PlayerPrefs.GetInt("World"+WorldName)+1;
	// With MaxLevel 16 and a saved value of 5, six levels are open and ten masks fill the last ten
	// cells.
	for(int i = 0; i < MaxLevel - NbLevelUnlocked; i++)
	{
		GameObject Mask = Instantiate(Resources.Load("GUIHidden"), new Vector3(0, 0, 2), Quaternion.Euler(Vector3.zero)) as GameObject;
		Mask.GetComponent<MenuCoord>().X = 3-i%4;
		Mask.GetComponent<MenuCoord>().Y = 3 - i/4;
		Mask.transform.parent = transform;
	}
	// Worlds 1 and 4 never get the (0,0) lock mask.
	if(PlayerPrefs.GetInt("WorldUnlocked"+WorldName) == 0 && WorldName != 1 && WorldName != 4)
		{
		GameObject Mask = Instantiate(Resources.Load("GUIHidden"), new Vector3(0, 0, 2), Quaternion.Euler(Vector3.zero)) as GameObject;
		Mask.GetComponent<MenuCoord>().X = 0;
		Mask.GetComponent<MenuCoord>().Y = 0;
		Mask.transform.parent = transform;		
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
