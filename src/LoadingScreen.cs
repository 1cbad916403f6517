/*
 * Spawns the GUILoading prefab from Resources once when loading_on is set. Both flags are cleared
 * on any frame where no level is loading, which allows another spawn the next time.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	 public bool loading_on;
	 public Texture2D Loading_Screen;
	 public bool load=false;
	 
	void Start () {
		
	}

	void Update () {
		if(loading_on && !load){
		 // The prefab is placed at viewport position (0.4, 0.5), with z 10 ordering it against
		 // other GUI elements.
		 Instantiate(Resources.Load("GUILoading"), new Vector3(0.4f, 0.5f, 10), Quaternion.Euler(Vector3.zero));
          load=true;
	    }
		if(!Application.isLoadingLevel){
          loading_on = false;
		  load=false;
		}
	}
}
