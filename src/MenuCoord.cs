using UnityEngine;

public class MenuCoord : MonoBehaviour {
    public float X=0.0f;
    public float Y=0.0f;
    public float XMargin = 0.2f;
    public float YMargin = 0.7f;
    public float xoffset = 0.08f;
    public float yoffset = 0.1f;
	// Use this for initialization
	void Start () {
        // Places the item on a grid from the left and top margins, relative to the nearest parent
        // tagged "Menu", e.g. X 2, Y 1 gives (0.36, 0.6) with the defaults.
        transform.position = new Vector3(XMargin + xoffset*X, YMargin - yoffset*Y, transform.position.z)+ GameplayTools.findParentWithTag("Menu", transform).position;
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
