/*
 * Turns horizontal touch swipes into menu page changes. While the finger moves, the object follows
 * within 2 units of where the drag started, and a large move disables button clicks. When the
 * touch ends, a net move of at least 0.25 units shifts every child button's page target by one.
 * The active page decides whether the first or last page blocks the move.
 */
using UnityEngine;

public class DragDetector : MonoBehaviour {
/// <summary>
/// The object can move at most this far either side of startingPos.
/// </summary>
private float _horizontalLimit = 2.0f;
public string FirstPageName = "GUIMainMenu1";
public string LastPageName = "GUIMainMenu4";

private Transform cachedTransform;
private Vector3 startingPos;

public Vector3 CachedPos;
private float dragSpeed = 0.0035f;	
void Start () {
	cachedTransform = transform;	
	startingPos = cachedTransform.position;
	CachedPos = cachedTransform.position;
}

// Update is called once per frame
void Update () { 
 
    if (Input.touchCount > 0)
    {
        // get the touch deltaPosition
        var deltaPosition = Input.GetTouch(0).deltaPosition;
        switch (Input.GetTouch(0).phase)
        {
            case TouchPhase.Began:
				{
				GUIGoToPointByVelocity[] Buttons = GetComponentsInChildren<GUIGoToPointByVelocity>();
				foreach(GUIGoToPointByVelocity Button in Buttons)
					{
					// Stops every button from moving toward its target while the finger is down.
					Button.Go = false;
					}					
				}				
                break;
            case TouchPhase.Moved:
	            DragObject(deltaPosition);
				// A move of more than 2.6 pixels in one frame counts as a swipe, so buttons ignore
				// the coming release.
				if(Mathf.Abs(deltaPosition.x) > 2.6)
					{
					ClicOnGUITexture[] Buttons = GetComponentsInChildren<ClicOnGUITexture>();
					foreach(ClicOnGUITexture Button in Buttons)
					{
					Button.DisableMove = true;
					}					
					}
                break;
            case TouchPhase.Ended:
				ClicOnGUITexture[] Clickables = GetComponentsInChildren<ClicOnGUITexture>();
				foreach(ClicOnGUITexture Button in Clickables)
					{
					Button.DisableMove = false;
					}		
				GameObject MenuActive = null;
				GameObject[] Menus = GameObject.FindGameObjectsWithTag("Menu");
				foreach(GameObject Menu in Menus)
				{
					if(Menu.GetComponent<GUIGoToPointByVelocity>().Active)
						{
							MenuActive = Menu;
							break;
						}
				}
				
				GUIGoToPointByVelocity[] Buttons2 = GetComponentsInChildren<GUIGoToPointByVelocity>();
				// A move to the left goes to the next page unless the active page is LastPageName,
				// and a move to the right goes back unless it is FirstPageName.
				if(CachedPos.x - cachedTransform.position.x >= 0.25f && MenuActive.name != LastPageName)
					{					
					foreach(GUIGoToPointByVelocity Button in Buttons2)
						{
							Button.Target = new Vector3(Button.Target.x-1, Button.Target.y, Button.Target.z);
							// Only the button whose target reaches zero stays or becomes active.
							if(Button.Active && Button.Target != Vector3.zero)
								Button.Active = false;
							if(!Button.Active && Button.Target == Vector3.zero)
								Button.Active = true;
						}
						GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();
					}	
				else if(CachedPos.x - cachedTransform.position.x <= -0.25f && MenuActive.name != FirstPageName)
					{					
					foreach(GUIGoToPointByVelocity Button in Buttons2)
						{
							Button.Target = new Vector3(Button.Target.x+1, Button.Target.y, Button.Target.z);
							if(Button.Active && Button.Target != Vector3.zero)
								Button.Active = false;
							if(!Button.Active && Button.Target == Vector3.zero)
								Button.Active = true;
						}
						GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();	
					}
				


				// Resets both reference points, so the next drag is measured from where this one
				// ended.
				startingPos = cachedTransform.position;
				CachedPos = cachedTransform.position;				

				foreach(GUIGoToPointByVelocity Button in Buttons2)
					{
					Button.Go = true;
					}
                break;
        }
    }

}
void DragObject(Vector2 deltaPosition)
{
	float ClampX = deltaPosition.x;
	if( ClampX > 30)
		ClampX = 30;
	if( ClampX < -30)
		ClampX = -30;
	// The delta is clamped to ±30 pixels, then scaled: 40 pixels becomes 30, moving 30 × 0.0035 ×
	// 30 × deltaTime, about 0.05 units at 60 fps.
	cachedTransform.position = new Vector3(Mathf.Clamp ((ClampX)*dragSpeed*(Time.deltaTime)*30 + cachedTransform.position.x, startingPos.x - _horizontalLimit, startingPos.x + _horizontalLimit), cachedTransform.position.y, cachedTransform.position.z);
}
}
