// Stand-in for the Google Mobile Ads plug-in (AdMob). No ad server is reached: an interstitial is
// asked for, written to the log, and never filled.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView { }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message = "";
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("AdMob: interstitial " + adUnitId + " requested; no fill"); }

		public bool IsLoaded() { return false; }

		public void Show()
		{
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}
	}
}
