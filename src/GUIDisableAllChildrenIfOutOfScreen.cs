/*
 * Each frame hides or shows the GUITexture and GUIText components under this object according to
 * the horizontal screen position of each transform in its hierarchy. Every transform that
 * GetComponentsInChildren returns, this one included, is tested against the band between Margin
 * and XLimit. SetAllGUIComponent then switches that transform and all its descendants at once, so
 * a descendant's own later visit can set its components again.
 */
using UnityEngine;

public class GUIDisableAllChildrenIfOutOfScreen : MonoBehaviour {
    /// <summary>
    /// Right-hand limit in GUI viewport units, where 1 is the right screen edge, so 1.2 lies past
    /// it.
    /// </summary>
    private float XLimit = 1.2f;
    /// <summary>
    /// Left-hand limit; the default -0.2 lies past the left edge.
    /// </summary>
    public float Margin=-0.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Transform[] ThisTransformList = GetComponentsInChildren<Transform>();
        foreach (Transform ThisTransform in ThisTransformList)
        {
            // A position exactly equal to XLimit or Margin matches neither this test nor the one
            // below, so its components keep whatever state they had.
            if (ThisTransform.position.x > XLimit || ThisTransform.position.x < Margin)
            {
                SetAllGUIComponent(ThisTransform, false);
            }
            if (ThisTransform.position.x < XLimit)
            {
                if (ThisTransform.position.x > Margin)
                {
                    SetAllGUIComponent(ThisTransform, true);
                }
            }
        }
	}


    /// <summary>
    /// Sets enabled on every GUITexture and GUIText on the given transform and its children; the
    /// GameObjects themselves stay active.
    /// </summary>
    void SetAllGUIComponent(Transform ThisTransform, bool State)
    {
        GUITexture[]GUITextureList=ThisTransform.GetComponentsInChildren<GUITexture>();
        foreach (GUITexture GUITextureThis in GUITextureList)    
        {
            GUITextureThis.enabled = State;
        }
        GUIText[] GUITextList = ThisTransform.GetComponentsInChildren<GUIText>();
        foreach (GUIText GUITextThis in GUITextList)    
        {
            GUITextThis.enabled = State;
        }
    }
}
