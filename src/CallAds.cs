/*
 * Initialises the AdMob Android plugin, shows a bottom-centre smart banner, and sets Timer five
 * seconds ahead.
 */
using UnityEngine;

public class CallAds : MonoBehaviour {

	public float Timer = 0;

	// Use this for initialization
	void Start () {
	
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.BOTTOM_CENTER);
		Timer = Time.time + 5;
	}
}
