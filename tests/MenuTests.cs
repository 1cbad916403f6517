/*
 * Presses menu buttons and checks which scene loads, which dialogs show, what PlayerPrefs hold and
 * what the program prints. It also covers the paged world menus, the level buttons' looks and
 * scores, the GUI that lasts across loads and the audio manager. Buttons are GUITexture objects
 * with ClicOnGUITexture, pressed by sending OnMouseUpAsButton, and the button's name picks its
 * action, as the cases table shows. Press captures printed output, so calls such as quitting or
 * opening a page are checked as text. Scene changes are read from Application.loadedLevelName, and
 * tests that load more than once call NewCamera between loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menus' buttons, paging, the world menu, the lasting GUI and the audio.
public class MenuTests : Scene
{
	/// <summary>
	/// Runs one frame before each test; no level is in play unless a test sets one up.
	/// </summary>
	public MenuTests () { Host.Run (1); }

	static Texture Art (string name) { return new Texture { name = name }; }

	/// <summary>
	/// Makes a clickable button, at the top level or under parent, with a hover texture named after
	/// the button.
	/// </summary>
	static GameObject Button (string name, GameObject parent = null)
	{
		GameObject button = parent == null ? Make (name, typeof (GUITexture), typeof (ClicOnGUITexture)) : Child (parent, name, typeof (GUITexture), typeof (ClicOnGUITexture));
		button.GetComponent<ClicOnGUITexture> ().HoverTexture = Art (name + "Hover");
		return button;
	}

	// Presses a button; what it loads, the program prints.
	static string Press (string name, string sceneName = null)
	{
		GameObject button = Button (name);
		button.GetComponent<ClicOnGUITexture> ().SceneName = sceneName;
		return Output (() => button.SendMessage ("OnMouseUpAsButton"));
	}

	[Fact]
	public void SoundButtonsToggleMusicAndEffects ()
	{
		GameObject music = Button ("GUITextureMusic");
		ClicOnGUITexture click = music.GetComponent<ClicOnGUITexture> ();
		click.BasicTexture = Art ("On");
		click.AltBasicTexture = Art ("Off");
		click.AltHoverTexture = Art ("OffHover");
		GameObject mute = Button ("GUITextureMute");
		AudioManager audio = Manager.GetComponent<AudioManager> ();
		Host.Run (1);
		// A music click mutes the music and swaps the basic and alternate textures; the texture
		// shown becomes the alternate hover art.
		music.SendMessage ("OnMouseUpAsButton");
		Host.Run (1);

		Assert.True (audio.Musicmute && audio.Music.mute);
		Assert.Equal ("OffHover", music.GetComponent<GUITexture> ().texture.name);
		Assert.Equal ("Off", click.BasicTexture.name);
		Assert.Equal ("On", click.AltBasicTexture.name);
		// A second click unmutes the music and swaps the textures back.
		music.SendMessage ("OnMouseUpAsButton");
		Host.Run (1);
		Assert.False (audio.Musicmute || audio.Music.mute);
		Assert.Equal ("On", click.BasicTexture.name);

		// The mute button mutes the manager and darkens its red channel to 48/255; pressing it
		// again unmutes and restores the channel to 1.
		mute.SendMessage ("OnMouseUpAsButton");
		Assert.True (audio.mute);
		Assert.Equal (48f / 255f, mute.GetComponent<GUITexture> ().color.r);
		mute.SendMessage ("OnMouseUpAsButton");
		Assert.False (audio.mute);
		Assert.Equal (1, mute.GetComponent<GUITexture> ().color.r);
	}

	[Fact]
	public void NextLoadsTheNextLevelTheWorldTransitionOrTheEnd ()
	{
		// Scene names join world and level, so level 3 of world 1 leads to World14.
		Level (1, 3, 1);
		Press ("GUITextureNext");
		Assert.Equal ("World14", Application.loadedLevelName);
		// On each of the next two frames there is exactly one loading screen, and the loading flag
		// is off afterwards.
		Host.Run (1);
		Assert.Single (Named ("GUILoading(Clone)"));
		Host.Run (1);
		Assert.Single (Named ("GUILoading(Clone)"));
		Assert.False (Manager.GetComponent<LoadingScreen> ().loading_on);

		NewCamera ();
		// After level 16 of world 2, Next goes to the world 2 to 3 transition and leaves End at 0;
		// after level 16 of world 3 it loads End and saves End as 1.
		Level (2, 16, 1);
		Press ("GUITextureNext");
		Assert.Equal ("WorldMenu2to3", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("End"));
		NewCamera ();
		Level (3, 16, 1);
		Press ("GUITextureNext");
		Assert.Equal ("End", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("End"));
	}

	[Fact]
	public void NavigationButtonsLoadTheirScenes ()
	{
		// Each case gives the button, the SceneName set on it or null, and the expected scene;
		// every case runs in level 7 of world 2, so Retry reloads World27.
		string[][] cases = {
			new[] { "GUITextureBack", null, "FirstScene" }, new[] { "GUITextureBackMenu", "WorldMenu2", "WorldMenu2" },
			new[] { "GUITexturePlay", null, "WorldPack1" }, new[] { "GUITextureMenu", null, "WorldMenu2" },
			new[] { "GUITextureInfo", null, "Info" }, new[] { "GUIBallLevel7", "World27", "World27" },
			new[] { "GUITextureRetry", null, "World27" },
		};
		foreach (string[] c in cases) {
			NewCamera ();
			Level (2, 7, 1);
			Press (c [0], c [1]);
			Assert.Equal (c [2], Application.loadedLevelName);
		}
		// Once End is saved as 1, Info and Menu both load End.
		PlayerPrefs.SetInt ("End", 1);
		NewCamera ();
		Press ("GUITextureInfo");
		Assert.Equal ("End", Application.loadedLevelName);
		NewCamera ();
		Press ("GUITextureMenu");
		Assert.Equal ("End", Application.loadedLevelName);
	}

	[Fact]
	public void InterstitialsOnlyInTheFreeVersionAndAtMostEvery45Seconds ()
	{
		// The paid version asks for no ad, and neither does the free one while its ad listener is
		// disabled.
		LevelInPlay ();
		Host.Run (2500);
		Assert.DoesNotContain ("showAd", Press ("GUITextureRetry"));
		Manager.GetComponent<Version> ().Free = true;
		Manager.GetComponent<AdBuddizListener> ().enabled = false;
		NewCamera ();
		Assert.DoesNotContain ("showAd", Press ("GUITextureRetry"));
		Manager.GetComponent<AdBuddizListener> ().enabled = true;
		NewCamera ();
		// With the listener on, Retry in the free version shows an ad; a retry 2000 frames later
		// is too soon, and one 2300 frames after the ad shows another.
		Assert.Contains ("showAd", Press ("GUITextureRetry"));
		NewCamera ();
		Host.Run (2000);
		Assert.DoesNotContain ("showAd", Press ("GUITextureRetry"));
		NewCamera ();
		Host.Run (300);
		Assert.Contains ("showAd", Press ("GUITextureRetry"));
	}

	GameObject Dialog (string name, string tag)
	{
		// A dialog is a tagged object whose Question, Yes and No children start hidden.
		GameObject dialog = Make (name);
		dialog.tag = tag;
		foreach (string part in new[] { "Question", "Yes", "No" }) Child (dialog, part).SetActive (false);
		return dialog;
	}

	/// <summary>
	/// A dialog counts as shown only when every transform FindChildren returns is active itself,
	/// not just through its parent.
	/// </summary>
	static bool Shown (GameObject dialog) { return dialog.transform.FindChildren ().All (t => t.gameObject.activeSelf); }

	[Fact]
	public void ConfirmingDeletesTheSavedData ()
	{
		GameObject confirm = Dialog ("GUIConfirm", "Untagged");
		PlayerPrefs.SetInt ("World1", 5);
		// Deleting asks first; only Yes clears the saved World1 progress, hides the dialog and
		// loads WorldMenu1.
		Press ("GUIDeleteUserData");
		Assert.True (Shown (confirm));
		Press ("GUIYes");

		Assert.Equal (0, PlayerPrefs.GetInt ("World1"));
		Assert.DoesNotContain (confirm.transform.FindChildren (), t => t.gameObject.activeSelf);
		Assert.Equal ("WorldMenu1", Application.loadedLevelName);
	}

	[Fact]
	public void DialogButtonsShowAndHideTheirDialogs ()
	{
		GameObject quit = Dialog ("GUIConfirm", "Untagged"), rate = Dialog ("GUIRate", "Confirm"), buy = Dialog ("GUIBuy", "ConfirmBuy");
		// Exit opens the untagged confirm dialog, whose Yes quits; No hides the first child of the
		// dialog tagged Confirm.
		Press ("GUITextureExit");
		Assert.True (Shown (quit));
		Assert.Contains ("Application.Quit", Press ("GUIQuitYes"));
		rate.transform.GetChild (0).gameObject.SetActive (true);
		Press ("GUINo");
		Assert.False (rate.transform.GetChild (0).gameObject.activeSelf);

		// Closing an ad opens the ConfirmBuy dialog; ExitBuy hides it, and YesBuy opens a market
		// page and hides it as well.
		Press ("GUITextureCloseAd");
		Assert.True (Shown (buy));
		Press ("GUITextureExitBuy");
		Assert.False (buy.transform.GetChild (0).gameObject.activeSelf);
		Press ("GUITextureCloseAd");
		Assert.Contains ("market://details?id=com.MineNo.PuzzleNuts", Press ("GUITextureYesBuy"));
		Assert.False (buy.transform.GetChild (0).gameObject.activeSelf);

		// In the free version, Rate Yes opens its page, saves Rated as 1 and hides the rate
		// dialog.
		Manager.GetComponent<Version> ().Free = true;
		rate.transform.GetChild (0).gameObject.SetActive (true);
		Assert.Contains ("PuzzleNutsFree", Press ("GUIRateYes"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.False (rate.transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void LinkButtonsOpenPagesAndAskTheServices ()
	{
		// Each of these link buttons prints an Application.OpenURL call, while the gift button
		// calls its binding instead.
		foreach (string link in new[] { "GUITextureiOS", "GUITextureKick", "GUITextureAndroid", "GUITextureBuy", "GUITextureKongregate" })
			Assert.Contains ("Application.OpenURL", Press (link));
		Assert.Contains ("GiftizBinding.buttonClicked", Press ("GUITextureGiftiz"));
		// The debug button saves 15 as the progress of worlds 1 to 3, unlocks worlds 2 and 3 and
		// loads WorldMenu1.
		Press ("GUIDebug");
		Assert.Equal (new[] { 15, 1, 15, 1, 15 }, new[] { "World1", "WorldUnlocked2", "World2", "WorldUnlocked3", "World3" }.Select (PlayerPrefs.GetInt));
		Assert.Equal ("WorldMenu1", Application.loadedLevelName);
	}

	[Fact]
	public void DisabledButtonsIgnoreClicksAndTheCursorOverTheGuiIsMarked ()
	{
		// With Disable set, the button ignores both click and hover: no scene loads and the GUI's
		// cursor flag stays false; with only DisableMove set, the click is still ignored.
		GameObject back = Button ("GUITextureBack");
		back.GetComponent<ClicOnGUITexture> ().Disable = true;
		back.SendMessage ("OnMouseUpAsButton");
		back.SendMessage ("OnMouseOver");
		Assert.Equal ("", Application.loadedLevelName);
		Assert.False (Gui.GetComponent<UniqueSurvivor> ().CursorOnGui);
		back.GetComponent<ClicOnGUITexture> ().Disable = false;
		back.GetComponent<ClicOnGUITexture> ().DisableMove = true;
		back.SendMessage ("OnMouseUpAsButton");
		Assert.Equal ("", Application.loadedLevelName);

		back.GetComponent<ClicOnGUITexture> ().DisableMove = false;
		// After 10 frames, a hover marks the cursor as over the GUI and records the current
		// Time.time.
		Host.Run (10);
		back.SendMessage ("OnMouseOver");
		Assert.True (Gui.GetComponent<UniqueSurvivor> ().CursorOnGui);
		Assert.Equal (Time.time, Gui.GetComponent<UniqueSurvivor> ().LastTimeCursorOnGUI);
	}

	// Four menu pages under a swipe area, and the page indicator.
	GameObject Pages (out GameObject indicator)
	{
		// The four pages sit one unit apart on x, each with its target at its start position, and
		// only the first is Active; the indicator gets one GUIPage texture per page.
		GameObject pages = Make ("Pages", typeof (DragDetector));
		for (int i = 1; i <= 4; i++) {
			GameObject page = Child (pages, "GUIMainMenu" + i, typeof (Rigidbody), typeof (GUIGoToPointByVelocity), typeof (GUITexture));
			page.tag = "Menu";
			page.rigidbody.useGravity = false;
			page.transform.localPosition = new Vector3 (i - 1, 0, 0);
			page.GetComponent<GUIGoToPointByVelocity> ().Target = new Vector3 (i - 1, 0, 0);
			page.GetComponent<GUIGoToPointByVelocity> ().Active = i == 1;
		}
		indicator = Make ("Indicator");
		indicator.tag = "Page";
		for (int i = 1; i <= 4; i++) Child (indicator, "GUIPage" + i, typeof (GUITexture));
		RefreshPages refresh = indicator.AddComponent<RefreshPages> ();
		refresh.Select = Art ("Select");
		refresh.NoSelect = Art ("NoSelect");
		return pages;
	}

	/// <summary>
	/// Reads the indicator textures' names in child order; Select marks the current page.
	/// </summary>
	static string[] Lit (GameObject indicator)
	{
		return indicator.transform.FindChildren ().Select (t => t.GetComponent<GUITexture> ().texture.name).ToArray ();
	}

	static GUIGoToPointByVelocity Page (GameObject pages, int i)
	{
		return pages.transform.FindChild ("GUIMainMenu" + i).GetComponent<GUIGoToPointByVelocity> ();
	}

	[Fact]
	public void ASwipeLeftOnTheFirstPageShowsTheSecond ()
	{
		GameObject indicator, pages = Pages (out indicator);
		Host.Run (1);
		Assert.Equal ("Select", Lit (indicator) [0]);
		// A touch that only begins does not set Go on the first page; six frames moving 30 pixels
		// left and then an ended touch switch to page 2, light the second indicator and set Go on
		// page 1.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		Host.Run (1);
		Assert.False (Page (pages, 1).Go);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (-30, 0) } };
		Host.Run (6);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Host.Run (1);
		// Clears the touches so later frames see none.
		Input.touches = new Touch[0];

		Assert.True (Page (pages, 2).Active);
		Assert.False (Page (pages, 1).Active);
		Assert.Equal (new[] { "NoSelect", "Select", "NoSelect", "NoSelect" }, Lit (indicator));
		Assert.True (Page (pages, 1).Go);
	}

	[Fact]
	public void WorldButtonsPageTheMenusWhichMoveAndHideOffScreen ()
	{
		GameObject indicator, pages = Pages (out indicator);
		// After Next is pressed, this component disables the textures of the page that moves off
		// screen and of the buttons on it.
		pages.AddComponent<GUIDisableAllChildrenIfOutOfScreen> ();
		GameObject next = Button ("GUITextureNextWorld", pages.transform.FindChild ("GUIMainMenu1").gameObject);
		GameObject back = Button ("GUITextureBackWorld", pages.transform.FindChild ("GUIMainMenu2").gameObject);
		Host.Run (1);
		next.SendMessage ("OnMouseUpAsButton");
		Assert.True (Page (pages, 2).Active && !Page (pages, 1).Active);
		Assert.Equal ("Select", Lit (indicator) [1]);
		// After 100 frames, page 2 is at the origin and page 1 at x -1, one unit left, so page 1
		// and its Next button are disabled while page 2 stays enabled.
		Host.Run (100);

		Assert.True (Page (pages, 2).transform.position.magnitude < 0.01f);
		Assert.True (Mathf.Abs (Page (pages, 1).transform.position.x + 1) < 0.01f);
		Assert.False (Page (pages, 1).GetComponent<GUITexture> ().enabled);
		Assert.False (next.GetComponent<GUITexture> ().enabled);
		Assert.True (Page (pages, 2).GetComponent<GUITexture> ().enabled);
		// Pressing Next again keeps page 2, and Back on page 2 returns to page 1 and to the first
		// indicator.
		next.SendMessage ("OnMouseUpAsButton");
		Assert.True (Page (pages, 2).Active);
		back.SendMessage ("OnMouseUpAsButton");
		Assert.True (Page (pages, 1).Active && !Page (pages, 2).Active);
		Assert.Equal ("Select", Lit (indicator) [0]);
	}

	// A world menu page; world 1's first three levels are done, with these saved scores.
	static GameObject WorldMenu (int thirdScore)
	{
		// Keys join World, the world number, the level number and Acorn; the third level's score
		// comes from the parameter.
		PlayerPrefs.SetInt ("World1", 3);
		PlayerPrefs.SetInt ("World11Acorn", 10);
		PlayerPrefs.SetInt ("World12Acorn", 8);
		PlayerPrefs.SetInt ("World13Acorn", thirdScore);
		GameObject menu = Make ("GUIMainMenu1");
		menu.tag = "Menu";
		return menu;
	}

	[Fact]
	public void TheWorldMenuNumbersLocksAndMarksItsLevels ()
	{
		GameObject menu = WorldMenu (4);
		GameObject levels = Child (menu, "Levels");
		GUILevelsTextureAssign looks = levels.AddComponent<GUILevelsTextureAssign> ();
		looks.WorldName = 1;
		looks.Basic = Art ("Basic");
		looks.Basic1 = Art ("Basic1");
		looks.Basic2 = Art ("Basic2");
		looks.Basic3 = Art ("Basic3");
		// Five level buttons of world 1, each with a Number text and a font named Grey for the
		// disabled look.
		for (int i = 1; i <= 5; i++) {
			GameObject level = Button ("GUIBallLevel" + i, levels);
			level.AddComponent<LevelCheck> ().Level = i;
			level.GetComponent<LevelCheck> ().World = 1;
			level.GetComponent<LevelCheck> ().DisabledFont = new Font { name = "Grey" };
			Child (level, "Number", typeof (GUIText));
		}
		FillHidden hidden = Child (menu, "Hidden", typeof (FillHidden)).GetComponent<FillHidden> ();
		hidden.MaxLevel = 16;
		hidden.WorldName = 1;
		Host.Run (2);

		// Scores 10, 8 and 4 give Basic3, Basic2 and Basic1; level 4, open but unplayed, and the
		// locked level 5 both show Basic.
		string[] looksOf = levels.transform.Cast<Transform> ().Select (t => t.GetComponent<GUITexture> ().texture.name).ToArray ();
		Assert.Equal (new[] { "Basic3", "Basic2", "Basic1", "Basic", "Basic" }, looksOf);
		// Each of the three done levels reaches tier one in LevelPerfectData, while level 2's
		// score of 8 misses the third tier.
		Assert.Equal (new[] { 1, 1, 1 }, Manager.GetComponent<LevelPerfectData> ().Stars [0].Select (tier => tier [0]));
		Assert.Equal (0, Manager.GetComponent<LevelPerfectData> ().Stars [0] [1] [2]);
		Transform fifth = levels.transform.GetChild (4), fourth = levels.transform.GetChild (3);
		// Level 5 stays disabled with its number 5 in the grey font, while level 4 is enabled.
		Assert.True (fifth.GetComponent<ClicOnGUITexture> ().Disable);
		Assert.False (fourth.GetComponent<ClicOnGUITexture> ().Disable);
		Assert.Equal ("5", fifth.FindChild ("Number").GetComponent<GUIText> ().text);
		Assert.Equal ("Grey", fifth.FindChild ("Number").GetComponent<GUIText> ().font.name);
		// With MaxLevel 16, the filler holds 12 children, and the first sits at (0.44, 0.4, 2).
		Assert.Equal (12, hidden.transform.childCount);
		Vector3 first = hidden.transform.GetChild (0).position;
		Assert.True ((first - new Vector3 (0.44f, 0.4f, 2)).magnitude < 0.001f, first.ToString ());
	}

	[Fact]
	public void MedalsAndCountersSumTheSavedScores ()
	{
		GameObject menu = WorldMenu (3);
		// The World21 score belongs to world 2, so the world counter reads 10 + 8 + 3 = 21 without
		// it, while the pack counter over worlds 1 and 2 shows 316/316.
		PlayerPrefs.SetInt ("World21Acorn", 999);
		PlayerPrefs.SetInt ("World11Bonus", 2);
		PlayerPrefs.SetInt ("World12Bonus", 3);
		FillPerfect medals = Child (menu, "Medals", typeof (FillPerfect)).GetComponent<FillPerfect> ();
		medals.Pallier = 1;
		medals.LevelPerWorld = 16;
		medals.CurrentWorld = 1;
		GUIWorldAcornCounter world = Make ("World", typeof (GUIText), typeof (GUIWorldAcornCounter)).GetComponent<GUIWorldAcornCounter> ();
		world.LevelPerWorld = 16;
		world.CurrentWorld = 1;
		GUIPackAcornCounter pack = Make ("Pack", typeof (GUIText), typeof (GUIPackAcornCounter)).GetComponent<GUIPackAcornCounter> ();
		pack.LevelPerWorld = 16;
		pack.FirstWorld = 1;
		pack.LastWorld = 2;
		GUIWorldBonusCounter bonus = Make ("Bonus", typeof (GUIText), typeof (GUIWorldBonusCounter)).GetComponent<GUIWorldBonusCounter> ();
		bonus.LevelPerWorld = 16;
		bonus.CurrentWorld = 1;
		Host.Run (1);

		// At tier 1, the scores 10 and 8 earn crowns and 3 does not, so two tier one stars are
		// counted.
		Assert.Equal (new[] { "GUICouronne1(Clone)", "GUICouronne1(Clone)", "GUIPasCouronne1(Clone)" }, medals.transform.Cast<Transform> ().Select (t => t.name));
		Assert.Equal (2, Manager.GetComponent<LevelPerfectData> ().Stars [0] [0].Sum ());
		Assert.Equal ("21/161", world.guiText.text);
		Assert.Equal ("316/316", pack.guiText.text);
		// The bonus counter adds the saved bonuses, 2 + 3 = 5.
		Assert.Equal ("5 / 48", bonus.guiText.text);
	}

	[Fact]
	public void TheGuiOutlivesLoadsAndFollowsTheLevel ()
	{
		// Before a level loads, the exit button is hidden and the title has no texture.
		GameObject exit = Child (Gui, "GUITextureExit", typeof (GUITexture), typeof (GUIExit));
		GameObject title = Child (Gui, "GUITextureTitle", typeof (GUITexture), typeof (GUITextureInit));
		Host.Run (1);
		Assert.False (exit.GetComponent<GUITexture> ().enabled);
		Assert.Null (title.GetComponent<GUITexture> ().texture);

		// After loading World11 with a level in play, a second GUI-tagged survivor destroys itself
		// while the first GUI and its children remain; the exit shows and the title takes the
		// level's GuiTexture.
		Application.LoadLevel ("World11");
		NewCamera ();
		LevelInPlay ();
		Code.GuiTexture = Art ("Forest");
		GameObject copy = Make ("GUI", typeof (UniqueSurvivor));
		copy.tag = "GUI";
		Host.Run (1);

		Assert.True (Gui && exit);
		Assert.True (copy == null, "a later GUI removes itself");
		Assert.True (exit.GetComponent<GUITexture> ().enabled);
		Assert.Equal ("Forest", title.GetComponent<GUITexture> ().texture.name);
	}

	[Fact]
	public void OneManagerLoopsTheMusicAndPlaysSoundsAtTheCamera ()
	{
		// The manager's music loops, is playing and is a child of the manager; a sound played at a
		// point is parented to the camera and tagged AudioSource.
		AudioManager audio = Manager.GetComponent<AudioManager> ();
		Assert.True (audio.Music.loop && audio.Music.isPlaying);
		Assert.Equal (Manager.transform, audio.Music.transform.parent);
		AudioSource sound = audio.Play (audio.Sounds [0], new Vector3 (1, 2, 3));
		Assert.Equal (Camera.transform, sound.transform.parent);
		Assert.Equal ("AudioSource", sound.tag);
		// Twenty-six frames outlast the first clip, so its sound object is gone.
		Host.Run (26);
		Assert.True (sound == null, "a sound goes after its clip's length");

		// After another load, a second AudioManager removes itself, leaving one music object.
		Application.LoadLevel ("World12");
		NewCamera ();
		GameObject second = Make ("AudioManager", typeof (AudioManager));
		Host.Run (1);
		Assert.True (second == null && Manager && audio.Music);
		Assert.Single (Named ("Audio: Music"));

		// While muted, Play returns null and creates no sound object.
		audio.mute = true;
		Assert.Null (audio.Play (audio.Sounds [0], Camera.transform));
		Assert.Empty (Named ("Audio: Click"));
	}
}
