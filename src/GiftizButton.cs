/*
 * Mirrors the state of GiftizBinding on this GUITexture every frame and shifts the object named
 * GUITextureBuy to make room. In the Hidden state the button is switched off and GUITextureBuy
 * sits at x 0.5. In every visible state GUITextureBuy moves to x 0.38 and the button shows the
 * texture for that state.
 */
using UnityEngine;

public class GiftizButton : MonoBehaviour {
	
	/// <summary>
	/// One texture per button state; the invisible one is set even though the GUITexture is
	/// disabled in that state.
	/// </summary>
	public Texture2D m_textureInvisible;
	public Texture2D m_textureNaked;
	public Texture2D m_textureBadge;
	public Texture2D m_textureWarning;

	void Update () {
		switch (GiftizBinding.giftizButtonState) {
		case GiftizBinding.GiftizButtonState.Hidden:
			// Moves only when x differs, keeping y and setting z to 0; an object named
			// GUITextureBuy must exist in the scene, or the transform access throws.
			if(GameObject.Find ("GUITextureBuy").transform.position.x!=0.5f)
				GameObject.Find ("GUITextureBuy").transform.position=new Vector3(0.5f,GameObject.Find ("GUITextureBuy").transform.position.y,0);
			GetComponent<GUITexture>().texture = m_textureInvisible;
			GetComponent<GUITexture>().enabled = false;
			break;
		case GiftizBinding.GiftizButtonState.Enabled:
			if(GameObject.Find ("GUITextureBuy").transform.position.x!=0.38f)
				GameObject.Find ("GUITextureBuy").transform.position=new Vector3(0.38f,GameObject.Find ("GUITextureBuy").transform.position.y,0);
			GetComponent<GUITexture>().texture = m_textureNaked;
			GetComponent<GUITexture>().enabled = true;
			break;
		case GiftizBinding.GiftizButtonState.Active:
			if(GameObject.Find ("GUITextureBuy").transform.position.x!=0.38f)
				GameObject.Find ("GUITextureBuy").transform.position=new Vector3(0.38f,GameObject.Find ("GUITextureBuy").transform.position.y,0);
			 GetComponent<GUITexture>().texture = m_textureBadge;
			GetComponent<GUITexture>().enabled = true;
			break;
		case GiftizBinding.GiftizButtonState.Warning:
			if(GameObject.Find ("GUITextureBuy").transform.position.x!=0.38f)
				GameObject.Find ("GUITextureBuy").transform.position=new Vector3(0.38f,GameObject.Find ("GUITextureBuy").transform.position.y,0);
			GetComponent<GUITexture>().texture = m_textureWarning;
			GetComponent<GUITexture>().enabled = true;
			break;
		// Any other state leaves both the button and GUITextureBuy as they are.
		default:
			break;
		}
	}
}
