/*
 * Each test builds a small scene with Make and Child and sets fields before the first Host.Run, so
 * the scripts' Start calls see them. It then advances the stub host and checks objects, saved
 * PlayerPrefs and the service calls found in the text that Output returns. Every frame is 0.02
 * seconds of Time.time, so Run (50) covers one second, and the frame counts are picked around such
 * times. As in Unity, a destroyed object compares equal to null, which is how the tests see that
 * something went away.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The star total, the end of the game, ads and rewards, and the effects.
public class GameTests : Scene
{
	[Fact]
	public void TheStarTotalIsSummedReportedAndSaved ()
	{
		// The saved 7 is read back in the first frame; the three stars set afterwards make
		// RefreshScore recount to 3 instead of adding up to 10, and that count is both saved and
		// submitted.
		PlayerPrefs.SetInt ("TotalStar", 7);
		Host.Run (1);
		LevelPerfectData data = Manager.GetComponent<LevelPerfectData> ();
		Assert.Equal (7, data.TotalStar);
		data.Stars [0] [0] [0] = data.Stars [0] [1] [0] = data.Stars [2] [2] [15] = 1;
		string said = Output (data.RefreshScore);

		Assert.Equal (3, data.TotalStar);
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalStar"));
		Assert.Contains ("kongregate.stats.submit(TotalStar, 3)", said);
	}

	[Fact]
	public void TheEndSwitchesToEndArtAndFiresTheEnding ()
	{
		// With End saved, the end-art scripts act in the first frame: the background takes its
		// Mat, the decoration gives way to a Fireworks copy at its (4, 0, 0), and the title shows
		// the end texture.
		PlayerPrefs.SetInt ("End", 1);
		GameObject background = Make ("Background", typeof (MeshRenderer), typeof (CheckEndBackGround));
		background.GetComponent<CheckEndBackGround> ().Mat = new Material { name = "Sunset" };
		GameObject deco = Make ("Deco", typeof (CheckEndDeco));
		deco.transform.position = new Vector3 (4, 0, 0);
		deco.GetComponent<CheckEndDeco> ().DecoEnd = Prefab ("Fireworks");
		GameObject title = Make ("Title", typeof (GUITexture), typeof (CheckEndTitle));
		title.GetComponent<CheckEndTitle> ().TitleEnd = new Texture { name = "TheEnd" };
		FireCraftEnding craft = Make ("Craft", typeof (FireCraftEnding)).GetComponent<FireCraftEnding> ();
		// A time of 1 second is 50 frames: after 46 frames (0.92 s) the craft still exists, after
		// 56 (1.12 s) it is gone, and each effect has been made once.
		craft.time = 1;
		craft.Particles.Add (Particle ("Bang"));
		craft.Sounds.Add (Clip ("Boom"));
		Make ("End", typeof (End));
		string said = Output (() => Host.Run (1));

		Assert.Contains ("kongregate.stats.submit(End, 1)", said);
		Assert.Equal ("Sunset", background.GetComponent<MeshRenderer> ().material.name);
		Assert.True (deco == null);
		Assert.Equal (new Vector3 (4, 0, 0), GameObject.Find ("Fireworks(Clone)").transform.position);
		Assert.Equal ("TheEnd", title.GetComponent<GUITexture> ().texture.name);
		Host.Run (45);
		Assert.True (craft);
		Host.Run (10);
		Assert.True (craft == null);
		Assert.Single (Named ("Bang(Clone)"));
		Assert.Single (Named ("Audio: Boom"));
	}

	[Fact]
	public void AdsAndRewardsFollowTheServices ()
	{
		GameObject buy = Make ("GUITextureBuy");
		// The buy button starts at x 0.3 and is expected at 0.5 while the Giftiz button is hidden,
		// then at 0.38 once the service state is Enabled.
		buy.transform.position = new Vector3 (0.3f, 0.2f, 0);
		GiftizButton giftiz = Make ("Giftiz", typeof (GUITexture), typeof (GiftizButton)).GetComponent<GiftizButton> ();
		giftiz.m_textureNaked = new Texture2D { name = "Naked" };
		GameObject rate = Make ("Rate", typeof (DisableIfGameAlreadyRated));
		// Rated is saved before the first frame, so the rate button is expected to be inactive
		// after it.
		PlayerPrefs.SetInt ("Rated", 1);
		Assert.Contains ("AdMobAndroid.createBanner: SMART_BANNER at BOTTOM_CENTER", Output (() => Host.Run (1)));
		Assert.False (rate.activeSelf);
		Assert.False (giftiz.GetComponent<GUITexture> ().enabled);
		Assert.Equal (new Vector3 (0.5f, 0.2f, 0), buy.transform.position);
		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Enabled;
		Host.Run (1);
		Assert.True (giftiz.GetComponent<GUITexture> ().enabled);
		Assert.Equal ("Naked", giftiz.GetComponent<GUITexture> ().texture.name);
		Assert.Equal (0.38f, buy.transform.position.x);

		// For world 1, level 10 with one acorn checked, the level's outcome within 60 frames (1.2
		// s) is expected to report the Giftiz mission.
		Level (1, 10, 1);
		Code.AcornChecked = 1;
		Assert.Contains ("GiftizBinding.missionComplete", Output (() => Host.Run (60)));
	}

	[Fact]
	public void GuiEffectsFadeGrowPulseAndFitTheScreen ()
	{
		// The panel fades its text and texture in and grows its texture, while GUIResize fits the
		// texture to the 1024 by 768 stub screen; after 2 frames the text is still almost
		// transparent and the height below its final value.
		GameObject panel = Make ("Panel", typeof (GUITexture), typeof (GUIText), typeof (AlphaStart), typeof (GUIResize));
		AlphaStart alpha = panel.GetComponent<AlphaStart> ();
		alpha.AlphaTexture = alpha.AlphaText = alpha.GrowingTexture = true;
		alpha.DiminutionFactor = 1;
		alpha.GrowingSpeed = 2;
		GUIResize resize = panel.GetComponent<GUIResize> ();
		resize.TextureWidth = 0.3f;
		resize.TextureHeigth = 0.3f;
		resize.sizeratio = 1;
		resize.InvertX = true;
		GameObject pulse = Make ("Pulse", typeof (GUIPulse));
		pulse.GetComponent<GUIPulse> ().PulseForce = 1.2f;
		pulse.GetComponent<GUIPulse> ().TimeBetweenPulse = 1;
		pulse.GetComponent<GUIPulse> ().GrowSpeed = 1;
		GameObject background = Make ("Background", typeof (BGResize));
		GameObject menu = Make ("Menu", typeof (FontSize));
		menu.GetComponent<FontSize> ().MenuFontSize = 0.5f;
		menu.GetComponent<FontSize> ().Y = 0.3f;
		Child (menu, "Label", typeof (GUIText));
		Child (menu, "Lit", typeof (GUIText)).tag = "TextLit";
		// A group that grows without fading: each texture keeps its own size and its alpha.
		GameObject group = Make ("Group", typeof (GUITexture), typeof (AlphaStart));
		GameObject inner = Child (group, "Inner", typeof (GUITexture));
		group.transform.localScale = new Vector3 (0.2f, 0.2f, 0);
		inner.transform.localScale = new Vector3 (0.4f, 0.4f, 0);
		group.GetComponent<AlphaStart> ().NotOverrideAutoGUIScale = group.GetComponent<AlphaStart> ().GrowingTexture = true;
		group.GetComponent<AlphaStart> ().GrowingSpeed = 2;
		// Run (2), Run (9) and Run (51) end at 0.04 s, 0.22 s and 1.24 s; the pulse is expected
		// above its 1.2 force at 0.22 s and back near 1 at the end.
		Host.Run (2);
		Assert.True (panel.GetComponent<GUIText> ().material.color.a < 0.1f);
		Assert.True (panel.transform.localScale.y < 0.4f);
		Host.Run (9);
		Assert.True (pulse.transform.localScale.x > 1.2f);
		Host.Run (51);

		Near (0.5019608f, panel.GetComponent<GUITexture> ().color.a, 0.0001f);
		Assert.Equal (1, panel.GetComponent<GUIText> ().material.color.a);
		// The expected y of 0.4 is the 0.3 height times 1024 / 768, and x is the 0.3 width negated
		// by InvertX; the background's 36.8 is scaled by the same 4 / 3.
		Assert.Equal (new Vector3 (-0.3f, 0.4f, 0), panel.transform.localScale);
		Near (1, pulse.transform.localScale.x, 0.03f);
		Near (36.8f * 4 / 3, background.transform.localScale.x);
		Assert.Equal (new Vector3 (0.5f, 0.5f, 0), menu.transform.FindChild ("Label").localScale);
		Near (0.3f, menu.transform.FindChild ("Label").localPosition.y, 0.0001f);
		// The TextLit-tagged label is expected 0.01 below the plain one, which sits at the menu's
		// Y of 0.3 with the 0.5 font scale.
		Near (0.29f, menu.transform.FindChild ("Lit").localPosition.y, 0.0001f);
		// NotOverrideAutoGUIScale leaves both set scales untouched even though GrowingTexture is
		// on.
		Assert.Equal (new Vector3 (0.2f, 0.2f, 0), group.transform.localScale);
		Assert.Equal (new Vector3 (0.4f, 0.4f, 0), inner.transform.localScale);
		Assert.Equal (0.5f, inner.GetComponent<GUITexture> ().color.a);
	}

	[Fact]
	public void WorldEffectsGrowSwayAndDrift ()
	{
		GameObject glow = Make ("Glow", typeof (Light), typeof (GrowingLight));
		glow.GetComponent<GrowingLight> ().Speed = 2;
		GameObject box = Make ("Box", typeof (BoxCollider), typeof (GrowingCubeCollider));
		box.GetComponent<BoxCollider> ().size = new Vector3 (2, 2, 2);
		box.GetComponent<GrowingCubeCollider> ().SpeedDiminutionFactor = 0.5f;
		GameObject ball = Make ("Ball", typeof (SphereCollider), typeof (GrowingSphereCollider));
		ball.GetComponent<GrowingSphereCollider> ().SpeedDiminutionFactor = 0.5f;
		GameObject rope = Make ("Rope", typeof (LineRenderer), typeof (LineRendererAnchor));
		rope.GetComponent<LineRendererAnchor> ().Anchor = box.transform;
		rope.GetComponent<LineRendererAnchor> ().AnchorOffSet = new Vector3 (0, 1, 0);
		box.transform.position = new Vector3 (3, 0, 0);
		GameObject tree = Make ("Tree", typeof (WindMove));
		tree.GetComponent<WindMove> ().TimeBetweenChangeAngle = 1;
		tree.GetComponent<WindMove> ().Speed = 0.5f;
		GameObject leaf = Child (tree, "Leaf");
		GameObject firefly = Make ("Firefly", typeof (Rigidbody), typeof (RandomMove));
		firefly.rigidbody.useGravity = false;
		firefly.transform.position = new Vector3 (10, 0, 0);
		RandomMove drift = firefly.GetComponent<RandomMove> ();
		drift.particle = Particle ("Sparkle");
		drift.XMin = drift.YMin = drift.ZMin = -1;
		drift.XMax = drift.YMax = drift.ZMax = 1;
		drift.speed = 10;
		drift.TimeVelocityUpdate = 0.05f;
		GameObject rocking = Make ("Rocking", typeof (Rigidbody), typeof (CameraRandomMove));
		rocking.rigidbody.useGravity = false;
		rocking.GetComponent<CameraRandomMove> ().XMin = 1;
		rocking.GetComponent<CameraRandomMove> ().XMax = 5;
		rocking.GetComponent<CameraRandomMove> ().speed = 10;
		Host.Run (1);
		// After one frame the sphere collider's radius is near zero; the later check expects it to
		// reach at least 0.5 within the next 150 frames (3 s).
		Assert.True (ball.GetComponent<SphereCollider> ().radius < 0.05f);
		float swayed = 0, lowest = 0, highest = 0;
		// Each of the 150 frames records the leaf's tilt from 180 degrees and the extremes of the
		// rocking body's z spin.
		for (int frame = 0; frame < 150; frame++) {
			Host.Run (1);
			swayed = Mathf.Max (swayed, Mathf.Abs (leaf.transform.eulerAngles.z - 180));
			lowest = Mathf.Min (lowest, rocking.rigidbody.angularVelocity.z);
			highest = Mathf.Max (highest, rocking.rigidbody.angularVelocity.z);
		}

		Assert.Equal (1, glow.GetComponent<Light> ().intensity);
		Assert.True (box.GetComponent<BoxCollider> ().size.y >= 2);
		Assert.True (ball.GetComponent<SphereCollider> ().radius >= 0.5f);
		// The rope's second point follows the anchor's current position: the box, moved to (3, 0,
		// 0) after being assigned, plus the (0, 1, 0) offset gives (3, 1, 0).
		Assert.Equal (new Vector3 (3, 1, 0), rope.GetComponent<LineRenderer> ().GetPosition (1));
		Assert.True (swayed > 174, "the leaves sway both ways");
		Assert.Equal (firefly.transform, GameObject.Find ("Sparkle(Clone)").transform.parent);
		// The firefly starts at x 10, outside its -1 to 1 range, and is expected to head back,
		// with a Sparkle copy parented to it.
		Assert.True (firefly.transform.position.x < 10 && firefly.rigidbody.velocity.x < 0);
		Assert.True (lowest < 0 && highest > 0, "the rocking turns back");
	}

	[Fact]
	public void ParticleHelpersRunOutRotateAndRestart ()
	{
		// A non-looping burst of 1 second survives 50 frames (1.0 s) and is gone after 80 (1.6 s);
		// the stopped Kept system only deactivates, because OnlyDeactivate is set.
		GameObject burst = Make ("Burst", typeof (CFX_AutoDestructShuriken));
		burst.GetComponent<ParticleSystem> ().loop = false;
		burst.GetComponent<ParticleSystem> ().duration = 1;
		GameObject kept = Make ("Kept", typeof (CFX_AutoDestructShuriken));
		kept.GetComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;
		kept.GetComponent<ParticleSystem> ().Stop ();
		GameObject spinner = Make ("Spinner", typeof (CFX_AutoRotate));
		spinner.GetComponent<CFX_AutoRotate> ().rotation = new Vector3 (0, 0, 90);
		GameObject empty = Make ("Empty", typeof (CFX_AutodestructWhenNoChildren));
		GameObject aimed = Make ("Aimed", typeof (CFX_Demo_RandomDir));
		GameObject shot = Make ("Shot", typeof (CFX_Demo_RandomDirectionTranslate));
		GameObject orbit = Make ("Orbit", typeof (CFX_Demo_RotateCamera));
		orbit.transform.position = new Vector3 (10, 0, 0);
		orbit.GetComponent<CFX_Demo_RotateCamera> ().rotationCenter = Make ("Center").transform;
		// The thread fix is added while its object is inactive, so the child's emission stays off
		// until the first frame turns it on.
		GameObject fix = Make ("Fix");
		fix.SetActive (false);
		Child (fix, "Sparks", typeof (ParticleSystem));
		fix.AddComponent<CFX_ShurikenThreadFix> ();
		fix.SetActive (true);
		ParticleSystem sparks = fix.transform.FindChild ("Sparks").GetComponent<ParticleSystem> ();
		Assert.False (sparks.enableEmission);
		Host.Run (1);
		Assert.True (sparks.enableEmission);
		// The object with no children is gone after the first frame, and the random direction
		// leaves the x and z angles at 0.
		Assert.True (empty == null);
		Assert.Equal (0, aimed.transform.eulerAngles.x);
		Assert.Equal (0, aimed.transform.eulerAngles.z);
		Host.Run (49);

		Assert.False (kept.activeSelf);
		Assert.True (burst);
		// A rotation of (0, 0, 90) brings the spinner to 90 degrees after the 50 frames (1 s); the
		// orbit's expected (8.660254, 0, -5) is its start (10, 0, 0) turned 30 degrees about a
		// center at the origin, 10 × cos 30° and -10 × sin 30°.
		Assert.True (Mathf.Abs (spinner.transform.eulerAngles.z - 90) < 0.1f);
		Assert.True (shot.transform.position.z > 0 && shot.transform.position.x == 0 && shot.transform.position.y == 0, shot.transform.position.ToString ());
		Assert.True ((orbit.transform.position - new Vector3 (8.660254f, 0, -5)).magnitude < 0.01f);
		Host.Run (30);
		Assert.True (burst == null);
	}
}
