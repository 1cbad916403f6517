/*
 * For one tier (Pallier), places a GUICouronne marker on each level whose saved acorn count meets
 * that tier's threshold and marks the star in LevelPerfectData; other unlocked levels get a
 * GUIPasCouronne marker instead.
 */
using UnityEngine;

public class FillPerfect : MonoBehaviour {
public bool Acorn;
public int Pallier;
public int LevelPerWorld;
public int CurrentWorld;
public int TotalStar; 

	// Use this for initialization
	void Start () {
	int NbLevelUnlocked = PlayerPrefs.GetInt("World"+CurrentWorld)+1;
	for(int i = 1; i <= LevelPerWorld; i++)
	{
		// Keys join world and level number, so world 2 level 3 reads "World23Acorn".
		if(PlayerPrefs.GetInt("World"+CurrentWorld+i+"Acorn") >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[CurrentWorld-1][Pallier-1][i-1])
		{
			// z is 5-Pallier, so higher tiers sit closer. Level 6 maps to grid cell X 1, Y 1.
			GameObject Mask = Instantiate(Resources.Load("GUICouronne"+Pallier), new Vector3(0, 0, 5-Pallier), Quaternion.Euler(Vector3.zero)) as GameObject;
			Mask.GetComponent<MenuCoord>().X = (i-1)%4;
			Mask.GetComponent<MenuCoord>().Y = (i-1)/4;	
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[CurrentWorld-1][Pallier-1][i-1] = 1;
			Mask.transform.parent = transform;	
		}		
		else if(i < NbLevelUnlocked)
		{
			GameObject Mask = Instantiate(Resources.Load("GUIPasCouronne"+Pallier), new Vector3(0, 0, 5-Pallier), Quaternion.Euler(Vector3.zero)) as GameObject;
			Mask.GetComponent<MenuCoord>().X = (i-1)%4;
			Mask.GetComponent<MenuCoord>().Y = (i-1)/4;	
			Mask.transform.parent = transform;			
		}
	}
	}
	// Update is called once per frame
	void Update () {
	}
}
