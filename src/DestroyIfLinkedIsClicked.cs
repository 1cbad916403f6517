/*
 * After the linked object's ActionOnClick records its first click, fades out every child
 * GUITexture and GUIText each frame, then destroys this object once both kinds have reached zero
 * alpha.
 */
using UnityEngine;

public class DestroyIfLinkedIsClicked : MonoBehaviour {
public GameObject Link;
public float DiminutionFactor = 1;
bool OkText;
bool OkTexture;

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
	if(Link.GetComponent<ActionOnClick>() != null && Link.GetComponent<ActionOnClick>().FirstClick)	
		{
		GUITexture[] Textures = GetComponentsInChildren<GUITexture>();
		foreach(GUITexture tex in Textures)
			{
			if(tex.color.a > 0)
				tex.color = new Color(tex.color.r,tex.color.g,tex.color.b,tex.color.a-Time.deltaTime/DiminutionFactor);
			if(tex.color.a <= 0)
				OkTexture = true;
			}
		GUIText[] Texts = GetComponentsInChildren<GUIText>();
		foreach(GUIText txt in Texts)
			{
			if(txt.material.color.a > 0)
				txt.material.color = new Color(txt.material.color.r,txt.material.color.g,txt.material.color.b,txt.material.color.a-2*Time.deltaTime/DiminutionFactor);
			if(txt.material.color.a <= 0)
				OkText = true;
			}
		// The flags latch, so the object is destroyed as soon as some texture and some text have
		// each reached zero.
		if(OkText && OkTexture)
			Destroy(gameObject);
		}
	}
}
