/*
 * Shows saved acorns over the maximum for a range of worlds as "n/max". Both sums run over worlds
 * FirstWorld to LastWorld inclusive and levels 1 to LevelPerWorld. The maximum adds each level's
 * index-2 threshold from LevelPerfectData, and the shown count is capped at that maximum. An empty
 * range, with FirstWorld above LastWorld, shows "0/0".
 */
using UnityEngine;

public class GUIPackAcornCounter : MonoBehaviour {

    public int LevelPerWorld;
    public int FirstWorld, LastWorld;
	// Use this for initialization
	void  Start (){
        int AcornNb = 0;
        for (int i = FirstWorld; i <= LastWorld; i++)
        {
            for (int j = 1; j <= LevelPerWorld; j++)
            {
                // Keys join world and level with no separator, so world 1 level 3 reads
                // "World13Acorn"; absent keys count as 0.
                AcornNb +=PlayerPrefs.GetInt("World"+i.ToString()+j.ToString()+"Acorn");
            }
        }
        int MaxAcorn = 0;
        for (int i = FirstWorld; i <= LastWorld; i++)
        {
            for (int j = 1; j <= LevelPerWorld; j++)
            {
                MaxAcorn += GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[i-1][2][j-1];
            }
        }
        // The cap keeps counts stored above the top thresholds from ever showing more than the
        // maximum.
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
