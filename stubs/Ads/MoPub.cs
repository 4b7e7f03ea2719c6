// Stand-in for the MoPub plug-in: requests and shows are written to the log; no ad is ever filled,
// so the state the game sets stays where it put it.
using UnityEngine;

public static class MoPub
{
	public static void requestInterstitialAd(string adUnitId) { Debug.Log("MoPub: interstitial " + adUnitId + " requested; no fill"); }

	public static void showInterstitialAd(string adUnitId) { Debug.Log("MoPub: show " + adUnitId); }
}

public class MoPubManager
{
	public enum INTERSTITIAL_STATES { AD_LOADED, AD_LOADING, AD_SHOWN, READY }

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.AD_SHOWN;
}
