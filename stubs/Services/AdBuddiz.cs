// Stand-in for the interstitial ad service's plug-in (no ads are shown): it prints what it was asked.
using System;
using UnityEngine;

public static class AdBuddizBinding
{
	public static void showAd () { Console.WriteLine ("AdBuddizBinding.showAd: an interstitial ad was asked for"); }
}

// The service's listener, carried by the Manager; its enabled flag gates the ads.
public class AdBuddizListener : MonoBehaviour { }
