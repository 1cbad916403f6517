/*
 * Drives every clickable GUITexture button, choosing its action by the GameObject's name. Start
 * swaps in Chinese textures if needed and, for the music button, swaps the normal and alternate
 * texture pairs when music is already muted, so the icon matches that state. A click is ignored
 * while Disable or DisableMove is set; DragDetector sets DisableMove during a swipe. Otherwise the
 * click shows the hover texture, plays the first sound, then runs the action for that name.
 * Several actions call InvokeInterstital before loading a scene.
 */
using UnityEngine;
public class ClicOnGUITexture : MonoBehaviour {
public string SceneName;
public Texture BasicTexture;
public Texture HoverTexture;
public Texture ChineseBasicTexture;
public Texture ChineseHoverTexture; 
public Texture AltBasicTexture;
public Texture AltHoverTexture;
public bool Disable;
public bool DisableMove;
void Start () {
	// The swap happens only when a Chinese texture is assigned, so buttons without one keep their
	// default art.
	if(GameObject.FindGameObjectWithTag("Manager").GetComponent<Version>().Chinese && ChineseBasicTexture != null)
	{
		GetComponent<GUITexture>().texture = ChineseBasicTexture;
		BasicTexture = ChineseBasicTexture;
		HoverTexture = ChineseHoverTexture;
	}
	if(name == "GUITextureMusic")
	{
		AudioManager Audiomanager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		if(Audiomanager.Musicmute)
		{
			//La musique est coupée il faut afficher le 'Escape' par défaut, il faut changer le Hover
				GetComponent<GUITexture>().texture = AltBasicTexture;
				// Swaps the two pairs so that Basic and Hover always describe the current state,
				// and Alt holds the other one.
				Texture tempTxt = BasicTexture;
				Texture tempTxt2 = HoverTexture;
				BasicTexture = AltBasicTexture;
				HoverTexture = AltHoverTexture;
				AltBasicTexture = tempTxt;
				AltHoverTexture = tempTxt2;			
		}
	}
}

void OnMouseUpAsButton()
{
if(Disable || DisableMove)
	return;
GetComponent<GUITexture>().texture = HoverTexture;
AudioManager am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
// The click sound plays at the main camera's transform for every button, before its action runs.
am.Play(am.Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 2, 1);
if(name == "GUITextureMusic")
{
	// Both branches swap the same two pairs and differ only in the flag, so each click toggles
	// both the music state and the icon set.
	if(!am.Musicmute)
	{
			am.Musicmute = true;
			GetComponent<GUITexture>().texture = AltHoverTexture;
			Texture tempTxt = BasicTexture;
			Texture tempTxt2 = HoverTexture;
			BasicTexture = AltBasicTexture;
			HoverTexture = AltHoverTexture;
			AltBasicTexture = tempTxt;
			AltHoverTexture = tempTxt2;					
	}
	else
	{
			am.Musicmute = false;
			GetComponent<GUITexture>().texture = AltHoverTexture;
			Texture tempTxt = BasicTexture;
			Texture tempTxt2 = HoverTexture;
			BasicTexture = AltBasicTexture;
			HoverTexture = AltHoverTexture;
			AltBasicTexture = tempTxt;
			AltHoverTexture = tempTxt2;			
	}
}
else if(name == "GUITextureMute")
	{
	if(am.mute)
		{
		am.mute = false;
		// Unmuted buttons are tinted white and muted ones dark grey; both keep alpha 128/255.
		GetComponent<GUITexture>().color = new Color(1, 1, 1, 128f/255f);					
		}
	else
		{
		am.mute = true;
		GetComponent<GUITexture>().color = new Color(48f/255f, 48f/255f, 48f/255f, 128f/255f);
		}
	}
else if(name == "GUITextureExit")
	{	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
		Child.gameObject.SetActive(true);
	}	
else if(name == "GUITextureBack")
	{	
		Application.LoadLevel("FirstScene");
	}
else if(name == "GUITextureBackMenu")
	{	
		Application.LoadLevel(SceneName);
	}
else if(name == "GUITextureiOS")
	{	
		Application.OpenURL("https://itunes.apple.com/us/app/puzzle-nuts-hd/id669237414?l=fr&ls=1&mt=8");
	}
else if(name == "GUITextureKick")
	{	
		Application.OpenURL("https://www.kickstarter.com/projects/mineno/puzzle-nuts-2-for-android-and-ios");
	}
else if(name == "GUITextureAndroid")
	{	
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.MineNo.PuzzleNuts");
	}
else if(name == "GUITextureBuy")
	{	
		Application.OpenURL("market://details?id=com.MineNo.PuzzleNuts");
	}	
else if(name == "GUITextureYesBuy")
	{	
		Application.OpenURL("market://details?id=com.MineNo.PuzzleNuts");
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.FindGameObjectWithTag("ConfirmBuy").transform))
		Child.gameObject.SetActive(false);
	}	
