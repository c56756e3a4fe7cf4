// Plain stand-ins of the four ad SDKs that the scripts call, not the SDKs: there is no ad network here,
// so each call prints one line saying what was asked, and no ad is shown (see README).
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId, bool testMode) => Console.WriteLine ("Unity Ads: initialize " + gameId);
		public static void Show () => Console.WriteLine ("Unity Ads: show ad");
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start (string publisherId, int options) => Console.WriteLine ("Heyzap: start " + publisherId);
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable () => false;
		public static void Show () => Console.WriteLine ("Heyzap: show interstitial");
	}

	public static class HZVideoAd
	{
		public static void Show () => Console.WriteLine ("Heyzap: show video");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
		public override string ToString () => "Default";
	}

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) => Console.WriteLine ("Chartboost: cache interstitial at " + location);
		public static void showInterstitial (CBLocation location) => Console.WriteLine ("Chartboost: show interstitial at " + location);
	}
}

// The AdMob plugin's script, found on the object "Admob".
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void RequestInterstitial () => Console.WriteLine ("AdMob: request interstitial");
	public void ShowInterstitial () => Console.WriteLine ("AdMob: show interstitial");
}
