using UnityEngine;

/// <summary>
/// Gives every child GUIText the same scale, MenuFontSize, and the same local height, Y.
/// </summary>
public class FontSize : MonoBehaviour {
public float MenuFontSize;
public float Y;

	// Use this for initialization
	void Start () {
	GUIText[] Menus = GetComponentsInChildren<GUIText>();
	foreach(GUIText Menu in Menus)
	{
	Menu.gameObject.transform.localScale = new Vector3(MenuFontSize, MenuFontSize, 0);
		Menu.gameObject.transform.localPosition = new Vector3(Menu.gameObject.transform.localPosition.x, Y , Menu.gameObject.transform.localPosition.z);
		// Texts tagged TextLit sit 0.01 lower than the others.
		if(Menu.gameObject.tag =="TextLit")
			{
			Menu.gameObject.transform.localPosition = new Vector3(Menu.gameObject.transform.localPosition.x, Menu.gameObject.transform.localPosition.y - 0.01f , Menu.gameObject.transform.localPosition.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
