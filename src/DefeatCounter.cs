	using UnityEngine;
	
	/// <summary>
	/// Shows checked acorns against the count needed to win, for example "3/5".
	/// </summary>
	public class DefeatCounter : MonoBehaviour {
	
		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
			GameObject ScriptBlock = GameObject.FindGameObjectWithTag("Code");
			this.GetComponent<GUIText>().text = ScriptBlock.GetComponent<SceneParam>().AcornChecked + "/" + ScriptBlock.GetComponent<SceneParam>().MinAcornCheckForWin;
		}
	}
