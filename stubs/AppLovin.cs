// Plain stand-in for the AppLovin ad SDK: no network and no ads; each call says what it did
// through Debug.Log. An interstitial is ready only once the SDK is initialized and a preload has
// not been used up by a show.
using UnityEngine;

public static class AppLovin
{
	static bool initialized, preloaded;

	public static void InitializeSdk()
	{
		initialized = true;
		Debug.Log("AppLovin: SDK initialized");
	}

	public static void PreloadInterstitial()
	{
		preloaded = initialized;
		Debug.Log(initialized ? "AppLovin: interstitial preloaded" : "AppLovin: not initialized, nothing preloaded");
	}

	public static bool HasPreloadedInterstitial() { return initialized && preloaded; }

	public static void ShowInterstitial() { Show("interstitial"); }
	public static void ShowRewardedInterstitial() { Show("rewarded interstitial"); }

	static void Show(string kind)
	{
		Debug.Log(HasPreloadedInterstitial() ? "AppLovin: showing " + kind : "AppLovin: no " + kind + " ready");
		preloaded = false;
	}
}
