// Stand-in for the banner ad service's plug-in (no ads are shown): it prints what it was asked.
using System;

public enum AdMobAndroidAd { SMART_BANNER }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
	public static void init (string publisherId) { Console.WriteLine ("AdMobAndroid.init: " + publisherId); }
	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Console.WriteLine ("AdMobAndroid.createBanner: " + type + " at " + placement);
	}
}
