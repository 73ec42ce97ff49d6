// Stand-in for the ad service: each call prints which ad was asked for, and no ad is shown.
using UnityEngine;

public class AdsManager
{
	static readonly AdsManager instance = new AdsManager();
	public static AdsManager Instance { get { return instance; } }

	public void ShowInterstitial() { Asked("interstitial"); }
	public void ShowUnityAdmob() { Asked("admob"); }
	public void ShowHeyzappadd() { Asked("heyzap"); }
	public void ShowUnityRewardedvideo() { Asked("rewarded video"); }

	static void Asked(string ad) { Debug.Log("Ad asked for: " + ad + " (stand-in, none shown)"); }
}
