/*
 * Spins its Model child and shreds balls that enter its trigger: two sounds at random pitch, a
 * particle, two random debris pieces, then Acorn.DestroyAcorn.
 */
using UnityEngine;
using System.Collections.Generic;

public class Saw : MonoBehaviour {
	public List<AudioClip> Sounds = new List<AudioClip>();
	public List<GameObject> Particles = new List<GameObject>();

	
	// Use this for initialization
	void Start () {
		// Expects a Model-tagged child. Zero drag and a cap of 20 keep it spinning at 10 about the
		// saw's forward axis.
		if (GameplayTools.FindChildrenWithTag(this.transform, "Model")[0].rigidbody != null){
			GameplayTools.FindChildrenWithTag(this.transform, "Model")[0].rigidbody.angularDrag = 0;
			GameplayTools.FindChildrenWithTag(this.transform, "Model")[0].rigidbody.maxAngularVelocity = 20;
			GameplayTools.FindChildrenWithTag(this.transform, "Model")[0].rigidbody.angularVelocity = this.transform.forward * 10;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Ball"){
			AudioManager manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
			float PlayingPitch = UnityEngine.Random.Range(0.8f, 1.2f);
			manager.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1, PlayingPitch);
			PlayingPitch = UnityEngine.Random.Range(0.8f, 1.2f);
			manager.Play(Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, PlayingPitch);
			Instantiate(Particles[0], other.transform.position , Quaternion.Euler(new Vector3(90, 0, 0)));
			for(int i = 0; i < 2; i++)
			{
				// Offset parts lie in [-0.5, 0.5], with y and z swapped; x 0.2, y -0.1, z 0.4
				// gives offset (0.2, 0.4, -0.1) and velocity (2, 4, -1).
				float reduc = 2;
				float x = UnityEngine.Random.Range(-1/reduc, 1/reduc);
				float y = UnityEngine.Random.Range(-1/reduc, 1/reduc);
				float z = UnityEngine.Random.Range(-1/reduc, 1/reduc);
				Vector3 offset = new Vector3(x, z, y);
				// Integer Random.Range excludes the upper bound, so j is 1 to 4.
				int j = UnityEngine.Random.Range(1, 5);
				GameObject debris = Instantiate(Resources.Load("Debris" + j.ToString()), other.transform.position + offset, Quaternion.Euler(offset)) as GameObject;
				debris.rigidbody.angularVelocity = offset * 20;
				debris.rigidbody.velocity = offset * 10;
				debris.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				debris.layer = 12;
			}
			other.gameObject.GetComponent<Acorn>().DestroyAcorn();
		}
	}
}
