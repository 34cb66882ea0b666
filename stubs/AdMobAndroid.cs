// Stand-in for the AdMob Android plugin and its ad service: no ad is served, each call prints what it was asked.
using System;

public enum AdMobAndroidAd { phone320x50, smartBanner }

public enum AdMobAdPlacement { TopCenter, BottomCenter }

public static class AdMobAndroid {
	static bool interstitialReady;

	static void Log(string call) { Console.WriteLine("AdMobAndroid." + call); }
	public static void init(string appId) { Log("init " + appId); }
	public static void setTestDevices(string[] testDevices) { Log("setTestDevices " + string.Join(" ", testDevices)); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Log("createBanner " + type + " " + placement); }
	public static void destroyBanner() { Log("destroyBanner"); }
	public static void refreshAd() { Log("refreshAd"); }
	public static void hideBanner(bool shouldHide) { Log("hideBanner " + shouldHide); }
	/// <summary>
	/// The ad is ready at once here; the real plugin loads it over the network first, so it is
	/// ready only later.
	/// </summary>
	public static void requestInterstital(string unitId) { Log("requestInterstital " + unitId); interstitialReady = true; }
	public static bool isInterstitalReady() { Log("isInterstitalReady " + interstitialReady); return interstitialReady; }
	public static void displayInterstital() { Log("displayInterstital"); interstitialReady = false; }
}
