/*
 * Sets up one level button: it labels the button's texts with the level number, greys out locked
 * levels and shrinks the texts once. Start decides locking from PlayerPrefs progress and world
 * unlock flags. Update applies a one-time 0.82 scale to each child text on the first frame.
 */
using UnityEngine;

public class LevelCheck : MonoBehaviour {
    public int Level;
    public int World;
    public Font DisabledFont;
    public Font DisabledFontLit;
    private bool FontScaleOk=false;
	// Use this for initialization
	void Start () {
        GUIText[] GTs = GetComponentsInChildren<GUIText>();
        foreach (GUIText Gt in GTs)
        {
            Gt.text = Level.ToString();
        }
        // A level is locked when the stored last-passed level is below Level - 1; with 3 stored,
        // level 4 is open and level 5 locked. Worlds other than 1 and 4 also lock every level
        // while their WorldUnlocked flag is 0 or missing.
        if (PlayerPrefs.GetInt("World" + World) < Level - 1 || (World!=4 && World !=1 && PlayerPrefs.GetInt("WorldUnlocked"+World)==0)) // force disable of unavailable levels
        {
            gameObject.GetComponent<ClicOnGUITexture>().Disable = true;
            GUIText[] GTs2 = GetComponentsInChildren<GUIText>();
            foreach (GUIText Gt in GTs2)
            {
                // Texts tagged TextLit get the lit variant of the disabled font, and the rest get
                // the plain one.
                if (Gt.gameObject.tag == "TextLit")
                {
                    Gt.font = DisabledFontLit;
                }
                else
                {
                    Gt.font = DisabledFont;
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The flag makes the shrink happen once; without it the texts would shrink by 18% every
        // frame.
        if (!FontScaleOk)
        {
            GUIText[] GTs = GetComponentsInChildren<GUIText>();
            foreach (GUIText Gt in GTs)
            {
                Gt.gameObject.transform.localScale = Gt.gameObject.transform.localScale * 0.82f;
            }
            FontScaleOk = true;
        }
	}
}
