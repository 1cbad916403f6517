	/*
	 * After time seconds from Start, spawns the first particle prefab rotated 90 degrees about X
	 * and plays the first sound at the camera with a random pitch between 0.8 and 1.2, then
	 * destroys itself so this happens once.
	 */
	using UnityEngine;
	using System.Collections.Generic;
	
	public class FireCraftEnding : MonoBehaviour {
	
		public float time;
		private float Timer;
		
		public List<GameObject> Particles = new List<GameObject>();
		public List<AudioClip> Sounds = new  List<AudioClip>();
		
		// Use this for initialization
		void Start () {
			Timer = Time.time;
		}
		
		
		void Update () {
			if(Time.time - Timer >= time) {
				Instantiate(Particles[0],transform.position,Quaternion.Euler(new Vector3(90.0f,0,0)));
				AudioManager Ambiance = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
				float Pitch = Random.Range(0.8f,1.2f);
					
				Ambiance.Play(Sounds[0],GameObject.FindGameObjectWithTag("MainCamera").transform,1,Pitch);
				Destroy(gameObject);
			}
		}
	}
