	/*
	 * Shows one score threshold: Start writes the target into each child text, and Update watches
	 * the counter's CurrentNb until it reaches that target, then shows the star texture with a
	 * sound and swaps the child fonts.
	 */
	using UnityEngine;
	
	public class ScoreStar : MonoBehaviour {
	
		public int Pallier;
		public int TempNb = -1;
		public Font FontOff;
		public Font FontLit;
		
		private bool TextOk;
		
		// Use this for initialization
		void Start () {
			GUIText[] texts = GetComponentsInChildren<GUIText>();
			foreach(GUIText t in texts) {
			// The scene numbers are 1-based, so World 1, Pallier 2 and LevelNo 3 read
			// PerfectDataWorld[0][1][2].
			t.text = GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World-1][Pallier-1][GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().LevelNo-1].ToString();
			}
		}
		
		// Update is called once per frame
		void Update () {
			// TempNb starts at -1, so the first frame normally differs; after that the threshold
			// check runs only when the count changes.
			if(TempNb != GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>().CurrentNb) {
				TempNb = GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>().CurrentNb;
				if(TempNb >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World-1][Pallier-1][GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().LevelNo-1]) {
					if(GetComponent<GUITexture>() != null) {
						// The sound plays only when the texture goes from hidden to shown; its
						// pitch is Pallier/3, so thresholds 1, 2 and 3 give about 0.33, 0.67 and
						// 1.0.
						if(GetComponent<GUITexture>().enabled==false) {
						GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play(GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Sounds[1],GameObject.FindGameObjectWithTag("MainCamera").transform.position,0.2f,Pallier/3.0f);
						}
						GetComponent<GUITexture>().enabled=true;
					}
					
					// TextOk makes the font swap run once.
					if(GetComponent<GUIText>() != null && TextOk == false) {
						TextOk = true;
						GUIText[] texts = GetComponentsInChildren<GUIText>();
						foreach(GUIText t in texts) {
							if(t.gameObject.tag == "TextLit") {
								t.font=FontLit;
							}
							else {
								t.font = FontOff;
							}
						}
					}
				}
			}	
		}
	}
