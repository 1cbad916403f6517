/*
 * Collectible that shows an effect from Particles[0] as soon as it exists. When an object tagged
 * Ball enters its trigger, it spawns a burst from Particles[1], plays a random clip from Sounds,
 * then destroys both the effect and itself.
 */
using System.Collections.Generic;
using UnityEngine;
public class Bonus : MonoBehaviour {
    private GameObject      Effect;
    public List<AudioClip>  Sounds = new List<AudioClip>();
    public List<GameObject> Particles = new List<GameObject>();
	// Use this for initialization
	void Start () {
        Effect = Instantiate(Particles[0], transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Ball")
            return;

        Instantiate(Particles[1], transform.position, Quaternion.Euler(Vector3.zero));
        // Integer Random.Range excludes the upper bound, so any clip in Sounds can be picked, and
        // the list must not be empty.
        int Rnd = Random.Range(0, Sounds.Count);
        float Rnd2 = Random.Range(1.1f, 1.3f);
        AudioManager AudioComponent = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        AudioComponent.Play(Sounds[Rnd],GameObject.FindGameObjectWithTag("MainCamera").transform,0.2f,Rnd2);
        Destroy(Effect);
        Destroy(gameObject);
    }

}
