/*
 * After being enabled, checks every half second whether the ParticleSystem or its children still
 * have live particles. Once none remain, it deactivates or destroys the object and stops checking.
 */
using UnityEngine;
using System.Collections;

// Destroy Shuriken systems OR deactivate if OnlyDeactivate is true
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
