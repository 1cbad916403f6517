/*
 * Child trigger that reports balls to the AcornSorter on its parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerSort : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ball")
		{
			// The first ball into an empty list sets Timer to the current time; Add does not check
			// for an existing entry.
			if (this.transform.parent.GetComponent<AcornSorter>().Balls.Count == 0)
				this.transform.parent.GetComponent<AcornSorter>().Timer = Time.time;
			this.transform.parent.GetComponent<AcornSorter>().Balls.Add(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Removes any listed object on exit, whatever its tag.
		if (this.transform.parent.GetComponent<AcornSorter>().Balls.Contains(other.gameObject))
			this.transform.parent.GetComponent<AcornSorter>().Balls.Remove(other.gameObject);
	}
}