else if(name == "GUITextureExitBuy")
	{	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.FindGameObjectWithTag("ConfirmBuy").transform))
		Child.gameObject.SetActive(false);
	}	
else if(name == "GUITextureCloseAd")
	{	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.FindGameObjectWithTag("ConfirmBuy").transform))
		Child.gameObject.SetActive(true);
	}	
else if(name == "GUITextureKongregate")
	{	
		Application.OpenURL("http://www.kongregate.com/games/MineNo/puzzlenuts");
	}	
else if(name == "GUITextureNextWorld")
	{				
		// Paging works only from the active menu page. Every page's Target.x moves by one, and the
		// page whose target reaches zero becomes active; with targets 0, 1 and 2, Next gives -1, 0
		// and 1, so the second page takes over.
		if(GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active)
		{
			GameObject[] Menus = GameObject.FindGameObjectsWithTag("Menu");
			foreach(GameObject Menu in Menus)
			{	
				Menu.GetComponent<GUIGoToPointByVelocity>().Target = new Vector3(Menu.GetComponent<GUIGoToPointByVelocity>().Target.x-1, 0, 0);
				if(Menu.GetComponent<GUIGoToPointByVelocity>().Target == Vector3.zero)
					Menu.GetComponent<GUIGoToPointByVelocity>().Active = true;
			}
			// The page that was clicked is deactivated after the loop, so only the new page stays
			// active.
			GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active = false;
		}
		GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();		
	}
else if(name == "GUITextureBackWorld")
	{				
		if(GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active)
		{
			GameObject[] Menus = GameObject.FindGameObjectsWithTag("Menu");
			foreach(GameObject Menu in Menus)
			{	
				Menu.GetComponent<GUIGoToPointByVelocity>().Target = new Vector3(Menu.GetComponent<GUIGoToPointByVelocity>().Target.x+1, 0, 0);
				if(Menu.GetComponent<GUIGoToPointByVelocity>().Target == Vector3.zero)
					Menu.GetComponent<GUIGoToPointByVelocity>().Active = true;
			}
			GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active = false;
		}
		GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();		
	}
else if(name == "GUITextureRetry")
	{	
		GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;
		GameObject[] Barrels = GameObject.FindGameObjectsWithTag("Tonneau");
		if(Barrels.Length != 0)
		{	
			// Clears the list, then records the TargetRotation of each Rotable barrel before the
			// current scene reloads.
			GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
			foreach(GameObject Barrel in Barrels)
			{
				if(Barrel.GetComponent<Rotable>() != null)
					GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Add(Barrel.GetComponent<Rotable>().TargetRotation);
			}
		}
		InvokeInterstital();					
		Application.LoadLevel(Application.loadedLevelName);
	}	
else if(name == "GUITexturePlay")
	{
		Application.LoadLevel("WorldPack1");
	}
else if(name == "GUITextureMenu")
	{			
	GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
	// With no Code object present, the click only clears the rotations and loads no scene.
	if(GameObject.FindGameObjectWithTag("Code") != null)
		{
		InvokeInterstital();		
		Application.LoadLevel("WorldMenu"+GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World);
		}
	}
else if(name == "GUITextureInfo")
	{
		InvokeInterstital();	
		// The End flag, set when the last level is finished, chooses between the Info and End
		// scenes.
		if(PlayerPrefs.GetInt("End") == 0)
			Application.LoadLevel("Info");
		else
			Application.LoadLevel("End");
	}	
else if(name.StartsWith("GUIBallLevel"))
	{
		GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().RefreshScore();
		GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;
		InvokeInterstital();		
		Application.LoadLevel(SceneName);		
	}	
