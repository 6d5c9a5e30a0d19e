// Stand-in for the ad and store plug-ins (AdMob, Chartboost, HeyZap, Unity Ads, the rate and
// more-apps pages, the native exit dialog), which are services: each call prints one line naming
// what it would show, and does nothing else.
using System;

public static class AdsTest {
	public const string UnityAdsId = "stand-in";

	public static void InitializAds () { Show ("ads initialized"); }
	public static void _ShowAdMobBanner () { Show ("AdMob banner"); }
	public static void _ShowAdMobBanner (AdmobAd.BannerAdType type, AdmobAd.AdLayout layout) { Show ("AdMob banner " + type + " " + layout); }
	public static void _HideAdMobBanner (bool hide) { Show ("AdMob banner hidden: " + hide); }
	public static void _ShowAdmobIntertitial () { Show ("AdMob interstitial"); }
	public static void _ShowChartboostIntertitial () { Show ("Chartboost interstitial"); }
	public static void _ShowHeyZap () { Show ("HeyZap ad"); }
	public static void RateUs () { Show ("rate us page"); }
	public static void MoreApps () { Show ("more apps page"); }
	public static void ExitDialog () { Show ("native exit dialog"); }

	static void Show (string what) { Console.WriteLine ("[ads] " + what); }
}

public static class AdmobAd {
	public enum BannerAdType { BANNER_BOTTOM }
	public enum AdLayout { BOTTOM_CENTER, BOTTOM_RIGHT }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;
		public static void Initialize (string gameId, bool testMode) { initialized = true; }
		public static bool IsReady () { return initialized; }
		public static void Show () { Console.WriteLine ("[ads] Unity Ads video"); }
	}
}
