/*
 * Drives level scenes frame by frame and checks what the player sees and steers: finger aiming of
 * barrels and the aim a retry restores, finger drags, mouse panning, hit effects, HUD counters,
 * the victory screen and hint texts. Each test builds its objects with the base class's Make and
 * Child helpers, sets touches or the mouse on Input, then advances frames with Host.Run before
 * reading transforms, texts and named objects. A retry reloads the level and destroys the scene's
 * objects, so the retry tests call NewCamera and LevelInPlay again. They also set Code.BarrelHelp
 * before building the new barrels that receive the saved aims.
 */
using UnityEngine;
using Xunit;

// Aiming, dragging, the camera, collision effects and the level's screens.
public class LevelScreenTests : Scene
{
	/// <summary>
	/// Every test here starts with a level in play.
	/// </summary>
	public LevelScreenTests () { LevelInPlay (); }

	/// <summary>
	/// Replaces all touches with one touch at (x, y) moved by (dx, dy) and runs exactly one frame;
	/// the touch stays on Input for later frames until something replaces it.
	/// </summary>
	static void Touch (TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2 (x, y), deltaPosition = new Vector2 (dx, dy) } };
		Host.Run (1);
	}

	// A barrel facing +x, turning in the screen's plane.
	GameObject AimedBarrel (bool notched)
	{
		// The 8 by 8 box on layer 8 is what the finger hits; LookRotation with up (0, 0, -1)
		// points forward along +x and up along -z, the same axis Rotable turns about, so forward
		// stays in the x-y plane.
		GameObject barrel = Make ("Barrel", typeof (BoxCollider), typeof (Rotable));
		barrel.tag = "Tonneau";
		barrel.layer = 8;
		barrel.GetComponent<BoxCollider> ().size = new Vector3 (8, 1, 8);
		barrel.transform.rotation = Quaternion.LookRotation (Vector3.right, new Vector3 (0, 0, -1));
		Rotable rotable = barrel.GetComponent<Rotable> ();
		rotable.Axe = new Vector3 (0, 0, -1);
		rotable.MoveSpeed = 50;
		rotable.Cran = notched;
		// A notched barrel also gets a RotateHelper child with no rotation of its own.
		if (notched) Child (barrel, "RotateHelper").transform.rotation = Quaternion.identity;
		return barrel;
	}

	[Fact]
	public void AFingerAimsTheBarrelAndRetryRestoresItsAim ()
	{
		GameObject barrel = AimedBarrel (false);
		GameObject retry = Make ("GUITextureRetry", typeof (GUITexture), typeof (ClicOnGUITexture));
		Host.Run (1);
		// The touch begins at (700, 384), right of and level with (512, 384), and moves to (512,
		// 600), straight above that point, which leaves the barrel facing up.
		Touch (TouchPhase.Began, 700, 384);
		Touch (TouchPhase.Moved, 512, 600);
		Near (Vector3.up, barrel.transform.forward);

		// Retry stores one barrel rotation in the manager's Hand and reloads the level, which
		// destroys the barrel.
		retry.SendMessage ("OnMouseUpAsButton");
		Assert.Single (Manager.GetComponent<Hand> ().BarrelRotations);
		Assert.True (barrel == null, "the level reloads");
		NewCamera ();
		LevelInPlay ();
		// The rebuilt barrel faces +x again; with BarrelHelp set, its first frame turns it back to
		// the stored aim and empties the stored list.
		Code.BarrelHelp = true;
		barrel = AimedBarrel (false);
		// Clears the touch left over from the drag so it cannot aim the new barrel.
		Input.touches = new Touch[0];
		Host.Run (1);

		Near (Vector3.up, barrel.transform.forward);
		Assert.Empty (Manager.GetComponent<Hand> ().BarrelRotations);
	}

	// A plain barrel at 90 degrees, first in the tag search, then two aimed ones.
	static GameObject[] Barrels (float aimA, float aimB)
	{
		GameObject[] barrels = { Make ("Plain"), Make ("A", typeof (Rotable)), Make ("B", typeof (Rotable)) };
		float[] angles = { 90, aimA, aimB };
		for (int i = 0; i < 3; i++) {
			barrels [i].tag = "Tonneau";
			barrels [i].transform.eulerAngles = new Vector3 (0, 0, angles [i]);
		}
		return barrels;
	}

	[Fact]
	public void AfterAWinRetryPutsEachAimedBarrelBackAtItsOwnAngle ()
	{
		Barrels (60, 0);
		// Setting 99 checked acorns and running 60 frames puts the level past a win before Retry
		// is pressed.
		Code.AcornChecked = 99;
		Host.Run (60);
		GameObject retry = Make ("GUITextureRetry", typeof (GUITexture), typeof (ClicOnGUITexture));
		Host.Run (1);
		retry.SendMessage ("OnMouseUpAsButton");
		NewCamera ();
		LevelInPlay ();
		Code.BarrelHelp = true;
		GameObject[] barrels = Barrels (0, 0);
		Host.Run (1);

		// A gets back its 60 degrees about z and B its 0, although the plain 90 degree barrel
		// comes first, so each aimed barrel gets its own angle.
		Near (Quaternion.Euler (0, 0, 60) * Vector3.up, barrels [1].transform.up);
		Near (Vector3.up, barrels [2].transform.up);
	}

	[Fact]
	public void ANotchedBarrelSnapsToTheNearestStep ()
	{
		GameObject barrel = AimedBarrel (true);
		Host.Run (1);
		Touch (TouchPhase.Began, 700, 384);
		// The finger ends 173.2 right of and 100 above (512, 384), a 30 degree aim since tan 30 is
		// about 0.577; the notched barrel settles at 45 degrees, the nearest step.
		Touch (TouchPhase.Moved, 512 + 173.2f, 484);
		Near (new Vector3 (0.7071f, 0.7071f, 0), barrel.transform.forward);
	}

	[Fact]
	public void AFingerDragsAMovableUnlessShielded ()
	{
		GameObject crate = Make ("Crate", typeof (BoxCollider), typeof (Movable));
		crate.layer = 8;
		crate.GetComponent<BoxCollider> ().size = new Vector3 (2, 2, 1);
		Movable movable = crate.GetComponent<Movable> ();
		movable.X = movable.Y = true;
		movable.MoveAcceleration = 1;
		Host.Run (1);
		// One frame with a finger delta of (10, 5) moves the crate to (-0.2, -0.1): against the
		// finger, by a fiftieth of the delta on each axis.
		Touch (TouchPhase.Moved, 512, 384, 10, 5);
		Near (new Vector3 (-0.2f, -0.1f, 0), crate.transform.position);

		// With a collider on layer 11 placed at z -2, the same drag leaves the crate where the
		// first drag put it.
		GameObject shield = Make ("Shield", typeof (BoxCollider));
		shield.layer = 11;
		shield.transform.position = new Vector3 (0, 0, -2);
		Touch (TouchPhase.Moved, 512, 384, 10, 5);
		Near (new Vector3 (-0.2f, -0.1f, 0), crate.transform.position);
	}

	[Fact]
	public void AMouseDragPansTheCamera ()
	{
		// The camera gets a Rigidbody without gravity, whose velocity the checks read; bounds of
		// -10 to 10 are far from the small move made here.
		MoveCamera pan = Camera.AddComponent<MoveCamera> ();
		Camera.AddComponent<Rigidbody> ().useGravity = false;
		pan.X = pan.Y = true;
		pan.MinX = pan.MinY = -10;
		pan.MaxX = pan.MaxY = 10;
		Host.Run (1);
		Input.mousePosition = new Vector3 (512, 384, 0);
		Input.PressMouseButton (0);
		Host.Run (1);
		// Moving the held mouse 112 pixels left over five frames sets dragok and sends the camera
		// toward +x, opposite the drag, with no y speed because the mouse never moved vertically.
		Input.mousePosition = new Vector3 (400, 384, 0);
		Host.Run (5);
		Assert.True (pan.dragok);
		Assert.True (Camera.rigidbody.velocity.x > 0 && Camera.transform.position.x > 0);
		Assert.Equal (0, Camera.rigidbody.velocity.y);

		// Forty frames after release, the camera's velocity has come to exactly zero.
		Input.ReleaseMouseButton (0);
		Host.Run (40);
		Assert.Equal (Vector3.zero, Camera.rigidbody.velocity);
	}

	[Fact]
	public void FastHitsPlayACappedSoundAndAParticle ()
	{
		CollisionFX fx = Make ("Stone", typeof (CollisionFX)).GetComponent<CollisionFX> ();
		fx.particle = Particle ("Spark");
		fx.sound = Clip ("Hit");
		fx.MinMagnitude = 2;
		fx.MinVolume = 0.5f;
		fx.MaxFX = 3;
		fx.VolumeDiminutionRatio = 4;
		Host.Run (1);
		// A relative speed of 1 is under MinMagnitude 2, so no sound is made.
		Collision slow = new Collision { relativeVelocity = new Vector3 (0, 1, 0), contacts = new[] { new ContactPoint () } };
		fx.gameObject.SendMessage ("OnCollisionEnter", slow);
		Assert.Empty (Named ("Audio: Hit"));

		// Speed 12 passes the threshold; the sound plays at the MinVolume of 0.5, and the spark
		// clone appears at the first contact point.
		Collision hit = new Collision { relativeVelocity = new Vector3 (0, 12, 0), contacts = new[] { new ContactPoint { point = new Vector3 (1, 2, 3) } } };
		fx.gameObject.SendMessage ("OnCollisionEnter", hit);
		Assert.Equal (0.5f, GameObject.Find ("Audio: Hit").GetComponent<AudioSource> ().volume);
		Assert.Equal (new Vector3 (1, 2, 3), GameObject.Find ("Spark(Clone)").transform.position);
		// Three fast hits in one frame leave only two live sounds, so the effects are capped.
		fx.gameObject.SendMessage ("OnCollisionEnter", hit);
		fx.gameObject.SendMessage ("OnCollisionEnter", hit);
		Assert.Equal (2, Named ("Audio: Hit").Length);
	}

	/// <summary>
	/// Makes a GUIText object carrying the given counter script and returns its text component.
	/// </summary>
	static GUIText Text (string name, System.Type script)
	{
		return Make (name, typeof (GUIText), script).GetComponent<GUIText> ();
	}

	[Fact]
	public void TheHudShowsTheLevelsCounts ()
	{
		Code.World = 2;
		Code.LevelNo = 5;
		Code.MinAcornCheckForWin = 4;
		Code.AcornChecked = 3;
		Code.NbBonus = 2;
		GameObject exit = Make ("Exit", typeof (ExitBlockCounter));
		exit.tag = "Exit";
		exit.GetComponent<ExitBlockCounter> ().BlockCounter = 3;
		GUIText defeat = Text ("Defeat", typeof (DefeatCounter)), victory = Text ("Victory", typeof (VictoryCounter));
		GUIText balls = Text ("Balls", typeof (GUIBallCounter)), bonus = Text ("Bonus", typeof (GUIBonusCounter)), level = Text ("Level", typeof (GUILevelNo));
		Host.Run (1);

		// Defeat shows checked over needed acorns, 3 of 4; the level label joins world and level,
		// 2 and 5.
		Assert.Equal ("3/4", defeat.text);
		Assert.Equal ("3", victory.text);
		Assert.Equal ("3", balls.text);
		Assert.Equal ("2 / 3", bonus.text);
		Assert.Equal ("2-5", level.text);
	}

	GameObject VictoryScreen (int acornChecked)
	{
		// Sets the score as checked out of 10 and builds a counter tagged Counter and an Awesome
		// rating whose Text starts hidden and whose Lit child is tagged TextLit.
		Code.AcornChecked = acornChecked;
		Code.NbAcorn = 10;
		GameObject counter = Make ("Counter", typeof (GUIText), typeof (VictoryCounterMax));
		counter.tag = "Counter";
		counter.GetComponent<VictoryCounterMax> ().Speed = 1;
		GameObject rating = Make ("Rating", typeof (Awesome));
		Child (rating, "Text", typeof (GUIText)).GetComponent<GUIText> ().enabled = false;
		Child (rating, "Lit", typeof (GUIText)).tag = "TextLit";
		return counter;
	}

	ScoreStar Star (int tier)
	{
		// A star for the given tier starts with its texture off and gets fonts named Off and Lit,
		// so the checks can tell which font each text uses.
		GameObject star = Make ("Star" + tier, typeof (GUITexture), typeof (GUIText), typeof (ScoreStar));
		star.GetComponent<GUITexture> ().enabled = false;
		star.GetComponent<ScoreStar> ().Pallier = tier;
		star.GetComponent<ScoreStar> ().FontOff = new Font { name = "Off" };
		star.GetComponent<ScoreStar> ().FontLit = new Font { name = "Lit" };
		Child (star, "Lit", typeof (GUIText)).tag = "TextLit";
		return star.GetComponent<ScoreStar> ();
	}

	[Fact]
	public void TheVictoryScreenCountsUpLightsStarsAndRates ()
	{
		GameObject counter = VictoryScreen (8);
		ScoreStar first = Star (1), third = Star (3);
		// Lengthens the manager's third clip to 100 so a sound played from it is still present
		// when the checks run after 200 frames.
		Manager.GetComponent<AudioManager> ().Sounds [2].length = 100;
		System.Collections.Generic.List<int> ticks = new System.Collections.Generic.List<int> ();
		// Records every frame in which the count changes; a score of 8 gives 8 changes, one per
		// acorn.
		for (int frame = 0; frame < 200; frame++) {
			int was = counter.GetComponent<VictoryCounterMax> ().CurrentNb;
			Host.Run (1);
			if (counter.GetComponent<VictoryCounterMax> ().CurrentNb != was) ticks.Add (frame);
		}

		Assert.Equal ("8", counter.GetComponent<GUIText> ().text);
		Assert.Equal (8, ticks.Count);
		Assert.True (ticks [7] - ticks [6] < ticks [1] - ticks [0], "the count speeds up");
		Assert.NotNull (GameObject.Find ("Audio: End"));
		// With 8 checked, the tier 1 star, labelled 6, lights with the Off font on its text and
		// Lit on its child, while the tier 3 star, labelled 10, stays dark.
		Assert.True (first.GetComponent<GUITexture> ().enabled);
		Assert.Equal ("6", first.GetComponent<GUIText> ().text);
		Assert.Equal ("Off", first.GetComponent<GUIText> ().font.name);
		Assert.Equal ("Lit", first.transform.FindChild ("Lit").GetComponent<GUIText> ().font.name);
		Assert.False (third.GetComponent<GUITexture> ().enabled);
		Assert.Equal ("10", third.GetComponent<GUIText> ().text);
		// The rating text, hidden at first, shows Great! for a score of 8 and is enabled.
		Assert.Equal ("Great!", GameObject.Find ("Rating").transform.FindChild ("Text").GetComponent<GUIText> ().text);
		Assert.True (GameObject.Find ("Rating").transform.FindChild ("Text").GetComponent<GUIText> ().enabled);
	}

	// A hint's text, its fields set before it is enabled, as a scene loads it.
	GameObject Hint (string name, int textId)
	{
		// The child is inactive while its scripts are added, so TextId is already set when
		// reactivation enables them.
		GameObject hint = Make (name, typeof (GUITexture));
		GameObject text = Child (hint, "Text");
		text.SetActive (false);
		text.AddComponent<GUIText> ();
		text.AddComponent<GUITextAssign> ().TextId = textId;
		text.SetActive (true);
		return hint;
	}

	[Fact]
	public void HintsShowTheirTextAndFadeWithTheirLink ()
	{
		GameObject tapped = Tappable ("Stick", ActionOnClick.ActionType.Nothing, 0, 0), broken = Make ("Plank");
		GameObject first = Hint ("FirstHint", 3), second = Hint ("SecondHint", 2);
		first.AddComponent<DestroyIfLinkedIsClicked> ().Link = tapped;
		second.AddComponent<LinkedDestroy> ().Link = broken;
		// TextId 3 gives the fan hint text as soon as the hint is built.
		Assert.Equal ("Touch the fan\n to activate or\n deactivate it...", first.transform.FindChild ("Text").GetComponent<GUIText> ().text);
		// Forty frames pass with neither link triggered, and both hints remain.
		Host.Run (40);
		Assert.True (first && second);

		// Tapping the stick and destroying the plank start both fades: 10 frames later the first
		// hint's alpha is under 0.45, and 30 frames after that both hints are destroyed.
		tapped.GetComponent<ActionOnClick> ().Action ();
		Object.Destroy (broken);
		Host.Run (10);
		Assert.True (first.GetComponent<GUITexture> ().color.a < 0.45f);
		Host.Run (30);
		Assert.True (first == null && second == null);
	}

	[Fact]
	public void ChineseVersionWritesChineseTextsWithTheirFonts ()
	{
		// With Chinese set, the same hint id and a rating for 3 of 10 acorns produce Chinese
		// texts, each with its own font: one for the hint, one for the rating text and one for its
		// lit copy.
		Manager.GetComponent<Version> ().Chinese = true;
		GameObject hint = Hint ("Hint", 3);
		VictoryScreen (3);
		Host.Run (200);

		GUIText text = hint.transform.FindChild ("Text").GetComponent<GUIText> ();
		Assert.Equal ("点击风扇\n装置开\n启和关闭...", text.text);
		Assert.Equal ("CODE2000", text.font.name);
		Transform rating = GameObject.Find ("Rating").transform;
		Assert.Equal ("不 赖 !", rating.FindChild ("Text").GetComponent<GUIText> ().text);
		Assert.Equal ("CODE2001", rating.FindChild ("Text").GetComponent<GUIText> ().font.name);
		Assert.Equal ("CODE2002", rating.FindChild ("Lit").GetComponent<GUIText> ().font.name);
	}
}
