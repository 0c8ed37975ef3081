// A plain stand-in for the ad service's script, not the service: it keeps whether a banner shows
// and whether an interstitial is loaded, and prints one line for each request. No ad, no network.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript admobinstance;
	public bool bannerShown;
	public bool interstitialLoaded;

	void Awake ()
	{
		admobinstance = this;
	}

	public void LoadBannerAds ()
	{
		bannerShown = true;
		Console.WriteLine("[ads] banner shown");
	}

	public void HideBannerAds ()
	{
		bannerShown = false;
		Console.WriteLine("[ads] banner hidden");
	}

	public void LoadInterstitialAds ()
	{
		interstitialLoaded = true;
		Console.WriteLine("[ads] interstitial loaded");
	}
}
