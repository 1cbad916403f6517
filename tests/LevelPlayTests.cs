/*
 * Plays levels set up with Level, acorn prefabs and an exit trigger. The tests send OnTriggerEnter
 * and OnTriggerExit to the exit themselves, then run frames and check the Code flags, the
 * ExitBlockCounter count, the saved progress and what the Hand points at.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests : Scene
{
	GameObject Exit (GameObject ball)
	{
		GameObject exit = Make ("Exit", typeof (BoxCollider), typeof (ExitBlockCounter));
		exit.tag = "Exit";
		exit.GetComponent<BoxCollider> ().isTrigger = true;
		exit.GetComponent<ExitBlockCounter> ().Ball = ball;
		exit.GetComponent<ExitBlockCounter> ().Sound = Clip ("Exit");
		return exit;
	}

	/// <summary>
	/// Clones the prefab count times along x at y 5 and raises both acorn totals by the same count,
	/// so the level's counters match the acorns made.
	/// </summary>
	List<GameObject> Acorns (GameObject prefab, int count)
	{
		List<GameObject> acorns = new List<GameObject> ();
		for (int i = 0; i < count; i++)
			acorns.Add ((GameObject)Object.Instantiate (prefab, new Vector3 (i, 5, 0), Quaternion.identity));
		Code.AcornPotentiallyCheckable += count;
		Code.NbAcorn += count;
		return acorns;
	}

	[Fact]
	public void AcornsCountedAtTheExitWinTheLevelAndSaveProgress ()
	{
		Level (1, 1, 4);
		GameObject prefab = AcornPrefab ();
		GameObject exit = Exit (prefab);
		List<GameObject> acorns = Acorns (prefab, 6);
		Host.Run (1);
		// All six acorns reach the exit after the first frame; for world 1, level 1 the saved keys
		// are World1 = 1 and World11Acorn = 6, the world and level numbers joined.
		foreach (GameObject acorn in acorns) exit.SendMessage ("OnTriggerEnter", acorn.collider);
		Host.Run (60);

		Assert.Equal (6, exit.GetComponent<ExitBlockCounter> ().BlockCounter);
		Assert.True (Code.Victory);
		Assert.False (Code.Defeat);
		Assert.Equal (1, PlayerPrefs.GetInt ("World1"));
		Assert.Equal (6, PlayerPrefs.GetInt ("World11Acorn"));
		Assert.Equal (1, Manager.GetComponent<LevelPerfectData> ().Stars [0] [0] [0]);
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalStar"));
		Assert.NotNull (GameObject.Find ("GUIVictory(Clone)"));
		Assert.True (exit == null, "the level is cleared");
		Assert.True (Manager.GetComponent<AudioManager> ().Music, "the music plays on");
	}

	[Fact]
	public void TooFewAcornsLeftLoseTheLevel ()
	{
		Level (1, 1, 2);
		GameObject prefab = AcornPrefab ();
		// The second acorn falls from y 5 under gravity, dropping 9.81 × 0.0004 × n(n+1)/2 after n
		// frames, so with zero drag it passes -10 after about 87 of the 100 frames and is
		// destroyed; the counted one has its gravity turned off.
		prefab.AddComponent<DestroyIfToLowOnAxe> ().Axe = DestroyIfToLowOnAxe.Axes.Y;
		prefab.GetComponent<DestroyIfToLowOnAxe> ().MinValue = -10;
		GameObject exit = Exit (prefab);
		List<GameObject> acorns = Acorns (prefab, 2);
		Host.Run (1);
		exit.SendMessage ("OnTriggerEnter", acorns [0].collider);
		acorns [0].rigidbody.useGravity = false;
		Host.Run (100);

		Assert.True (acorns [1] == null, "the other acorn fell out of the level");
		Assert.True (Code.Defeat);
		Assert.False (Code.Victory);
		Assert.Equal (0, PlayerPrefs.GetInt ("World1"));
		Assert.NotNull (GameObject.Find ("GUIDefeat(Clone)"));
	}

	[Fact]
	public void AClickOnABlockRunsItsAction ()
	{
		Level (1, 1, 1);
		GameObject block = Make ("Block", typeof (BoxCollider), typeof (ActionOnClick));
		block.layer = 8;
		block.GetComponent<ActionOnClick> ().Type = ActionOnClick.ActionType.Nothing;
		Host.Run (1);
		// A click at the centre of the 1024 by 768 stub screen is expected to point at the block
		// on layer 8 and run its action.
		Click (new Vector3 (512, 384, 0));

		Assert.Equal (block, Manager.GetComponent<Hand> ().PointedObject);
		Assert.True (block.GetComponent<ActionOnClick> ().FirstClick);
	}

	[Fact]
	public void TheExitCountsOnlyItsOwnAcornsOnceAndPinsWhatItCaptured ()
	{
		Level (1, 1, 5);
		GameObject blue = AcornPrefab ("Blue"), red = AcornPrefab ("Red");
		GameObject exit = Exit (blue);
		exit.transform.position = new Vector3 (0, -3, 0);
		GameObject own = Acorns (blue, 1) [0], other = Acorns (red, 1) [0];
		Host.Run (1);
		// Each acorn is sent twice: only the first entry of the matching blue acorn is counted,
		// the red one is still marked checked and given mass 50, and neither is left in the
		// potentially checkable total.
		foreach (GameObject acorn in new[] { own, other, own, other }) exit.SendMessage ("OnTriggerEnter", acorn.collider);

		Assert.Equal (1, exit.GetComponent<ExitBlockCounter> ().BlockCounter);
		Assert.Equal (1, Code.AcornChecked);
		Assert.Equal (0, Code.AcornPotentiallyCheckable);
		Assert.True (other.GetComponent<Acorn> ().Checked);
		Assert.Equal (50, other.rigidbody.mass);
		// Leaving the trigger pins the captured red acorn at the exit's (0, -3, 0) with its
		// collider and gravity off; one frame later the level is lost, and an acorn arriving then
		// is not checked.
		exit.SendMessage ("OnTriggerExit", other.collider);
		Assert.Equal (exit.transform.position, other.transform.position);
		Assert.False (other.collider.enabled || other.rigidbody.useGravity);
		Host.Run (1);
		Assert.True (Code.Defeat);
		GameObject late = Acorns (blue, 1) [0];
		exit.SendMessage ("OnTriggerEnter", late.collider);
		Assert.False (late.GetComponent<Acorn> ().Checked);
	}

	[Fact]
	public void ClearingALastLevelUnlocksTheNextWorldAndSavesBonusesAndStars ()
	{
		Level (1, 16, 1);
		Make ("Bonus").tag = "Bonus";
		Code.AcornChecked = 9;
		// Clearing level 16 unlocks world 2, and its stars sit at index 15 of each of the three
		// star rows, zero-based.
		Host.Run (60);

		Assert.True (Code.Victory);
		Assert.Equal (1, PlayerPrefs.GetInt ("WorldUnlocked2"));
		Assert.Equal (16, PlayerPrefs.GetInt ("World1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("World116Bonus"));
		Assert.Equal (9, PlayerPrefs.GetInt ("World116Acorn"));
		int[][] stars = Manager.GetComponent<LevelPerfectData> ().Stars [0];
		Assert.Equal (new[] { 1, 1, 0 }, new[] { stars [0] [15], stars [1] [15], stars [2] [15] });
	}

	[Fact]
	public void TheHandReachesWoodGroupsAndParentsButNotThroughShieldsOrWithoutGui ()
	{
		Level (1, 1, 1);
		Code.AcornSpawnerOnScene = true;
		GameObject group = Make ("Group");
		group.tag = "WoodGroup";
		GameObject left = Make ("Left", typeof (BoxCollider), typeof (ActionOnClick)), right = Make ("Right", typeof (BoxCollider), typeof (ActionOnClick));
		left.transform.parent = right.transform.parent = group.transform;
		right.transform.position = new Vector3 (2, 0, 0);
		left.layer = right.layer = 8;
		GameObject wheel = Make ("Wheel", typeof (ActionOnClick)), rudder = Make ("Rudder", typeof (BoxCollider));
		rudder.transform.parent = wheel.transform;
		rudder.transform.position = new Vector3 (-3, 0, 0);
		rudder.layer = 16;
		GameObject hidden = Make ("Hidden", typeof (BoxCollider), typeof (ActionOnClick)), shield = Make ("Shield", typeof (BoxCollider));
		hidden.transform.position = new Vector3 (0, 3, 0);
		shield.transform.position = new Vector3 (0, 3, -2);
		hidden.layer = 8;
		shield.layer = 11;
		foreach (ActionOnClick a in new[] { left, right, wheel, hidden }.Select (g => g.GetComponent<ActionOnClick> ())) a.Type = ActionOnClick.ActionType.Nothing;
		Host.Run (1);
		// A click on the left block is expected to act on the right one through their WoodGroup,
		// and a click on the rudder on layer 16 to run its parent wheel's action. The hidden block
		// behind the layer 11 shield gets nothing, and no object is left pointed.
		Click (Camera.GetComponent<Camera> ().WorldToScreenPoint (left.transform.position));
		Click (Camera.GetComponent<Camera> ().WorldToScreenPoint (rudder.transform.position));
		Click (Camera.GetComponent<Camera> ().WorldToScreenPoint (hidden.transform.position));

		Assert.True (right.GetComponent<ActionOnClick> ().FirstClick);
		Assert.True (wheel.GetComponent<ActionOnClick> ().FirstClick);
		Assert.False (hidden.GetComponent<ActionOnClick> ().FirstClick);
		Assert.Null (Manager.GetComponent<Hand> ().PointedObject);
		// One frame runs after destroying the GUI; the rudder is then pointed at, but its wheel's
		// action is expected not to run.
		Object.Destroy (Gui);
		wheel.GetComponent<ActionOnClick> ().FirstClick = false;
		Host.Run (1);
		Click (Camera.GetComponent<Camera> ().WorldToScreenPoint (rudder.transform.position));
		Assert.Equal (rudder, Manager.GetComponent<Hand> ().PointedObject);
		Assert.False (wheel.GetComponent<ActionOnClick> ().FirstClick);
	}
}
