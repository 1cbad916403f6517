	using UnityEngine;
	using System.Collections.Generic;
	
	/// <summary>
	/// Tracks the object under the mouse and runs its ActionOnClick handlers when it is clicked.
	/// </summary>
	public class Hand : MonoBehaviour {
		
		public GameObject PointedObject;
		public List<Vector3> BarrelRotations = new List<Vector3>();
		// Use this for initialization
		void Start () {
			
		}
		
	
		// Update is called once per frame
		void Update () {
			RaycastHit hit = new RaycastHit();
			
			        // 67840 is the layer mask of clickable layers; hits on layer 11 are treated as
			        // pointing at nothing.
			        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit , float.MaxValue,67840) && hit.collider.gameObject.layer != 11)
			        {
						PointedObject = hit.collider.gameObject;
			        }
					
					else if(PointedObject != null) {
						PointedObject = null;	
					}
					
					//ONCLICK///////////////////////////////////////////////////////////////////////////
					
					
					// Si on est dans n'importe quel niveau ET on clic sur l'objet 
					if(GameObject.FindGameObjectWithTag("GUI") != null) {
						if(Input.GetMouseButtonDown(0) && PointedObject != null) {
							//pour celui ci ON EXECUTE LE SCRIPT ET PUIS QUITTE LA FOCNKION
							if( PointedObject.transform.parent != null && PointedObject.transform.parent.tag == "WoodGroup") {
								ActionOnClick[] actions = PointedObject.transform.parent.GetComponentsInChildren<ActionOnClick>();
								foreach(ActionOnClick a in actions) {
									a.Action();
								}
							}
							else if( PointedObject.layer == 16) {
								PointedObject.transform.parent.GetComponent<ActionOnClick>().Action(); // chelou !
							}
							else {
								PointedObject.GetComponent<ActionOnClick>().Action();
							}
						}
					}
		}
		
		public void ResetPointing() {
            		PointedObject = null;
		}
	}
