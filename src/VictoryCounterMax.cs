/*
 * Counts a displayed number up from 0 to the level's checked acorns, one step per Speed seconds.
 * Each step shortens Speed until it reaches MinSpeed and plays a tone whose pitch rises with the
 * count. A closing sound plays once at the end.
 */
using UnityEngine;

public class VictoryCounterMax : MonoBehaviour
{
	public float Speed;
	private float timer;
	private bool Stop;
	public int CurrentNb;
	public float MinSpeed = 0.03f;
	public float SpeedDiminution = 1.1f;
	void Start ()
	{
		timer = Time.time;
		GameObject myCode = GameObject.FindGameObjectWithTag ("Code");
		// For example, Speed 2 with 9 acorns gives a first interval of 2/10+0.3 = 0.5 seconds.
		Speed = Speed / (myCode.GetComponent<SceneParam> ().NbAcorn + 1f) + 0.3f;
	}
	
	void Update ()
	{
		if (Time.time - timer > Speed && !Stop) {
			timer=Time.time;
			if (Speed > MinSpeed)
			{
			// With a divisor of 1.1, 0.5 seconds becomes about 0.4545, and each step shrinks by
			// the same factor down to MinSpeed.
			Speed = Speed/SpeedDiminution;
			if (Speed < MinSpeed) Speed = MinSpeed;
			}

			GameObject myCode = GameObject.FindGameObjectWithTag ("Code");
			if (CurrentNb<myCode.GetComponent<SceneParam>().AcornChecked)
			{
				CurrentNb ++;
				GetComponent<GUIText> ().text = CurrentNb.ToString ();
				// For example, the 5th step of 9 acorns gives a pitch of 0.5+5/10 = 1.0.
				float myPitch = 0.5f + (float)CurrentNb/(myCode.GetComponent<SceneParam>().NbAcorn+1);
				GameObject[] DigList = GameObject.FindGameObjectsWithTag("Ding");
				if (DigList.Length > 10)
				{
					// Above 10 Ding-tagged objects, the last one found is destroyed so the tones
					// do not pile up.
					Destroy (DigList[DigList.Length-1]);
				}
				GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play( GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform.position, 0.05f, myPitch, "Ding");
			}
			else
			{
				Stop = true;
				AudioManager myAudioController = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
				myAudioController.Play(myAudioController.Sounds[2], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, 1f);
			}
		}
	}
}
