/*
 * Eases one or two trap doors toward an open or closed pose on every physics step, as set by Open.
 */
using UnityEngine;


public class Trap : MonoBehaviour {
		
	
	public bool Open = false;
	public bool OneSlap = false;

	/// <summary>
	/// Fraction of the remaining gap covered per fixed step; 0.1 closes 10% each time.
	/// </summary>
	public float speed = 0.1f;
	public float AngleClosed = 0;
	public float AngleOpen = 90;

	public float Translation = 0;
	private Vector3 VTranslation;
	private Vector3 BaseVTranslation;

	private float Angle;

	// Use this for initialization
	void Start () {
		// Closed position of PorteDroite, read once; opening adds Translation on local y.
		BaseVTranslation = GameplayTools.FindChildrenByName(this.transform, "PorteDroite")[0].localPosition;
	}
	void FixedUpdate () {
		RotateTo();
	}

	void RotateTo()
	{
		VTranslation = BaseVTranslation + new Vector3(0, Translation, 0);
		Vector3 b;
		
		if(Open == true)
		{
			Angle = AngleOpen;
			b = VTranslation;
		}
		else 
		{
			Angle = AngleClosed;
			b = BaseVTranslation;
		}
		Transform left = GameplayTools.FindChildrenByName(this.transform, "PorteDroite")[0];
		
		// With OneSlap set, only PorteDroite moves; PorteGauche turns by the opposite angle.
		if(OneSlap == false)
		{
			Transform right = GameplayTools.FindChildrenByName(this.transform, "PorteGauche")[0];
			right.localRotation = Quaternion.Slerp(right.localRotation, Quaternion.Euler(this.transform.forward * Angle), speed);
		}
		left.localPosition = Vector3.Lerp (left.localPosition, b, speed);
		left.localRotation = Quaternion.Slerp(left.localRotation, Quaternion.Euler(this.transform.forward * -Angle), speed);
	}
}
