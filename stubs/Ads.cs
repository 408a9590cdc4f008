// Stand-in for the ad plug-ins: AdsManager (AdMob banner and interstitial, Heyzap interstitial) and
// AdManager (Unity Ads). No ad network is reached; each ad a player would see is printed.
using System;
using UnityEngine;

public static class AdsManager {
	public static bool bannerShown;

	public static void ShowBanner() {
		if (!bannerShown) Console.WriteLine("ad: banner shown");
		bannerShown = true;
	}

	public static void HideBanner() {
		if (bannerShown) Console.WriteLine("ad: banner hidden");
		bannerShown = false;
	}

	public static void ShowAdmobInterstitial() => Console.WriteLine("ad: AdMob interstitial");

	public static void ShowHeyzapInterstitial() => Console.WriteLine("ad: Heyzap interstitial");
}

public class AdManager : MonoBehaviour {
	public void ShowAd(string zone) => Console.WriteLine("ad: Unity Ads video " + zone);
}
