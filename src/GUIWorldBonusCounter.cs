using UnityEngine;

public class GUIWorldBonusCounter : MonoBehaviour {
    public int LevelPerWorld;
    public int WorldNb;
    public int CurrentWorld;
	// Use this for initialization
	void  Start (){
        int bonusNb = 0;
        for (int j = 1; j <= LevelPerWorld; j++)
        {
            // Sums the per-level bonus counts saved for this world.
            bonusNb +=PlayerPrefs.GetInt("World"+CurrentWorld.ToString()+j.ToString()+"Bonus");
        }
		// The total assumes three bonuses per level, e.g. 16 levels show "x / 48".
		guiText.text = bonusNb.ToString() + " / " + (LevelPerWorld*3).ToString();
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
