// Stand-ins for the ad services, which can't be had here: AdColony, AdMob (JGoogleDll) and
// Chartboost (ChartboostExample). Each logs one line for what it does; no ad is ever fetched.
using System;
using UnityEngine;

/// <summary>Stand-in for the AdColony video service: configured zones always have a video ready.</summary>
public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
		zones = zoneIds;
		Debug.Log("AdColony: configured " + appId + " with " + zoneIds.Length + " zones");
	}

	public static bool IsVideoAvailable(string zoneId) => Array.IndexOf(zones, zoneId) >= 0;

	public static bool IsV4VCAvailable(string zoneId) => IsVideoAvailable(zoneId);

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony: video played in " + zoneId);
		OnVideoFinished(true);
	}

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		Debug.Log("AdColony: V4VC video played in " + zoneId);
		OnV4VCResult(true, zoneId, 1);
	}

	public static void OfferV4VC(bool postPopup, string zoneId) => ShowV4VC(postPopup, zoneId);
}

/// <summary>Stand-in for the AdMob service: an interstitial shows once per load, the banner once created.</summary>
public class JGoogleDll : MonoBehaviour
{
	bool interstitialLoaded, bannerCreated;

	public void StartInterstitialAd() => LoadInterstitialAd();

	public void LoadInterstitialAd()
	{
		interstitialLoaded = true;
		Debug.Log("AdMob: interstitial loaded");
	}

	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
			return;
		interstitialLoaded = false;
		Debug.Log("AdMob: interstitial shown");
	}

	public void CreateBannerUpperCneter()
	{
		bannerCreated = true;
		Debug.Log("AdMob: banner created at the upper centre");
	}

	public void B1Show()
	{
		if (bannerCreated)
			Debug.Log("AdMob: banner shown");
	}

	public void B1Hide()
	{
		if (bannerCreated)
			Debug.Log("AdMob: banner hidden");
	}
}

/// <summary>Stand-in for the Chartboost service: a cached interstitial shows once.</summary>
public class ChartboostExample : MonoBehaviour
{
	bool cached;

	public void CacheChartBoost()
	{
		cached = true;
		Debug.Log("Chartboost: interstitial cached");
	}

	public void ShowChartBoost()
	{
		if (!cached)
			return;
		cached = false;
		Debug.Log("Chartboost: interstitial shown");
	}
}
