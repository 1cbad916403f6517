using UnityEngine;

/// <summary>
/// Keeps the GUI object alive across level loads: the first instance survives, and a later copy
/// brought by another scene removes itself. It also records when the cursor was last over the GUI.
/// </summary>
public class UniqueSurvivor : MonoBehaviour {

	public static UniqueSurvivor Instance;
	public bool CursorOnGui;
	public float LastTimeCursorOnGUI;

	void Start () {
		if (Instance) {
			DestroyImmediate (this.gameObject);
		}
		else {
			DontDestroyOnLoad (gameObject);
			Instance = this;
		}
	}
}
