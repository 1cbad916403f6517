/*
 * Tracks a level's acorn counts, decides victory or defeat, records progress and stars in
 * PlayerPrefs, then clears the scene and loads a result GUI. Other scripts raise the counters;
 * SpawnZone, for example, adds its Nb to both NbAcorn and AcornPotentiallyCheckable. The Hand
 * component on the Manager-tagged object carries barrel rotations across scene loads: they are
 * saved when a result screen appears and reapplied by Start when BarrelHelp is set. A single Timer
 * is reused to delay each result screen and then the final cleanup.
 */
using UnityEngine;

public class SceneParam : MonoBehaviour {

	public int AcornPotentiallyCheckable;
	public int NbAcorn;
	public Texture2D Victory_Screen;
	public int NbBonus;
	public int AcornChecked;
	public int MinAcornCheckForWin;
	public bool Victory;
	public bool Defeat;
	public bool BarrelHelp;
	public bool AcornSpawnerOnScene;

	public int World;
	public int LevelNo;
	public Texture GuiTexture;
	public Vector3 Gravity = new Vector3 (0, -20f, 0);
	private bool VictoryScreen;
	private bool DefeatScreen;
	private bool LastRemove;
	private float Timer;


	private void Start () {
		Physics.gravity = Gravity;

		GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().ResetPointing ();

		// Saved rotations are matched by index to the Rotable barrels in the order
		// FindGameObjectsWithTag returns them. The list must therefore hold at least as many
		// entries as there are Rotable barrels.
		if (GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Count > 0 && BarrelHelp) {
			GameObject[] Tonneaux = GameObject.FindGameObjectsWithTag ("Tonneau");
			int Index = 0;
			foreach (GameObject Tonneau in Tonneaux) {
				if (Tonneau.GetComponent<Rotable> () != null) {
					Tonneau.transform.eulerAngles = GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations [Index];
					Tonneau.GetComponent<Rotable> ().TargetRotation = GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations [Index];
					Index++;
				}
			}
		}
		// The saved rotations are cleared whether or not they were applied, so they carry over for
		// only one load.
		GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Clear ();
	}

