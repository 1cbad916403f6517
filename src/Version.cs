using UnityEngine;

/// <summary>
/// Build flags on the Manager: the Chinese texts and fonts, the free version (with interstitial
/// ads) and the platform.
/// </summary>
public class Version : MonoBehaviour {

	public enum PlatformType {
		Android
	}

	public bool Chinese;
	public bool Free;
	public PlatformType Platform;
}
