// Stand-in for Prime31's AdMobAndroid plugin (Google's banner and interstitial ads): no ad
// network here; banners and interstitials print what the user would see.
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool interstitialReady;

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Player.Print("[banner] " + type + " at " + placement); }
		public static void hideBanner(bool shouldHide) { Player.Print(shouldHide ? "[banner] hidden" : "[banner] shown"); }
		public static void destroyBanner() { Player.Print("[banner] removed"); }
		public static bool isInterstitialReady() { return interstitialReady; }
		public static void requestInterstitial(string adUnitId) { interstitialReady = true; }
		public static void displayInterstitial() { interstitialReady = false; Player.Print("[interstitial] shown"); }
	}
}

namespace P31RestKit
{
}
