	/*
	 * Pans a rigidbody camera by mouse drag: a press on empty space starts a candidate drag that
	 * becomes real past MinDrag viewport units, then velocity is pushed against the mouse motion,
	 * capped at MaxSpeed and damped beyond the Min/Max bounds.
	 */
	using UnityEngine;
	
	public class MoveCamera : MonoBehaviour {
	
		public bool X;
		public bool Y;
		public Vector3 move;
		public float MaxX;
		public float MinX;
		public float MaxY;
		public float MinY;
		
		private Vector3 dragOrigin;
		private float DragAcceleration = 20;
		private float MaxSpeed = 20;
		public float MinDrag = 0.02f;
		
		public bool dragok = false;
		public bool firstdragok = false;
	
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
	// Si pas gui menu alors on sort
			if(GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>() == null) { return; }
			
			// Releasing the button ends any drag and clears move.
			if (!Input.GetMouseButton(0)) {
				if(firstdragok) {
				dragok=false;
				firstdragok=false;
				move = Vector3.zero;
				}
				
	
			}
			
			if (Input.GetMouseButtonDown (0)) {
				if(GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().PointedObject==null) {
					dragOrigin = Input.mousePosition;
					firstdragok = true;
				}
			}
				
			if(!dragok) {
			// Without a drag, each frame divides velocity by 1 + 10*deltaTime, about 1.17 at 60
			// fps, until it falls under 0.1 and is zeroed.
			if(rigidbody.velocity.magnitude>0.1f) {
				rigidbody.velocity/=1+Time.deltaTime*10;
				
			}
			else {
				rigidbody.velocity=Vector3.zero;
			}
			}
			
			//dragok maintenant en fonction de la longueur du drag > à un seuil
		
			if (firstdragok && Input.GetMouseButton (0)) {
				    var pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
					
					if(pos.magnitude>MinDrag) {
						dragok = true;
					}
			}
			
				if (dragok && Input.GetMouseButton (0)) {
					var pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
					// Normalizing makes the push depend only on the drag direction, not its
					// length: each frame adds DragAcceleration*deltaTime, about 0.33 at 60 fps.
					pos.Normalize();
					pos *= Time.deltaTime;
	
					move = new Vector3(-pos.x * DragAcceleration, -pos.y *DragAcceleration, 0);
					
					if(!Y) {
						move = new Vector3(move.x,0,0);
					}
					
					if(!X) {
						move = new Vector3(0,move.y,0);
					}
					
					// When the drag reverses direction, that velocity component is zeroed first so
					// the camera turns at once instead of braking against its momentum.
					if(rigidbody.velocity.y>0 && move.y<0 || rigidbody.velocity.y<0 && move.y>0) { // quand on vient de changer de sens
						rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,0);
					}
					
					if(rigidbody.velocity.x>0 && move.x<0 || rigidbody.velocity.x<0 && move.x>0) { // quand on vient de changer de sens
						rigidbody.velocity = new Vector3(0,rigidbody.velocity.y,0);
					}
					
					
	
					// Past a bound and still moving outward, velocity on that axis decays instead
					// of growing; otherwise move is added only while the result stays within
					// MaxSpeed.
					if(transform.position.y>MaxY && rigidbody.velocity.y>0 || transform.position.y<MinY && rigidbody.velocity.y<0) {
						if(Mathf.Abs(rigidbody.velocity.y)>0.1f) {
							rigidbody.velocity = new Vector3(rigidbody.velocity.x,rigidbody.velocity.y/(1+Time.deltaTime*10),0);
	
						}
						else {
							rigidbody.velocity = new Vector3(rigidbody.velocity.x,0,0);
						}
					}
					else {
						
						if(Mathf.Abs((rigidbody.velocity + move).y)<=MaxSpeed) {
						rigidbody.velocity+=new Vector3(0,move.y,0);
						}
					}
				
					if(transform.position.x>MaxX && rigidbody.velocity.x>0 || transform.position.x<MinX && rigidbody.velocity.x<0) {
						if(Mathf.Abs(rigidbody.velocity.x)>0.1f) {
							rigidbody.velocity = new Vector3(rigidbody.velocity.x/(1+Time.deltaTime*10),rigidbody.velocity.y,0);
	
						}
						else {
							rigidbody.velocity = new Vector3(0,rigidbody.velocity.y,0);
						}
					}
						else {
						if(Mathf.Abs((rigidbody.velocity + move).x)<=MaxSpeed) {
						rigidbody.velocity+=new Vector3(move.x,0,0);
						}
					}
					// Resetting the origin each frame makes the direction follow the latest mouse
					// motion rather than the whole drag.
					dragOrigin = Input.mousePosition;
					
				}
			
		}
	}
