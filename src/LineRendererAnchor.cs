using UnityEngine;

/// <summary>
/// Keeps a two-point line stretched between this object and Anchor every frame.
/// </summary>
public class LineRendererAnchor : MonoBehaviour {
	public Vector3 AnchorOffSet;
	public Vector3 BaseOffSet;
	public Transform Anchor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.GetComponent<LineRenderer>().SetPosition(1, Anchor.position + AnchorOffSet);
		this.GetComponent<LineRenderer>().SetPosition(0, this.transform.position + BaseOffSet);
	}
}
