/*
 * Fades this object out and then destroys it once the object in Link is gone. On each frame after
 * Link becomes null, every child GUITexture and GUIText loses alpha, the texts twice as fast. The
 * object is destroyed once at least one texture and one text have reached zero.
 */
using UnityEngine;

public class LinkedDestroy : MonoBehaviour {
    public GameObject Link;
    private bool OkText = false;
    private bool OkTexture = false;
    /// <summary>
    /// Fade length in seconds for textures: alpha falls by 1/DiminutionFactor per second, so with 1
    /// a fully opaque texture fades in 1 s and a text in 0.5 s.
    /// </summary>
    public float DiminutionFactor = 1.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Unity's null test is also true for a destroyed object, so destroying Link starts the
        // fade.
        if (Link == null)
        {
            GUITexture[] GTs = GetComponentsInChildren<GUITexture>();
            foreach (GUITexture Gt in GTs)
            {
                if (Gt.color.a > 0.0f)
                {
                    Gt.color = new Color(Gt.color.r, Gt.color.g, Gt.color.b, Gt.color.a - Time.deltaTime / DiminutionFactor);
                }
                if (Gt.color.a <= 0.0f)
                {
                    OkTexture = true;
                }
            }
            GUIText[] GTs2 = GetComponentsInChildren<GUIText>();
            foreach (GUIText Gt in GTs2)
            {
                if (Gt.material.color.a > 0.0f)
                {
                    Gt.material.color = new Color(Gt.material.color.r, Gt.material.color.g, Gt.material.color.b, Gt.material.color.a - 2.0f * Time.deltaTime/DiminutionFactor);
                }
                if (Gt.material.color.a <= 0.0f)
                {
                    OkText = true;
                }
            }
            // Each flag is set once any single texture or text reaches zero and is never reset; if
            // there is no GUITexture, or no GUIText, its flag stays false and the object is never
            // destroyed.
            if (OkTexture && OkText)
            {
                Destroy(gameObject);
            }
        }
	}
}
