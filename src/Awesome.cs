/*
 * Once per level end, shows a rating on every child GUIText. Update waits until the counter's
 * CurrentNb equals SceneParam.AcornChecked, sets Ok so the block runs only once, then compares
 * AcornChecked with the three per-level thresholds in LevelPerfectData and writes the matching
 * message, switching fonts for the Chinese version.
 */
using UnityEngine;

public class Awesome : MonoBehaviour {
private bool Ok;
private bool Chinese;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	if(GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>().CurrentNb == GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked && !Ok)
	{	
		// Latches the check so later frames don't rewrite the texts.
		Ok = true;
		Chinese = GameObject.FindGameObjectWithTag("Manager").GetComponent<Version>().Chinese;
		GUIText[] Texts = GetComponentsInChildren<GUIText>();
		foreach(GUIText Text in Texts)
		{
			Text.enabled = true;
			// World and LevelNo are 1-based, but PerfectDataWorld is indexed from 0.
			int World = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World -1;	
			int Level = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().LevelNo-1;
			int AcornChecked = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked;				
			// Thresholds are checked from the highest tier down, so the first one met wins; with
			// tiers 5, 8 and 10, AcornChecked 9 fails tier 2 and passes tier 1, giving "Great!".
			if(AcornChecked >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[World][2][Level])
			{						
				if(Chinese)
				{
					// Texts tagged TextLit get one font resource and all other texts get the
					// other; this is repeated in each branch.
					if(Text.tag == "TextLit")
						Text.font = Resources.Load("CODE2002") as Font;	
					else	
						Text.font = Resources.Load("CODE2001") as Font;
					Text.text = "漂 亮 !";
				}
				else
					Text.text = "Awesome!";	
			}
			else if(AcornChecked >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[World][1][Level])
			{	
				if(Chinese)
				{
					if(Text.tag == "TextLit")
						Text.font = Resources.Load("CODE2002") as Font;
					else				
						Text.font = Resources.Load("CODE2001") as Font;					
					Text.text = "好 的 !";
				}
				else
					Text.text = "Great!";	
			}
			else if(AcornChecked >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[World][0][Level])
			{	
				if(Chinese)
				{
					if(Text.tag == "TextLit")
						Text.font = Resources.Load("CODE2002") as Font;	
					else	
						Text.font = Resources.Load("CODE2001") as Font;				
					Text.text = "好 !";
				}
				else
					Text.text = "Good!";	
			}
			else
			{		
				if(Chinese)
				{
					if(Text.tag == "TextLit")
						Text.font = Resources.Load("CODE2002") as Font;	
					else	
						Text.font = Resources.Load("CODE2001") as Font;				
					Text.text = "不 赖 !";							
				}
				else
					Text.text = "Not bad!"	;
			}
		}
	}
	}
}
