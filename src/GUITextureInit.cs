/*
 * Shows the texture that the current scene names in its SceneParam, and clears it when the scene
 * has no Code-tagged object. Start sets it once, and Update redoes it through Refresh whenever the
 * loaded level name changes.
 */
using UnityEngine;

public class GUITextureInit : MonoBehaviour {
	
	public string LastSceneNameOnRefresh;

	// Use this for initialization
	void  Start (){
		LastSceneNameOnRefresh=Application.loadedLevelName;
		GameObject Code = GameObject.FindGameObjectWithTag("Code");
		
		if(Code!=null)
		{
			// Presence is tested by tag but the texture is fetched by the name Code, so a scene
			// with a Code tag needs an object named Code that carries SceneParam.
			GetComponent<GUITexture>().texture = GameObject.Find("Code").GetComponent<SceneParam>().GuiTexture;
		}
		else
		{
			GetComponent<GUITexture>().texture = null ;
		}
	}
	
	// Update is called once per frame
	void  Update (){
		
		// Because names are compared, reloading the same scene does not trigger a refresh.
		if(Application.loadedLevelName!=LastSceneNameOnRefresh)
		{
			Refresh();
			LastSceneNameOnRefresh=Application.loadedLevelName;
		}
		
	}
	
	public void Refresh () {
		GameObject Code = GameObject.FindGameObjectWithTag("Code");
		
		if(Code!=null)
		{
			GetComponent<GUITexture>().texture = GameObject.Find("Code").GetComponent<SceneParam>().GuiTexture;
		}
		else
		{
			GetComponent<GUITexture>().texture = null;
		}
	}
}
