/*
 * Lets the player turn an object on layer 8 by dragging a finger around it on screen. When a touch
 * begins on the object, the angle between its facing and the finger direction is stored so the
 * grab keeps its offset. Each move builds a target rotation, optionally snapped to NBCran steps,
 * and every frame eases toward it.
 */
using UnityEngine;

public class Rotable : MonoBehaviour {

   private Vector3 screenPoint;
   private Vector3 offset;
   public bool Cran = false;

   public int NBCran = 8;
   public Vector3 Axe; 

   public bool Touched;
   public bool MouseTouched;
   public float MoveSpeed;

   public float XMargin;
   public float YMargin;

   /// <summary>
   /// Signed angle between the facing and the finger direction at touch start; subtracting it on
   /// each drag keeps the object from jumping to face the finger.
   /// </summary>
   public float initrot;

   public float test;

   public Vector3 TargetRotation;

   void Start () {
      TargetRotation = this.transform.rotation.eulerAngles;
		
	}
	
	// Update is called once per frame
	void Update () {
      if (Input.touchCount > 0) {
         if (Input.GetTouch(0).phase == TouchPhase.Began)
         {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit = new RaycastHit();
            // Mask 1<<8 limits the ray to layer 8 colliders, and the hit must be this object
            // itself.
            if(Physics.Raycast(ray, out hit, float.MaxValue, (1<<8)))
            {
               if (hit.collider.gameObject == this.gameObject)
               {
                  Touched = true;
                  // Normalizing happens before z is dropped, so the screen depth shrinks x and y;
                  // LookAt only uses the direction.
                  Vector3 fwd = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0) - Camera.main.WorldToScreenPoint(this.transform.position);
                  fwd.Normalize();
                  fwd.Set(fwd.x, fwd.y, 0);

                  // The sign of the dot with transform.right shows which side the finger is on and
                  // gives initrot its sign, since Vector3.Angle is never negative.
                  test = Vector3.Dot(fwd, this.transform.right);

                  Vector3 oldfwd = this.transform.forward;
                  Quaternion oldrot = this.transform.rotation;

                  // LookAt here only measures the angle; the old rotation is restored right after.
                  this.transform.LookAt(this.transform.position + fwd, Axe);
                  initrot = Vector3.Angle(this.transform.forward, oldfwd);

                  if (test < 0)
                  {
                     initrot *= -1;
                  }

                  this.transform.rotation = oldrot;
               }
            }
         }
		}
      if (Touched && Input.touchCount > 0)
      {
         if (Input.GetTouch(0).phase == TouchPhase.Moved)
         {
            Quaternion backup = this.transform.rotation;

            Vector3 fwd = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0) - Camera.main.WorldToScreenPoint(this.transform.position);
            fwd.Normalize();
            fwd.Set(fwd.x, fwd.y, 0);

            this.transform.LookAt(this.transform.position + fwd, Axe);

            this.transform.Rotate(new Vector3(0,1,0), -initrot);

            if (GameplayTools.FindChildByName(this.transform, "RotateHelper") != null)
            {
               // Snap needs a child named RotateHelper. With NBCran 8, r is 45; a helper angle of
               // 100 leaves 10, which is not over 22.5, so rot is 10; 130 leaves 40, so rot is -45
               // + 40 = -5.
               if (Cran)
               {
                  float rotrot = GameplayTools.FindChildByName(this.transform, "RotateHelper").rotation.eulerAngles.z;                  
                  float r = 360f / NBCran;
                  float rot;
                  if (rotrot%r > r / 2)
                  {
                     rot =  -r + rotrot%r;
                  }
                  else
                  {
                     rot = rotrot % r;
                  }
                  this.transform.Rotate(new Vector3(0, 1, 0), rot);
               }
            }

            // Only the target is kept; the transform returns to its pre-drag rotation and eases
            // toward the target, covering MoveSpeed * deltaTime of the gap.
            TargetRotation = this.transform.rotation.eulerAngles;
            
            this.transform.rotation = backup;
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(TargetRotation), MoveSpeed * Time.deltaTime);
         }
      }

      // Lifting all fingers ends the drag, but the easing below keeps running until the object
      // settles on TargetRotation.
      if (Input.touchCount == 0 && Touched)
      {
         Touched = false;
      }
      this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(TargetRotation), MoveSpeed * Time.deltaTime);
	}
}
