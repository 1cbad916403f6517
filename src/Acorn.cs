	using UnityEngine;
	
	public class Acorn : MonoBehaviour {
		
		public int Id;
		public bool Checked = false;
		
		// Use this for initialization
		void Start () {
	
		}
	
		
		// Update is called once per frame
		void Update () {
	
		}
	
	
		/// <summary>
		/// Moves the acorn far above the level instead of destroying the object.
		/// </summary>
		public void DestroyAcorn() {
		this.transform.position = new Vector3(0,1000,0);
	}
}
