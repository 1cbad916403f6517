	/*
	 * Grows the box collider from near zero to its authored size by
	 * size*deltaTime/SpeedDiminutionFactor per physics step, so full size takes about
	 * SpeedDiminutionFactor seconds; a factor of zero jumps straight to full size.
	 */
	using UnityEngine;
	
	public class GrowingCubeCollider : MonoBehaviour {
	
		public float SpeedDiminutionFactor;
		public Vector3 size; // hauteur finale OU hauteur d'origine
		
		// Use this for initialization
		void Start () {
			size = GetComponent<BoxCollider>().size;
			GetComponent<BoxCollider>().size = new Vector3(0.0001f,0.0001f,0.0001f);
		}
		
		void FixedUpdate () {
			if(GetComponent<BoxCollider>().size.y < size.y) {
				if(SpeedDiminutionFactor != 0) {
					GetComponent<BoxCollider>().size += (size*Time.deltaTime/SpeedDiminutionFactor);
				}
				else {
					GetComponent<BoxCollider>().size = size;
				}
			}
		}
	}
