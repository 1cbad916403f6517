/*
 * Lets the player drag this object with one finger: while the first touch moves over a collider on
 * layer 8, the object is translated opposite to the finger's motion on the enabled X and Y axes.
 */
using UnityEngine;

public class Movable : MonoBehaviour {

    public enum MoveModeType
    {
        Instant,
        Gradual
    }
    
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool X;
    public bool Y;
    public MoveModeType MoveMode;
    public float MoveSpeed;
    public float MoveAcceleration;
    public float XMargin;
    public float YMargin;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                ///////////////////////////////////////////////////////////////////////////////////////////
                // CALCUL POINT DE CONTACT
                ///////////////////////////////////////////////////////////////////////////////////////////


                RaycastHit hit = new RaycastHit();

                // The ray stops at the nearest collider on layer 8 or 11, and a hit on layer 11
                // blocks the move, so dragging only works when the first thing under the finger is
                // on layer 8.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit, float.MaxValue, (1 << 8) | (1 << 11)))
                {
                    if (hit.collider.gameObject.layer != 11)
                    {
                        float XAxis = Input.GetTouch(0).deltaPosition.x;
                        float YAxis = Input.GetTouch(0).deltaPosition.y;

                        if (!X)
                            XAxis = 0; 
                        if (!Y)
                            YAxis = 0;

                        // Translation is in local space and scaled by frame time: a 10 pixel swipe
                        // right with deltaTime 0.02 and MoveAcceleration 5 moves the object 1 unit
                        // to its local left.
                        transform.Translate(-XAxis * Time.deltaTime * MoveAcceleration, -YAxis * Time.deltaTime * MoveAcceleration, 0);
                    }
                }
            }
        }
	}
}
