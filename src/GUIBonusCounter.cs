/*
 * Shows the scene's collected bonus count as "n / 3", read once at start from SceneParam on the
 * Code-tagged object.
 */
using UnityEngine;

public class GUIBonusCounter : MonoBehaviour {
	
	void  Start (){
		 SceneParam _SceneParam;
         _SceneParam = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
		guiText.text = _SceneParam.NbBonus.ToString() + " / 3";
	}
	
	void  Update (){
	
	}
}
