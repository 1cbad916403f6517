	/*
	 * Destroys its object once its position on the chosen axis leaves the range MinValue to
	 * MaxValue, and for an unchecked acorn first lowers the scene's count of acorns that can still
	 * be checked.
	 */
	using UnityEngine;
	
	public class DestroyIfToLowOnAxe : MonoBehaviour {
	
		public enum Axes {X,Y,Z};
		
		public Axes Axe;
		/// <summary>
		/// The defaults float.MinValue and float.MaxValue leave that side unbounded, so only a
		/// limit set in the inspector makes the check trigger.
		/// </summary>
		public float MinValue = float.MinValue;
		public float MaxValue = float.MaxValue;
		
		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
			if(Axe == Axes.X) {
				if(transform.position.x < MinValue || transform.position.x > MaxValue) {
					DestroyAcorn(gameObject);
				}
			}
			
			else if(Axe == Axes.Y) {
				if(transform.position.y < MinValue || transform.position.y > MaxValue) {
					DestroyAcorn(gameObject);
				}
			}
			
			else if(Axe == Axes.Z) {
				if(transform.position.z < MinValue || transform.position.z > MaxValue) {
					DestroyAcorn(gameObject);
				}
			}
		}
	
	
		
	private void DestroyAcorn(GameObject acorn) {
		SceneParam ScriptBlock = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
		if(acorn.tag == "Ball" && ScriptBlock.AcornSpawnerOnScene == false && acorn.GetComponent<Acorn>().Checked == false) {
			ScriptBlock.AcornPotentiallyCheckable--;
		}
		Destroy(acorn);
	}
}