	private void Update () {
		if (AcornChecked >= MinAcornCheckForWin) {
			// Victory needs enough acorns checked, and also either no acorns still able to be
			// checked or a spawner still present. The flag is set only while neither result is
			// set, which keeps Victory and Defeat exclusive.
			if (AcornPotentiallyCheckable == 0 || AcornSpawnerOnScene) {
				if (!Victory && !Defeat) {
					Victory = true;
					Timer = Time.time;
				}
			}
		}
		// The victory screen appears one second after Victory is set. Timer is reset here so the
		// final cleanup waits another second.
		if (Time.time - Timer > 1f && !VictoryScreen && Victory) {
			Timer = Time.time;
					
			VictoryScreen = true;
			GameObject[] Tonneaux = GameObject.FindGameObjectsWithTag ("Tonneau");
			GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Clear ();
			foreach (GameObject Tonneau in Tonneaux) {
				if (Tonneau.GetComponent<Rotable> () == null) continue;
				GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Add (Tonneau.transform.rotation.eulerAngles);
			}


			GameObject[] objects = FindObjectsOfType (typeof(GameObject)) as GameObject[];
			foreach (GameObject gObject in objects) {
				// Everything is destroyed except objects under a root named AudioManager and the
				// listed names. Plan2D and the light survive only until the final cleanup.
				if (gObject.transform.RootTransform ().name != "AudioManager" && gObject.name != "AudioManager" && gObject.name != "Code" && gObject.name != "MainGameCamera" && gObject.name != "Plan2D" && gObject.name != "Directional light" && gObject.name != "Audio: music")
					Destroy (gObject);
			}
			if (GameObject.FindGameObjectWithTag ("Manager").GetComponent<Version> ().Platform == Version.PlatformType.Android && LevelNo == 10 && World == 1) 
			{
				GiftizBinding.missionComplete();
			}

			// Destroy takes effect only after this frame, so Bonus objects are still found here.
			// For example, one bonus left gives NbBonus 2.
			NbBonus = 3 - GameObject.FindGameObjectsWithTag ("Bonus").Length;
			// The "World"+World key holds the highest level beaten. Beating level 16 for the first
			// time unlocks the next world.
			if (LevelNo > PlayerPrefs.GetInt ("World" + World)) {
				if (LevelNo == 16) {
					if (PlayerPrefs.GetInt ("WorldUnlocked" + (World + 1).ToString ()) == 0) {
						PlayerPrefs.SetInt ("WorldUnlocked" + (World + 1).ToString (), 1);
						PlayerPrefs.Save ();
					}
				}
				PlayerPrefs.SetInt ("World" + World, LevelNo);
			}
			if (NbBonus > PlayerPrefs.GetInt ("World" + World + LevelNo + "Bonus")) {
				PlayerPrefs.SetInt ("World" + World + LevelNo + "Bonus", NbBonus);
				PlayerPrefs.Save ();
			}
			if (AcornChecked > PlayerPrefs.GetInt ("World" + World + LevelNo + "Acorn")) {
				for (int i=0;i<=2;i++) {
					// World and LevelNo are 1-based. Each of the three star thresholds the acorn
					// count meets awards a star, but only when this count beats the saved best.
					if (AcornChecked >= GameObject.FindGameObjectWithTag ("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[World-1][i][LevelNo-1]) {
						GameObject.FindGameObjectWithTag ("Manager").GetComponent<LevelPerfectData>().Stars[World-1][i][LevelNo-1] = 1;
						GameObject.FindGameObjectWithTag ("Manager").GetComponent<LevelPerfectData>().RefreshScore();
					}
				}
				PlayerPrefs.SetInt ("World" + World + LevelNo + "Acorn", AcornChecked);
				PlayerPrefs.Save ();
			}

			Instantiate (Resources.Load ("GUIVictory"), new Vector3 (0.4f, 0.5f, 4f), Quaternion.Euler (Vector3.zero));
		}

		// Defeat is reached when no spawner remains, nothing is left to check and the minimum was
		// not met.
		if (!AcornSpawnerOnScene && AcornPotentiallyCheckable == 0 && AcornChecked < MinAcornCheckForWin && !Victory && !Defeat) {
			Defeat = true;
			Timer = Time.time;
		}
		if (Time.time - Timer > 0.5f && !DefeatScreen && Defeat) {
			Timer = Time.time;
			DefeatScreen = true;
			GameObject[] Tonneaux = GameObject.FindGameObjectsWithTag ("Tonneau");
			GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Clear ();
			foreach (GameObject Tonneau in Tonneaux) {
				if (Tonneau.GetComponent<Rotable> () == null) continue;
				GameObject.FindGameObjectWithTag ("Manager").GetComponent<Hand> ().BarrelRotations.Add (Tonneau.transform.rotation.eulerAngles);
			}
			GameObject[] objects = FindObjectsOfType (typeof(GameObject)) as GameObject[];
			foreach (GameObject gObject in objects) {
				if (gObject.transform.RootTransform().name != "AudioManager" && gObject.name != "AudioManager" && gObject.name != "Code" && gObject.name != "MainGameCamera" && gObject.name != "Plan2D" && gObject.name != "Directional light" && gObject.name != "Audio: music")
					Destroy (gObject);
			}
			Instantiate (Resources.Load ("GUIDefeat"), new Vector3 (0.4f, 0.5f, 0f), Quaternion.Euler (Vector3.zero));
		}
		if (DefeatScreen || VictoryScreen) {
			// One second after either screen, the objects spared by the sweep are removed.
			if (Time.time - Timer > 1f && !LastRemove) {
				LastRemove = true;
				GameObject[] objects = FindObjectsOfType (typeof(GameObject)) as GameObject[];
				foreach (GameObject gObject in objects) {
					if (gObject.name == "Plan2D" || gObject.name == "Directional light")
						Destroy (gObject);
				}
			}
		}
	}
}
