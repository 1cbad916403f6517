// The engine's part for one level, on the engine stand-in: it builds what the scenes would hold,
// loads level World11, taps its block, delivers the exit's trigger messages as acorns fall through
// it, and runs frames until the level's referee shows its outcome.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	static AudioClip Clip (string name) { return new AudioClip { name = name, length = 0.5f }; }

	static GameObject Make (string name, string tag, params Type[] components)
	{
		GameObject g = new GameObject (name) { tag = tag };
		foreach (Type t in components) g.AddComponent (t);
		return g;
	}

	static void Main ()
	{
		// Placeholder prefabs, outside the scene under an inactive holder kept through loads.
		GameObject prefabs = new GameObject ("Prefabs");
		prefabs.SetActive (false);
		UnityEngine.Object.DontDestroyOnLoad (prefabs);
		GameObject acorn = Make ("Acorn", "Ball", typeof (Acorn), typeof (Rigidbody), typeof (SphereCollider), typeof (GrowingSphereCollider));
		GameObject dust = Make ("Dust", "Untagged", typeof (ParticleSystem));
		acorn.transform.parent = dust.transform.parent = prefabs.transform;

		// The first scene: the Manager, the GUI and the camera.
		GameObject manager = Make ("AudioManager", "Manager", typeof (AudioManager), typeof (Hand), typeof (Version),
			typeof (LevelPerfectData), typeof (LoadingScreen), typeof (CallAds), typeof (AdBuddizListener));
		manager.GetComponent<AudioManager> ().ClipMusic = Clip ("Music");
		manager.GetComponent<AudioManager> ().Sounds.AddRange (new[] { Clip ("Click"), Clip ("Ding"), Clip ("End") });
		Make ("GUI", "GUI", typeof (UniqueSurvivor));
		Make ("MainGameCamera", "MainCamera", typeof (Camera)).transform.position = new Vector3 (0, 0, -20);
		Host.Run (1);

		// Level World11: each scene brings its own camera.
		Application.LoadLevel ("World11");
		Make ("MainGameCamera", "MainCamera", typeof (Camera)).transform.position = new Vector3 (0, 0, -20);
		SceneParam code = Make ("Code", "Code", typeof (SceneParam)).GetComponent<SceneParam> ();
		code.World = 1;
		code.LevelNo = 1;
		code.MinAcornCheckForWin = 4;
		BlockSpawner spawner = Make ("AcornSpawner", "Untagged", typeof (BlockSpawner)).GetComponent<BlockSpawner> ();
		spawner.transform.position = new Vector3 (0, 5, 0);
		spawner.Block = acorn;
		spawner.Nb = 5;
		spawner.MaxDrag = 100;
		spawner.TimeBeforeDragToZero = 1;
		GameObject block = Make ("WoodBlock", "Untagged", typeof (BoxCollider), typeof (ActionOnClick));
		block.layer = 8;
		block.transform.position = new Vector3 (0, 3, 0);
		block.GetComponent<BoxCollider> ().size = new Vector3 (4, 0.5f, 1);
		block.GetComponent<ActionOnClick> ().Particles.Add (dust);
		block.GetComponent<ActionOnClick> ().Sounds.Add (Clip ("Crack"));
		GameObject exit = Make ("Exit", "Exit", typeof (BoxCollider), typeof (ExitBlockCounter));
		exit.transform.position = new Vector3 (0, -6, 0);
		exit.GetComponent<BoxCollider> ().size = new Vector3 (6, 2, 2);
		exit.GetComponent<BoxCollider> ().isTrigger = true;
		exit.GetComponent<ExitBlockCounter> ().Ball = acorn;
		exit.GetComponent<ExitBlockCounter> ().Sound = Clip ("Exit");
		Host.Run (10);

		// The player taps the block.
		Input.mousePosition = Camera.main.WorldToScreenPoint (block.transform.position);
		Input.PressMouseButton (0);
		Host.Run (1);
		Input.ReleaseMouseButton (0);
		int debris = 0;
		foreach (GameObject g in (GameObject[])GameObject.FindObjectsOfType (typeof (GameObject))) if (g.layer == 12) debris++;
		Console.WriteLine ("Block broken: " + (block == null) + ", " + debris + " debris");

		// Frames run until the outcome shows; the exit hears its acorns enter and leave.
		HashSet<GameObject> inside = new HashSet<GameObject> ();
		for (int frame = 0; frame < 1000 && GameObject.Find ("GUIVictory(Clone)") == null && GameObject.Find ("GUIDefeat(Clone)") == null; frame++) {
			Host.Run (1);
			foreach (GameObject ball in GameObject.FindGameObjectsWithTag ("Ball")) {
				if (!exit) break;
				Vector3 local = exit.transform.InverseTransformPoint (ball.transform.position);
				Vector3 half = exit.GetComponent<BoxCollider> ().size / 2;
				bool within = Mathf.Abs (local.x) <= half.x && Mathf.Abs (local.y) <= half.y && Mathf.Abs (local.z) <= half.z;
				if (within && inside.Add (ball)) exit.SendMessage ("OnTriggerEnter", ball.collider);
				else if (!within && inside.Remove (ball)) exit.SendMessage ("OnTriggerExit", ball.collider);
			}
		}
		Console.WriteLine ("Acorns counted: " + code.AcornChecked + " of " + code.NbAcorn);
		Console.WriteLine (code.Victory ? "Victory" : code.Defeat ? "Defeat" : "No outcome");
		Console.WriteLine ("Saved World1 = " + PlayerPrefs.GetInt ("World1") + ", World11Acorn = " + PlayerPrefs.GetInt ("World11Acorn"));
	}
}
