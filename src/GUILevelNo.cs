/*
 * Shows the level label as "World-LevelNo", for example 2-5, read once at start from SceneParam on
 * the Code-tagged object.
 */
using UnityEngine;

public class GUILevelNo : MonoBehaviour {
	
	void  Start (){
		 SceneParam _SceneParam;
         _SceneParam = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
		guiText.text = _SceneParam.World+"-"+_SceneParam.LevelNo.ToString();
	}
	
	void  Update (){
	
	}
}
