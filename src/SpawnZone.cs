/*
 * Spawns acorns from a child of a launcher object. At Start it registers its Nb acorns with
 * SceneParam. Every SpawnSpeed seconds it fires one acorn along the parent's forward axis, with a
 * particle, a randomly pitched sound and the model's animation. Once Nb acorns have been fired it
 * destroys the parent and, unless NotExplose is set, bursts into six debris pieces sized from its
 * box collider.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpawnZone : MonoBehaviour {
	private float Timer;
	
	public int Nb;
	private float CurrentNb;
	public float SpawnSpeed;
	public bool NotExplose;
	public float SpawnSpeedOffset;
	public float Force;
	public GameObject Acorn;
	public List<GameObject> Particles = new List<GameObject>();
	public List<AudioClip> Sounds = new List<AudioClip>();
	public float volume = 0.25f;
	public float SizeRatio = 1f;
	
	void Start () {
		if (GameObject.FindGameObjectWithTag("Code")!=null)
		{
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable+=Nb;
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().NbAcorn+=Nb;
		}
		// The first spawn comes when more than SpawnSpeed seconds have passed after the offset.
		// For example, an offset of 2 and a speed of 1.5 give a first spawn just after 3.5
		// seconds.
		Timer = Time.time + SpawnSpeedOffset;
	}
	
	void FixedUpdate () {
		AudioManager myAudioController = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();

		if (Time.time - Timer > SpawnSpeed) {
			// With a SceneParam present, spawning stops at Nb or as soon as either result is set.
			// Without one, this check does not limit the count, and the destroy below ends the
			// spawner at Nb.
			if ((GameObject.FindGameObjectWithTag ("Code") != null && !GameObject.FindGameObjectWithTag ("Code").GetComponent<SceneParam>().Defeat && !GameObject.FindGameObjectWithTag ("Code").GetComponent<SceneParam>().Victory && CurrentNb<Nb) || GameObject.FindGameObjectWithTag ("Code") == null) 
			{
				CurrentNb ++;
				Timer = Time.time;
				GameObject myAcorn = Instantiate (Acorn, transform.parent.position+transform.parent.forward*1f, Quaternion.Euler (new Vector3 (0, 0, 0))) as GameObject;
				Instantiate (Particles[0], transform.parent.position+transform.parent.forward*1f, Quaternion.Euler (new Vector3 (90, 0, 0)));
				
				float myPitch = Random.Range(0.8f,1.2f);
				myAudioController.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, volume, myPitch);
				myAcorn.transform.localScale*=SizeRatio;
				myAcorn.transform.LookAt(myAcorn.transform.position+transform.parent.right*Force);
				myAcorn.rigidbody.velocity = transform.parent.forward*Force;
				transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Stop();
				transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Play();
			}
		}
		// With Nb 0 this is true on the first step. Destroy is deferred to the end of the frame,
		// so the sound and debris below can still read this transform.
		if (CurrentNb>=Nb)
		{
			Destroy (transform.parent.gameObject);
			if (!NotExplose) {
				myAudioController.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, 0.5f);
				Instantiate (Particles[1], transform.position, Quaternion.Euler (new Vector3 (90, 0, 0)));
				for (int i =0;i<6;i++)
				{
					float LimX = transform.GetComponent<BoxCollider>().size.x;
					if (LimX>4f) LimX = 4f;
					float LimY = transform.GetComponent<BoxCollider>().size.y;
					float LimZ = transform.GetComponent<BoxCollider>().size.z;
					float LimRatio = 1;
					float lX = Random.Range(-LimX/LimRatio,LimX/LimRatio);
					float lY = Random.Range(-LimY/LimRatio,LimY/LimRatio);
					float lZ = Random.Range(-LimZ/LimRatio,LimZ/LimRatio);
					// The y and z offsets are swapped, so the collider's z size drives vertical
					// scatter.
					Vector3 Vec = new Vector3(lX,lZ,lY);
					// The integer Range excludes its maximum, so Debris1 to Debris4 are picked.
					int rnd = Random.Range(1,5);
					GameObject DebrisZone = (GameObject) Instantiate (Resources.Load("Debris"+rnd.ToString()), transform.position+transform.up * transform.localScale.y+Vec, Quaternion.Euler(Vec));
					DebrisZone.rigidbody.angularVelocity = Vec*20f;
					DebrisZone.rigidbody.velocity = Vec*10f;
					DebrisZone.transform.localScale = new Vector3(LimX*2,LimY*2,LimZ*2);
					// Mass is the cube of the x scale; for example, an x size of 1.5 gives scale 3
					// and mass 27.
					DebrisZone.rigidbody.mass = Mathf.Pow(DebrisZone.transform.localScale.x,3);
					DebrisZone.layer = 12;
				}
			}
		}
	}
}
