	/*
	 * Highlights the page indicator for the active menu page: it takes the first "Menu"-tagged
	 * object whose GUIGoToPointByVelocity is Active and, by that object's name, sets Select on one
	 * GUIPage child and NoSelect on the other three. Start runs it once, and the public Refresh
	 * can be called again after the active page changes.
	 */
	using UnityEngine;
	
	public class RefreshPages : MonoBehaviour {
	
	public Texture Select;
	public Texture NoSelect;
	
	// Use this for initialization
	void Start () {
	Refresh();	
	}
	
	//On la met dans un objet utilisé par plusieurs scripts
	public void Refresh() {
		//cherche l'objet actif
		GameObject ActiveObject = null;
		GameObject[] MenusPages = GameObject.FindGameObjectsWithTag("Menu");
		foreach(GameObject m in MenusPages) { 
			if(m.GetComponent<GUIGoToPointByVelocity>().Active) {
				ActiveObject = m;
			// The loop stops at the first active page, so if several are active only the first one
			// found decides the highlight.
			break; //une seule page active a la fois
			}
		}
		
		// The name picks the indicator: Menu1 and Pack1 select GUIPage1, Menu2 and Pack2 select
		// GUIPage2, Menu3 selects GUIPage3 and Menu4 selects GUIPage4.
		switch(ActiveObject.name){
			case "GUIMainMenu1":
				// Each indicator is looked up by its exact child name under this object's
				// transform through GameplayTools.FindChildByName on every call.
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
			case "GUIMainMenu2":
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
				
			// Pack pages share indicators with the menu pages, so switching between GUIMainMenu1
			// and GUIMainPack1 leaves the highlight on GUIPage1.
			case "GUIMainPack1":
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
			case "GUIMainPack2":
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
			case "GUIMainMenu3":
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
			case "GUIMainMenu4":
				GameplayTools.FindChildByName(transform,"GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
				GameplayTools.FindChildByName(transform,"GUIPage4").GetComponent<GUITexture>().texture = Select;
				GameplayTools.FindChildByName(transform,"GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
				break;
				
			// Any other name only sets GUIPage1 to Select and leaves the other three textures as
			// they were.
			default:
				GameplayTools.FindChildByName(transform,"GUIPage1").GetComponent<GUITexture>().texture = Select;
				break;
		}
	}
}
