/*
 * Keeps one persistent sound manager. The first instance survives scene loads and starts looping
 * music, and later copies destroy themselves. Play overloads create a temporary GameObject with an
 * AudioSource for each sound, parented to the object tagged MainCamera, and remove it after the
 * clip's length. Every overload ends in one of the two five-argument versions, which default
 * volume and pitch to 1 and the tag to "AudioSource".
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance;
	public List<AudioClip> Sounds = new List<AudioClip>();
	public bool mute =false;
	public AudioClip ClipMusic;
	public AudioSource Music= null;
	public bool Musicmute= false;

	// Use this for initialization
	void Start () {
	
		// Instance is already set when another manager started earlier, so this copy removes its
		// whole GameObject.
		if (Instance) 
		{
			DestroyImmediate(this.gameObject);
		}
		else 
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			Music= PlayMusic(ClipMusic, 1f, 1f);
		}

	}

	void Update () {
	
		// Mute is only changed when it differs from Musicmute, so flipping the flag anywhere takes
		// effect on the next frame.
		if(Music!=null)
		{
			if(Musicmute==true && Music.mute==false)
			{
				Music.mute=true;
			}else if(Musicmute == false && Music.mute==true)
			{
				Music.mute=false;
			}
		}
	}

	public AudioSource Play (AudioClip clip, Transform emitter)
	{		
		
		return Play (clip, emitter, 1f, 1f); 
	}

	public AudioSource Play (AudioClip clip, Transform emitter, float volume)
	{
		return Play (clip, emitter,volume, 1f); 
	}

	public AudioSource Play (AudioClip clip, Transform emitter, float volume, float pitch, string Tag)
	{
		// With mute set, no object is created and the caller gets null, so returned sources must
		// be null-checked.
		if (mute) {return null;}
		GameObject soundGameObject = new GameObject("Audio: " + clip.name);
		soundGameObject.transform.position = emitter.position;
		soundGameObject.transform.parent= GameObject.FindGameObjectWithTag("MainCamera").transform;
		AudioSource source = soundGameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume=volume;
		source.pitch=pitch;
		source.Play();
		source.tag = Tag;

		// A newly added AudioSource doesn't loop, so the object is destroyed clip.length seconds
		// after it starts.
		if(!source.loop){
			Destroy(soundGameObject, clip.length);
		}
		
		return source;
	}

	public AudioSource Play (AudioClip clip, Transform emitter, float volume, float pitch)
	{
		return Play (clip, emitter, volume, pitch, "AudioSource");
		
		
	}

	public AudioSource Play (AudioClip clip, Vector3 point, float volume, float pitch)
	{
		return Play (clip, point, volume, pitch, "AudioSource");
		
	}

	public AudioSource PlayMusic (AudioClip clip,  float volume, float pitch)
	{
		Vector3 pt = Vector3.zero;
		GameObject MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		if(MainCamera!= null)
		{
			pt =MainCamera.transform.position;
		}

		GameObject soundGameObject = new GameObject("Audio: " + clip.name);
		soundGameObject.transform.position =pt;
		// The music is parented to the manager rather than the camera, so it persists with the
		// manager across scene loads and is never timed out.
		soundGameObject.transform.parent= this.gameObject.transform;
		AudioSource source = soundGameObject.AddComponent<AudioSource>();
		source.pan = 0f;
		source.loop = true;
		// Linear rolloff with maxDistance set to float.MaxValue keeps distance from noticeably
		// lowering the music's volume.
		source.rolloffMode = AudioRolloffMode.Linear;
		source.maxDistance = float.MaxValue;
		source.clip = clip;
		source.volume=volume;
		source.pitch=pitch;
		source.Play();
		source.tag = "AudioSource";
		return source;
		
		
	}

	public AudioSource Play (AudioClip clip, Vector3 point)
	{
		return Play (clip, point, 1f, 1f);
	}
	
	public AudioSource Play (AudioClip clip, Vector3 point, float volume)
	{
		return Play (clip, point,volume, 1f); 
	}
	
	public AudioSource Play (AudioClip clip, Vector3 point, float volume, float pitch, string Tag)
	{
		if (mute) {return null;}
		GameObject soundGameObject = new GameObject("Audio: " + clip.name);
		soundGameObject.transform.position = point;
		soundGameObject.transform.parent= GameObject.FindGameObjectWithTag("MainCamera").transform;
		AudioSource source = soundGameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume=volume;
		source.pitch=pitch;
		source.Play();
		source.tag = Tag;
		
		if(!source.loop){
			Destroy(soundGameObject, clip.length);
		}
		
		return source;
	}

	
}
