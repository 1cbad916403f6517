// This script makes the scale and color variation in the initial phases when accompanying the scripts of a GUITexture or GUIText
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fades in and grows the GUITextures in this hierarchy and the GUIText on this object, optionally
/// waiting until they are enabled.
/// </summary>
public class AlphaStart : MonoBehaviour {

	public float DiminutionFactor; // Factor that divides the raising time of the Alpha
	public bool GrowingTexture; // Indicates whether the GUITexture should increase its scale to the original size in the initial phase
	public bool GrowingText; // Indicates whether the GUIText should increase its scale to the original size in the initial phase
	public float GrowingSpeed; // Speed that increases the scale in the initial phase
	public bool AlphaText; // Indicates if the GUIText should raise its alpha to 1 in the initial phase
	public bool AlphaTexture; // Indicates whether the GUITexture should raise its alpha to 0.5019608 in the initial phase
	public bool WaitGUITextureEnabled; // Indicates whether should wait until the GUITexture activates to start the raising of alfa
	public bool WaitGUITextEnabled; // Indicates whether should wait until the GUIText activates to start the raising of alfa
	public bool StopTexture2; // Indicates if the GUITexture exited the phase of raising of alfa
	public bool StopText2; // Indicates if the GUIText exited the phase of increase of scale
	public bool StopTexture1; // Indicates if the GUITexture exited the phase of increase of scale
	public bool StopText1; // Indicates if the GUIText exited the phase of raising of alfa
	bool Init1; // Indicates if the content of the GUITexture was initialized
	bool Init2; // Indicates if the content of the GUIText was initialized
	Dictionary<GUITexture, Vector3> InitScale = new Dictionary<GUITexture, Vector3>(); // Stores the initial scale of each GUITexture
	Vector3 InitScaleText; // Stores the initial scale of the GUIText
	public bool NotOverrideAutoGUIScale; // Indicates whether the script should override the content of the script AutoGUIScale in scale use

