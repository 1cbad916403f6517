/*
 * Shows this object's GUITexture only while the loaded scene contains an object tagged Code,
 * checking at start and again whenever the loaded level name changes.
 */
using UnityEngine;

public class GUIExit: MonoBehaviour {

	/// <summary>
	/// Name of the level seen at the last check; Update compares against it to detect a scene
	/// change.
	/// </summary>
	public string LastSceneNameOnRefresh;

	// Use this for initialization
	void  Start (){
		LastSceneNameOnRefresh=Application.loadedLevelName;
		GameObject Code = GameObject.FindGameObjectWithTag("Code");
		
		if(Code!=null)
		{
			GetComponent<GUITexture>().enabled=true;
		}
		else
		{
			GetComponent<GUITexture>().enabled=false;
		}
	}
	
	// Update is called once per frame
	void  Update (){
		
		if(Application.loadedLevelName!=LastSceneNameOnRefresh)
		{
			Refresh();
			LastSceneNameOnRefresh=Application.loadedLevelName;
		}
	}
	
	/// <summary>
	/// Repeats the Start check, so other code can re-evaluate visibility without waiting for a
	/// level name change.
	/// </summary>
	public void Refresh() {
		GameObject Code = GameObject.FindGameObjectWithTag("Code");
		
		if(Code!=null)
		{
			GetComponent<GUITexture>().enabled=true;
		}
		else
		{
			GetComponent<GUITexture>().enabled=false;
		}
	}
}
