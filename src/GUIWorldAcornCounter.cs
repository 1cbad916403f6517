/*
 * Shows the saved acorns for one world over that world's maximum as "n/max", once at start. The
 * count adds the PlayerPrefs value for each level from 1 to LevelPerWorld. The maximum adds each
 * level's index-2 threshold from LevelPerfectData, and the count is capped at the maximum.
 */
using UnityEngine;

public class GUIWorldAcornCounter : MonoBehaviour {

    public int LevelPerWorld;
    public int WorldNb;
    public int CurrentWorld;
	// Use this for initialization
	void  Start (){
        int AcornNb = 0;
        for (int j = 1; j <= LevelPerWorld; j++)
        {
            // For CurrentWorld 3 and level 4 the key is "World34Acorn"; missing keys read as 0.
            AcornNb +=PlayerPrefs.GetInt("World"+CurrentWorld.ToString()+j.ToString()+"Acorn");
        }
        int MaxAcorn = 0;
        for (int j = 1; j <= LevelPerWorld; j++)
        {
            MaxAcorn += GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[CurrentWorld-1][2][j-1];
        }
        if (AcornNb > MaxAcorn)
        {
            AcornNb = MaxAcorn;
        }
		guiText.text = AcornNb.ToString() + "/" +MaxAcorn.ToString() ;
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
