/*
 * Drives a two-plate pulley each physics step: the plate whose WeightCounter reports more weight
 * sinks while the other rises, at a speed set by the weight ratio, and the pivots and rods turn to
 * match. A looping pulley sound follows the motion, with pitch tracking speed. When motion stops,
 * the sound is destroyed, and an impact sound and particle mark where a plate reached its limit or
 * met solid ground. Start must run first so the height limits exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class PolleyMoves : MonoBehaviour {
	public List<AudioClip> Sounds = new List<AudioClip>();
	public List<GameObject> Particles = new List<GameObject>();
	/// <summary>
	/// Highest local y each plate may reach: its pivot's local y minus 5, set once in Start. A
	/// plate at this limit stops the opposite plate from sinking.
	/// </summary>
	private float ALocalPlateMaxY;
	private float BLocalPlateMaxY;
	public bool FreeWayA = false;
	public bool FreeWayB = false;
	// Use this for initialization
	void Start () {
		ALocalPlateMaxY = GameplayTools.FindChildByName(this.transform, "PivotA").localPosition.y -5;
		BLocalPlateMaxY = GameplayTools.FindChildByName(this.transform, "PivotB").localPosition.y -5;
	}

	void FixedUpdate(){
		RaycastHit hit = new RaycastHit();
		// The ray starts 0.25 above the plate and runs 0.2 down, ending 0.05 above the plate's
		// origin. A miss and a trigger hit both count as free, so only solid colliders block
		// descent.
		FreeWayA = !Physics.Raycast(GameplayTools.FindChildByName(this.transform, "PlateauA").position + new Vector3(0, 0.25f, 0), new Vector3(0, -1, 0), out hit, 0.2f) || hit.collider.isTrigger;
		FreeWayB = !Physics.Raycast(GameplayTools.FindChildByName(this.transform, "PlateauB").position + new Vector3(0, 0.25f, 0), new Vector3(0, -1, 0), out hit, 0.2f) || hit.collider.isTrigger;
		float WeightA = GameplayTools.FindChildByName(this.transform, "PlateauA").GetComponent<WeightCounter>().TotalWeight;
		float WeightB = GameplayTools.FindChildByName(this.transform, "PlateauB").GetComponent<WeightCounter>().TotalWeight;
		// With one side empty, the speed is the other side's weight; otherwise it is heavier over
		// lighter. For example, weights 3 and 1 give 3, weights 0 and 2 give 2, and both empty
		// give 0, so nothing moves.
		float SpeedRatio;
		if (WeightA == 0) {
			SpeedRatio = WeightB;
		}
		else if (WeightB == 0){
			SpeedRatio = WeightA;
		}
		else
			SpeedRatio = Mathf.Max(WeightA, WeightB) / Mathf.Min(WeightA, WeightB);
		AudioManager manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
		// A heavier and unblocked, and B still below its limit: A sinks and B rises by SpeedRatio
		// units per second, while the pivots and rods turn the negative way about local z.
		if (FreeWayA && WeightA > WeightB && GameplayTools.FindChildByName(this.transform, "PlateauB").localPosition.y < BLocalPlateMaxY)
			{
			GameplayTools.FindChildByName(this.transform, "PlateauA").position += new Vector3(0, -1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PlateauB").position += new Vector3(0, 1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PivotA").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(this.transform, "PivotB").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauA"), "RodinA").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauB"), "RodinB").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			// Pitch rises gently with speed; a ratio of 3 gives 1.06.
			float PlayingPitch = 1 + SpeedRatio/50;
			// The looping source is found by object name; the Find right after Play expects the
			// manager to have created it under that name, and then marks it to loop. Later steps
			// only retune its pitch.
			if (GameObject.Find("Audio: Pulley") == null) {
				manager.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.3f, PlayingPitch);
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().loop = true;
			}
			else
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().pitch = PlayingPitch;
		}
		else if (FreeWayB && WeightA < WeightB && GameplayTools.FindChildByName(this.transform, "PlateauA").localPosition.y < ALocalPlateMaxY)
		{
			// Mirror of the first case: B is heavier and unblocked and A is below its limit, so A
			// rises, B sinks, and every part turns the positive way.
			GameplayTools.FindChildByName(this.transform, "PlateauA").position += new Vector3(0, 1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PlateauB").position += new Vector3(0, -1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PivotA").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(this.transform, "PivotB").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauA"), "RodinA").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauB"), "RodinB").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			float PlayingPitch = 1 + SpeedRatio/50;
			if (GameObject.Find("Audio: Pulley") == null) {
				manager.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.3f, PlayingPitch);
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().loop = true;
			}
			else
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().pitch = PlayingPitch;
		}
		else if (FreeWayA && WeightA == WeightB && GameplayTools.FindChildByName(this.transform, "PlateauA").position.y <= GameplayTools.FindChildByName(this.transform, "PlateauB").position.y && GameplayTools.FindChildByName(this.transform, "PlateauB").localPosition.y < BLocalPlateMaxY)
		{
			// Equal weights: the plate that is not higher (A, ties included) keeps sinking at a
			// fixed speed of 1, provided A is unblocked and B has room to rise.
			SpeedRatio = 1;
			GameplayTools.FindChildByName(this.transform, "PlateauA").position += new Vector3(0, -1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PlateauB").position += new Vector3(0, 1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PivotA").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(this.transform, "PivotB").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauA"), "RodinA").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauB"), "RodinB").RotateAroundLocal(new Vector3(0, 0, 1), -Time.deltaTime * SpeedRatio);
			float PlayingPitch = 1 + SpeedRatio/50;
			if (GameObject.Find("Audio: Pulley") == null) {
				manager.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.3f, PlayingPitch);
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().loop = true;
			}
			else
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().pitch = PlayingPitch;
		}
		else if (FreeWayB && WeightA == WeightB && GameplayTools.FindChildByName(this.transform, "PlateauB").position.y < GameplayTools.FindChildByName(this.transform, "PlateauA").position.y && GameplayTools.FindChildByName(this.transform, "PlateauA").localPosition.y < ALocalPlateMaxY)
		{
			// Equal weights with B strictly lower: B keeps sinking and A rises at speed 1, which
			// needs B unblocked and A below its limit. The previous case takes ties, so only one
			// of the two runs.
			SpeedRatio = 1;
			GameplayTools.FindChildByName(this.transform, "PlateauB").position += new Vector3(0, -1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PlateauA").position += new Vector3(0, 1, 0) * Time.deltaTime * SpeedRatio;
			GameplayTools.FindChildByName(this.transform, "PivotB").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(this.transform, "PivotA").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauB"), "RodinB").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			GameplayTools.FindChildByName(GameplayTools.FindChildByName(this.transform, "PlateauA"), "RodinA").RotateAroundLocal(new Vector3(0, 0, 1), Time.deltaTime * SpeedRatio);
			float PlayingPitch = 1 + SpeedRatio/50;
			if (GameObject.Find("Audio: Pulley") == null) {
				manager.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.3f, PlayingPitch);
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().loop = true;
			}
			else
				GameObject.Find("Audio: Pulley").GetComponent<AudioSource>().pitch = PlayingPitch;
		}
		else 
		{
			// No case applied, so motion has stopped. The effects fire only on the step where the
			// running pulley sound is found and destroyed, so they play once per stop.
			if (GameObject.Find("Audio: Pulley") != null)
			{
				Destroy(GameObject.Find("Audio: Pulley"));
				// A plate at its height limit gets an impact at its pivot offset by (0, -0.5, -1);
				// A is checked first, so at most one of these fires.
				if (GameplayTools.FindChildByName(this.transform, "PlateauA").localPosition.y >= ALocalPlateMaxY)
				{
					manager.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.75f, 0.7f);
               Instantiate(Particles[0], GameplayTools.FindChildByName(this.transform, "PivotA").position - new Vector3(0, 0.5f, 1) , Quaternion.Euler(new Vector3(90, 0, 0)));
				}
				else if (GameplayTools.FindChildByName(this.transform, "PlateauB").localPosition.y >= BLocalPlateMaxY)
				{
					manager.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.75f, 0.7f);
     				Instantiate(Particles[0], GameplayTools.FindChildByName(this.transform, "PivotB").position - new Vector3(0, 0.5f, 1) , Quaternion.Euler(new Vector3(90, 0, 0)));
				}
				// Separately, a solid hit just under B, or else under A, adds an impact at the hit
				// point, so one stop can give two sounds. This reuses the same short ray as the
				// free-way test.
				if (Physics.Raycast(GameplayTools.FindChildByName(this.transform, "PlateauB").position + new Vector3(0, 0.25f, 0), new Vector3(0, -1, 0), out hit, 0.2f) && !hit.collider.isTrigger)
				{
               manager.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.75f, 0.7f);
					Instantiate(Particles[0], hit.point - new Vector3(0, 0, 1) , Quaternion.Euler(new Vector3(90, 0, 0)));
				}
				else if (Physics.Raycast(GameplayTools.FindChildByName(this.transform, "PlateauA").position + new Vector3(0, 0.25f, 0), new Vector3(0, -1, 0), out hit, 0.2f) && !hit.collider.isTrigger)
				{
               manager.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.75f, 0.7f);
					Instantiate(Particles[0], hit.point - new Vector3(0, 0, 1) , Quaternion.Euler(new Vector3(90, 0, 0)));
				}
			}
		}
	}
}
