/*
 * Sizes a GUI element from the screen's aspect ratio so it keeps its proportions at any
 * resolution. Start and Refresh do the same computation; Refresh is public so that other code can
 * resize the element after the screen dimensions change.
 */
using UnityEngine;

public class GUIResize : MonoBehaviour {
  public float TextureWidth;
    public float TextureHeigth;
    public float sizeratio;
    public bool InvertX = false;
    public bool InvertY = false;
    public float ratio;
    // Use this for initialization
    void Start()
    {
        // The cast to float comes first so that integer division does not truncate; 1920 / 1080
        // gives 1.777 rather than 1.
        ratio = (float)Screen.width / Screen.height;
        // GUI scale is a fraction of screen width and height, so the height is multiplied by the
        // aspect ratio. With both texture sizes 1 and sizeratio 0.1 on 1920x1080, the scale is
        // (0.1, 0.178), which is 192 by 192 pixels.
        transform.localScale = new Vector3(TextureWidth * sizeratio, TextureHeigth * sizeratio * ratio, 0.0f);
        // Inversion negates an axis after sizing to mirror the element; z stays 0.
        if (InvertX)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 0.0f);
        }
        if (InvertY)
        {
            transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y, 0.0f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Refresh()
    {
        ratio = (float)Screen.width / Screen.height;
        transform.localScale = new Vector3(TextureWidth * sizeratio, TextureHeigth * sizeratio * ratio, 0.0f);
        if (InvertX)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, 0.0f);
        }
        if (InvertY)
        {
            transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y, 0.0f);
        }
    }
}