	void Start () {
		if(!NotOverrideAutoGUIScale) // Checks if should not override
		{
			// Hides the content in Start so it does not show for a frame. This is skipped when
			// NotOverrideAutoGUIScale is set.
			if((!WaitGUITextureEnabled || (WaitGUITextureEnabled && gameObject.GetComponent<GUITexture>()!=null && gameObject.GetComponent<GUITexture>().enabled))) // Checks if it must wait for the activations of the GUITexture or if not have GUITexture
			{
				GUITexture[] AllTexture = gameObject.GetComponentsInChildren <GUITexture>(); // Get all the components of type GUITexture
				foreach(GUITexture sp in AllTexture) // Each GUITexture found
				{					
					if(GrowingTexture) // Checks if it should change the scale
					{
						InitScale[sp] = sp.gameObject.transform.localScale; // Store the original scale
						sp.gameObject.transform.localScale=Vector3.zero; // Change the scale to be 0 in any axis
					}
					if(AlphaTexture) // Checks if it should change the alpha
						sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 0); 
						
				}	
			}
			if((!WaitGUITextEnabled ||  (WaitGUITextEnabled && gameObject.GetComponent<GUIText>()!=null && gameObject.GetComponent<GUIText>().enabled))) // Checks if it must wait for the activations of the GUIText or if not have GUIText
			{
				// Only the GUIText on this object, while textures include children. This throws if
				// the object has none.
				GUIText st= gameObject.GetComponent <GUIText>(); // Get the component of the GUIText
				if(GrowingText) // Checks if it should change the scale
				{
					InitScaleText = st.gameObject.transform.localScale; // Store the original scale
					st.gameObject.transform.localScale=Vector3.zero; // Change the scale to be 0 in any axis
				}
				if(AlphaText) // Checks if it should change the alpha
					st.material.color = new Color(st.material.color.r, st.material.color.g, st.material.color.b, 0); 
				
			}
		}
	}
	
	void Update () {
	// With NotOverrideAutoGUIScale set, this runs on the first frame even when waiting is
	// requested.
	if(!WaitGUITextureEnabled || NotOverrideAutoGUIScale || ( WaitGUITextureEnabled && gameObject.GetComponent<GUITexture>()!=null && gameObject.GetComponent<GUITexture>().enabled)) // Checks if it must wait for the activations of the GUITexture or if not have GUITexture
		{
			if(!Init1) // Checks if was already not yet initialized
			{
				Init1=true; 
				
				GUITexture[] AllTexture = gameObject.GetComponentsInChildren <GUITexture>(); // Get all the components of type GUITexture
				foreach(GUITexture sp in AllTexture) // Each GUITexture found
				{	
					if(AlphaTexture) // Checks if it should change the alpha
						sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 0);
					if(GrowingTexture) // Checks if it should change the scale
					{
						InitScale[sp] = sp.gameObject.transform.localScale; // Store the original scale
						sp.gameObject.transform.localScale=Vector3.zero; // Change the scale to be 0 in any axis
					}
					if(AlphaTexture) // Checks if it should change the alpha
						sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 0); 
				}	
			}
		}
		if(!WaitGUITextEnabled ||  NotOverrideAutoGUIScale || (WaitGUITextEnabled && gameObject.GetComponent<GUIText>()!=null && gameObject.GetComponent<GUIText>().enabled)) // Checks if it must wait for the activations of the GUIText or if not have GUIText
		{
			if(!Init2) // Checks if was already not yet initialized
			{
				Init2=true; 
				GUIText st= gameObject.GetComponent <GUIText>(); // Get the component of the GUIText
				if(GrowingText) // Checks if it should change the scale
				{
					InitScaleText = st.gameObject.transform.localScale; // Store the original scale
					st.gameObject.transform.localScale=Vector3.zero; // Change the scale to be 0 in any axis
				}
				if(AlphaText) // Checks if it should change the alpha
					st.material.color = new Color(st.material.color.r, st.material.color.g, st.material.color.b, 0); 
			}
		}
		// Because && binds tighter than ||, the Stop flags only gate this block when
		// WaitGUITextureEnabled is set. Otherwise it runs every frame.
		if(!WaitGUITextureEnabled || (WaitGUITextureEnabled && gameObject.GetComponent<GUITexture>()!=null && gameObject.GetComponent<GUITexture>().enabled) && (!StopTexture1 || !StopTexture2)) // Checks if it's not necessary to wait for the GUITexture or it's necessary that the GUITexture is activated
		{

			GUITexture[] AllTexture = gameObject.GetComponentsInChildren <GUITexture>(); // Get all the components of type GUITexture
			foreach(GUITexture sp in AllTexture) // Each GUITexture found
			{		
				if(GrowingTexture) // Checks if it should change the scale
				{	
					// Only the X axis is compared, using absolute values so that negative scales
					// also work.
					if(Mathf.Abs(sp.gameObject.transform.localScale.x)<Mathf.Abs(InitScale[sp].x)) // It is necessary while the X-axis scale doesn't reach to its original scale
					{
						// Adds GrowingSpeed times the full scale per second. For example, a
						// GrowingSpeed of 2 reaches full size in about 0.5 s.
						sp.gameObject.transform.localScale +=Time.deltaTime*GrowingSpeed*InitScale[sp]; // Grows the scale
					}
					// The test is strictly greater, so a scale landing exactly on InitScale never
					// sets StopTexture1.
					if(Mathf.Abs(sp.gameObject.transform.localScale.x)>Mathf.Abs(InitScale[sp].x)) // Checks if the X-axis scale passed its original scale
					{
						sp.gameObject.transform.localScale=InitScale[sp]; // Assigns the original scale
						StopTexture1=true; // Sets as true to not do the same again
					}
				}
				if(AlphaTexture) // Checks if it should change the alpha
				{	
					if(sp.color.a<0.5019608f) // Checks if the alpha is less than the objective
					{
						// Alpha rises by 1/DiminutionFactor per second. For example, a factor of 2
						// gives 0.5 per second. A factor of 0 gives infinity and jumps straight to
						// the target.
						sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, sp.color.a+(Time.deltaTime/DiminutionFactor)); // Raises the alpha dividing the propagation rate by the DiminutionFactor
					}
					if(sp.color.a>0.5019608f) // Checks if the alpha exceeds the objective
					{
						sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 0.5019608f);
						StopTexture2=true; // Sets as true to not do the same again
					}
				}
			}	
		}
		// Same precedence as above: the Stop flags only matter when WaitGUITextEnabled is set.
		if(!WaitGUITextEnabled  || (WaitGUITextEnabled && gameObject.GetComponent<GUIText>()!=null && gameObject.GetComponent<GUIText>().enabled) && (!StopText1 || !StopText2))// Checks if it's not necessary to wait for the GUIText or it's necessary that the GUIText is activated
		{
			GUIText st= gameObject.GetComponent <GUIText>(); // Get the component of the GUIText
			if(AlphaText) // Checks if it should change the alpha
			{	
				if(st.material.color.a<1f) // Checks if the alpha is less than the objective
				{
					st.material.color = new Color(st.material.color.r,st.material.color.g,st.material.color.b, st.material.color.a+(Time.deltaTime/DiminutionFactor)); // Raises the alpha dividing the propagation rate by the DiminutionFactor
				}
				if(st.material.color.a>=1f) // Checks if the alpha exceeds or reaches to the objective
				{
					st.material.color = new Color(st.material.color.r,st.material.color.g,st.material.color.b, 1);
					StopText1=true; // Sets as true to not do the same again
				}
			}
			if(GrowingText) // Checks if it should change the scale
			{
				// Unlike the texture case, this is a signed comparison, so a negative
				// InitScaleText.x never grows.
				if(st.gameObject.transform.localScale.x<InitScaleText.x) // It is necessary while the X-axis scale doesn't reach to its original scale
				{
					st.gameObject.transform.localScale +=Time.deltaTime*GrowingSpeed*InitScaleText; // Grows the scale
				}
				if(st.gameObject.transform.localScale.x>InitScaleText.x) // Checks if the X-axis scale passed its original scale
				{
					st.gameObject.transform.localScale=InitScaleText; // Assigns the original scale
					StopText2=true;  // Sets as true to not do the same again
				}
			}
		}
	}
}
