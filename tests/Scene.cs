/*
 * Builds a fresh scene for each test: a tagged manager carrying audio clips, a main camera and a
 * GUI object, all made after Host is reset. Subclasses add a level's parameter object through
 * Level, prefabs under an inactive holder, and tappable pieces. They then drive frames through
 * Host.Run, as Click does between pressing and releasing the mouse. Tests share static state such
 * as Host, Console output and Input, so they run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// What a level's scene holds, built the way the engine would load it, on a fresh world per test.
public abstract class Scene
{
	protected GameObject Manager, Camera, Gui;
	protected SceneParam Code;
	GameObject holder;

	protected Scene ()
	{
		// The reset comes first, so every object made below belongs to this test's world.
		Host.Reset ();
		holder = new GameObject ("Prefabs");
		holder.SetActive (false);
		Manager = Make ("AudioManager", typeof (AudioManager), typeof (Hand), typeof (Version), typeof (LevelPerfectData),
			typeof (LoadingScreen), typeof (CallAds), typeof (AdBuddizListener));
		Manager.tag = "Manager";
		AudioManager audio = Manager.GetComponent<AudioManager> ();
		audio.ClipMusic = Clip ("Music");
		audio.Sounds.AddRange (new[] { Clip ("Click"), Clip ("Ding"), Clip ("End") });
		NewCamera ();
		Gui = Make ("GUI", typeof (UniqueSurvivor));
		Gui.tag = "GUI";
	}

	// A level still in play: its outcome waits for acorns that are yet to come.
	protected void LevelInPlay ()
	{
		Level (1, 1, 99);
		Code.AcornSpawnerOnScene = true;
	}

	protected static void Near (float expected, float actual, float tolerance = 0.01f)
	{
		// The range is inclusive: with expected 1 and the default tolerance, any value from 0.99
		// to 1.01 passes.
		Assert.InRange (actual, expected - tolerance, expected + tolerance);
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		// This checks the distance between the vectors, not each axis, and prints both vectors on
		// failure.
		Assert.True ((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	// Each scene brings its own camera.
	protected void NewCamera ()
	{
		Camera = Make ("MainGameCamera", typeof (Camera));
		Camera.tag = "MainCamera";
		Camera.transform.position = new Vector3 (0, 0, -10);
	}

	protected void Level (int world, int levelNo, int minAcorns)
	{
		GameObject code = Make ("Code", typeof (SceneParam));
		code.tag = "Code";
		// Code holds the last level made, and calling Level twice leaves two objects tagged
		// "Code".
		Code = code.GetComponent<SceneParam> ();
		Code.World = world;
		Code.LevelNo = levelNo;
		Code.MinAcornCheckForWin = minAcorns;
	}

	protected static GameObject Make (string name, params Type[] components)
	{
		GameObject g = new GameObject (name);
		foreach (Type t in components) g.AddComponent (t);
		return g;
	}

	// A prefab: kept under an inactive holder, outside the scene.
	protected GameObject Prefab (string name, params Type[] components)
	{
		GameObject g = Make (name, components);
		g.transform.parent = holder.transform;
		return g;
	}

	protected GameObject AcornPrefab (string name = "Acorn")
	{
		GameObject acorn = Prefab (name, typeof (Acorn), typeof (Rigidbody), typeof (SphereCollider));
		acorn.tag = "Ball";
		return acorn;
	}

	protected GameObject Particle (string name = "Particle") { return Prefab (name, typeof (ParticleSystem)); }

	// A piece the player taps, with the sounds and particles its action plays.
	protected GameObject Tappable (string name, ActionOnClick.ActionType type, int sounds, int particles, params Type[] components)
	{
		GameObject g = Make (name, components);
		ActionOnClick action = g.AddComponent<ActionOnClick> ();
		action.Type = type;
		// Names are numbered from zero: a piece named "Door" with two sounds gets "DoorSound0" and
		// "DoorSound1".
		for (int i = 0; i < sounds; i++) action.Sounds.Add (Clip (name + "Sound" + i));
		// Particles are made as prefabs, so they sit under the inactive holder.
		for (int i = 0; i < particles; i++) action.Particles.Add (Particle (name + "Particle" + i));
		return g;
	}

	protected static GameObject[] Named (string name)
	{
		// This keeps only exact name matches among the objects FindObjectsOfType returns.
		return System.Array.FindAll ((GameObject[])UnityEngine.Object.FindObjectsOfType (typeof (GameObject)), g => g.name == name);
	}

	protected static AudioClip Clip (string name) { return new AudioClip { name = name, length = 0.5f }; }

	protected static GameObject Child (GameObject parent, string name, params Type[] components)
	{
		GameObject g = Make (name, components);
		g.transform.parent = parent.transform;
		// The zeroed local pose puts the child exactly at its parent's position and rotation.
		g.transform.localPosition = Vector3.zero;
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	// What the program prints (the services and Application) while the action runs.
	protected static string Output (Action action)
	{
		TextWriter was = Console.Out;
		StringWriter captured = new StringWriter ();
		Console.SetOut (captured);
		// The finally block restores the previous writer even if the action throws, so later
		// output is not captured.
		try { action (); } finally { Console.SetOut (was); }
		return captured.ToString ();
	}

	protected static void Click (Vector3 screenPoint)
	{
		Input.mousePosition = screenPoint;
		Input.PressMouseButton (0);
		// One frame runs while the button is held, and no frame runs after the release.
		Host.Run (1);
		Input.ReleaseMouseButton (0);
	}
}
