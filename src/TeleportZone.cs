/*
 * Teleports balls and rocks that enter a barrel's trigger to a paired exit barrel. The pair is
 * found by matching Id with Out set, and the barrel exits into itself when no pair exists. The
 * ball is moved to the exit's "Out" child, given velocity along the exit parent's forward axis
 * scaled by the exit's Force, and given a random spin; both barrels' animations then play. Life
 * counts uses down, and the barrel breaks into debris when it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
public class TeleportZone : MonoBehaviour {
	public int Id;
	public float Force;
	public bool Out;
	public int Life = -1;
	public GameObject TonneauOut;
	public List<GameObject> Particles = new List<GameObject>();
	public List<AudioClip> Sounds = new List<AudioClip>();
	void Start () {
		foreach (GameObject Tonneau in GameObject.FindGameObjectsWithTag("Tonneau"))
		{
			// The search skips the barrel this zone belongs to, and the first matching barrel
			// found is used.
			if (Tonneau == transform.parent.gameObject) continue;
			if (Tonneau.transform.FindChildrenByName("TeleportZone").Count>0)
				if (Tonneau.transform.FindChildrenByName("TeleportZone")[0].GetComponent<TeleportZone>().Id == Id && Tonneau.transform.FindChildrenByName("TeleportZone")[0].GetComponent<TeleportZone>().Out)
			{
				TonneauOut = Tonneau;
				break;
			}
		}
		if (TonneauOut == null)
		{
			TonneauOut = transform.parent.gameObject;
		}
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag != "Ball" && other.gameObject.tag != "Rock") return;
		// A paired exit that has broken is looked for again, as in Start.
		if (TonneauOut == null) Start ();
		// The exit barrel must have a TeleportZone child, an "Out" child and a Model-tagged child,
		// since each is indexed at 0.
		TeleportZone myTeleportZoneOut = TonneauOut.transform.FindChildrenByName("TeleportZone")[0].GetComponent<TeleportZone>();
		// A Life of -1 is never decremented and so means unlimited uses. Life 2 allows two
		// entries, and a starting value of 0 breaks the barrel on the first entry.
		if (Life>0)
		{
			Life --;
		}
		AudioManager myAudioController = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();

		float myPitch = Random.Range(0.8f,1.2f);
		GameObject[] DigList = GameObject.FindGameObjectsWithTag("Ding");
		// Up to 30 Ding-tagged effects may exist at once; beyond that, no particle or sound is
		// made for this entry.
		if (DigList.Length < 30) {
			GameObject myDing = Instantiate (Particles[0], TonneauOut.transform.position + TonneauOut.transform.forward*1f, Quaternion.Euler (new Vector3 (90, 0, 0))) as GameObject;
			myDing.tag = "Ding";
			myAudioController.Play (Sounds [0], GameObject.FindGameObjectWithTag ("MainCamera").transform, 0.25f, myPitch, "Ding");
		}

		// The exit zone's Force, not this one's, sets both the launch speed and the scale of the
		// random spin.
		other.rigidbody.velocity =myTeleportZoneOut.transform.parent.forward*myTeleportZoneOut.Force;
		float RndX = Random.Range(-10.0f,10.0f);
		float RndY = Random.Range(-10.0f,10.0f);
		float RndZ = Random.Range(-10.0f,10.0f);
		Vector3 Spin =new Vector3(RndX,RndZ,RndY);
		other.rigidbody.angularVelocity = Spin*myTeleportZoneOut.Force;
		other.transform.position = TonneauOut.transform.FindChildrenByName("Out")[0].transform.position;
		TonneauOut.transform.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Stop();
		TonneauOut.transform.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Play();
		// When the exit is another barrel, the entry barrel plays its Eat clip. A self-exit plays
		// its default clip.
		if (TonneauOut!=transform.parent.gameObject)
		{
			transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Stop();
			transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Play("Eat");
		}
		else
		{
			transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Stop();
			transform.parent.FindChildrenWithTag("Model")[0].GetComponent<Animation>().Play();
		}
		if (Life == 0)
		{
			Destroy (transform.parent.gameObject);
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
				Vector3 Vec = new Vector3(lX,lZ,lY);
				// Debris5 to Debris7 are used here, since the integer maximum is excluded.
				int rnd = Random.Range(5,8);
				GameObject DebrisZone = (GameObject) Instantiate (Resources.Load("Debris"+rnd.ToString()), transform.position+transform.up * transform.localScale.y+Vec, Quaternion.Euler(Vec));
				DebrisZone.rigidbody.angularVelocity = Vec*20f;
				DebrisZone.rigidbody.velocity = Vec*10f;
				DebrisZone.transform.localScale = new Vector3(LimX*2,LimY*2,LimZ*2);
				DebrisZone.rigidbody.mass = Mathf.Pow(DebrisZone.transform.localScale.x,3);
				DebrisZone.layer = 12;
			}
		}
	}
}
