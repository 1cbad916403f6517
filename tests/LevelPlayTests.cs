using System.Collections.Generic;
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
	public void Job13_AcornsCountedAtTheExitWinTheLevelAndSaveProgress ()
	{
		Level (1, 1, 4);
		GameObject prefab = AcornPrefab ();
		GameObject exit = Exit (prefab);
		List<GameObject> acorns = Acorns (prefab, 6);
		Host.Run (1);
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
	public void Job13_TooFewAcornsLeftLoseTheLevel ()
	{
		Level (1, 1, 2);
		GameObject prefab = AcornPrefab ();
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
	public void Job1_AClickOnABlockRunsItsAction ()
	{
		Level (1, 1, 1);
		GameObject block = Make ("Block", typeof (BoxCollider), typeof (ActionOnClick));
		block.layer = 8;
		block.GetComponent<ActionOnClick> ().Type = ActionOnClick.ActionType.Nothing;
		Host.Run (1);
		Click (new Vector3 (512, 384, 0));

		Assert.Equal (block, Manager.GetComponent<Hand> ().PointedObject);
		Assert.True (block.GetComponent<ActionOnClick> ().FirstClick);
	}
}
