/*
 * Plays a hit sound and spawns a particle when a collision is hard enough, but only while fewer
 * than MaxFX objects tagged AudioSource exist.
 */
using UnityEngine;

public class CollisionFX : MonoBehaviour {
	
	public GameObject particle;
	public AudioClip sound;
	public float MinMagnitude;
	public float MinVolume;
	public float MaxFX;

	public float BasePitch;
	public float VolumeDiminutionRatio;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){
		if(other.relativeVelocity.magnitude > MinMagnitude){
			float PlayingPitch = Random.Range(0.8f, 1.2f);
			AudioManager manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
			// Volume grows with impact speed but is capped at MinVolume; for example, speed 6 with
			// a ratio of 10 gives 0.6, which is cut to 0.5 if MinVolume is 0.5.
			float vol = other.relativeVelocity.magnitude / VolumeDiminutionRatio;
			if (vol > MinVolume)
				vol = MinVolume;
			GameObject[] AudioSources = GameObject.FindGameObjectsWithTag("AudioSource");
			if (AudioSources.GetLength(0) < MaxFX)
			{
				// Pitch is BasePitch plus a random value from 0.8 to 1.2.
				manager.Play(sound, GameObject.FindGameObjectWithTag("MainCamera").transform, vol, PlayingPitch + BasePitch);
				Instantiate(particle, other.contacts[0].point, Quaternion.Euler(new Vector3(90, 0, 0)));
			}

		}
	}

}