else if(name == "GUIDeleteUserData")
	{	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
		Child.gameObject.SetActive(true);
	}
else if(name == "GUIYes")
	{	
		// Erases all saved progress, closes the confirm dialog and returns to the first world
		// menu.
		PlayerPrefs.DeleteAll();	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
		Child.gameObject.SetActive(false);
		Application.LoadLevel("WorldMenu1");
	}	
else if(name == "GUIQuitYes")
	{	
		Application.Quit();
	}
else if(name == "GUIRateYes")
	{	
		PlayerPrefs.SetInt("Rated", 1);
		PlayerPrefs.Save();
		// The store page opened depends on the Version Free flag.
		if(GameObject.FindGameObjectWithTag("Manager").GetComponent<Version>().Free)
			Application.OpenURL("market://details?id=com.MineNo.PuzzleNutsFree");
		else
			Application.OpenURL("market://details?id=com.MineNo.PuzzleNuts");		
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.FindGameObjectWithTag("Confirm").transform))
		Child.gameObject.SetActive(false);
	}	
else if(name == "GUINo")
	{	
		foreach(Transform Child in GameplayTools.FindChildren(GameObject.FindGameObjectWithTag("Confirm").transform))
		Child.gameObject.SetActive(false);
	}	
else if(name == "GUIDebug")
	{	
		// Sets progress to 15 in all three worlds and unlocks worlds 2 and 3.
		PlayerPrefs.SetInt("World1", 15);
		PlayerPrefs.SetInt("WorldUnlocked2", 1);
		PlayerPrefs.SetInt("World2", 15);
		PlayerPrefs.SetInt("WorldUnlocked3", 1);
		PlayerPrefs.SetInt("World3", 15);
		PlayerPrefs.Save();
		Application.LoadLevel("WorldMenu1");
	}	
else if(name == "GUITextureGiftiz")
	{			
	GiftizBinding.buttonClicked();		
	}	
else if(name == "GUITextureNext")
	{			
	GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();		
		SceneParam SceneCode = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();	
		GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;		
		// The next level's scene name is World plus the world number plus the next level number,
		// so World 2 level 5 gives "World26".
		string Path ="World"+SceneCode.World.ToString()+(SceneCode.LevelNo+1).ToString();
		// After level 16, worlds 1 and 2 lead to a transition menu such as "WorldMenu1to2"; world
		// 3 leads to End and sets the End flag that other scripts read.
		if(SceneCode.LevelNo == 16)
			{
			if(SceneCode.World < 3)
				Path ="WorldMenu"+SceneCode.World.ToString()+"to"+(SceneCode.World+1).ToString();
			else
				{
				Path = "End";
				PlayerPrefs.SetInt("End",1);
				PlayerPrefs.Save();
				}
			}
		InvokeInterstital();		
		Application.LoadLevel(Path);		
	}
}
void OnMouseOver()
{
if(Disable || DisableMove)
	return;
// Marks the cursor as over the GUI and stamps the time, but only while a GUI-tagged object exists.
if(GameObject.FindGameObjectWithTag("GUI") != null)
	{
	GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().CursorOnGui = true;
	GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().LastTimeCursorOnGUI = Time.time;
	}
}

/// <summary>
/// Fade gives half of the normal alpha of 128/255; UnFade restores it.
/// </summary>
Color Fade(Color color)
{
return new Color(color.r, color.g, color.b, 128f/255f/2);	
}
Color UnFade(Color color)
{
	return new Color(color.r, color.g, color.b, 128f/255f);	
}
void InvokeInterstital()
{
	// Shows an interstitial ad only in the Free version, only while the ad listener is enabled,
	// and at most once every 45 seconds, measured by the shared CallAds.Timer.
	if(GameObject.FindGameObjectWithTag("Manager").GetComponent<Version>().Free && GameObject.FindGameObjectWithTag("Manager").GetComponent<AdBuddizListener>().enabled && Time.time - GameObject.FindGameObjectWithTag("Manager").GetComponent<CallAds>().Timer > 45)
	{
		GameObject.FindGameObjectWithTag("Manager").GetComponent<CallAds>().Timer = Time.time;
		AdBuddizBinding.showAd ();
	}
}
}
