/*
 * Tracks Ball and Rock objects inside its trigger and recomputes TotalWeight every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeightCounter : MonoBehaviour {
	public float TotalWeight;

	public List<GameObject> Balls = new List<GameObject>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Each live entry weighs 1 and a Rock weighs 10, so two balls and one rock give 12.
		int Weight = 0;
		foreach (GameObject Ball in Balls)
		{
			if (Ball != null)
			{
				Weight++;
				if (Ball.tag == "Rock")
				Weight += 9;
			}
		}
		// Drops at most one destroyed entry per frame; the break is needed because removing an
		// item during foreach invalidates the enumerator.
		foreach (GameObject Ball in Balls)
			{
			if (Ball == null)
			{
				Balls.Remove(Ball);
				break;
			}
		}
		TotalWeight = Weight;
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Ball" && other.gameObject.tag != "Rock")
			return ;
		if (Balls.Contains(other.gameObject) ==  false)
			Balls.Add(other.gameObject);
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag != "Ball" && other.gameObject.tag != "Rock")
			return ;
		if (Balls.Contains(other.gameObject))
			Balls.Remove(other.gameObject);
	}
}
