// Stand-in for the AppLovin SDK: only the members the scripts call; each prints what it does.
using System;

public static class AppLovin {
	static bool preloaded;

	public static void SetSdkKey (string key) {
		Console.WriteLine ("AppLovin: key set");
	}

	public static void InitializeSdk () {
		Console.WriteLine ("AppLovin: started");
	}

	public static void PreloadInterstitial () {
		preloaded = true;
		Console.WriteLine ("AppLovin: interstitial preloaded");
	}

	public static bool HasPreloadedInterstitial () {
		return preloaded;
	}

	public static void ShowInterstitial () {
		Console.WriteLine (preloaded ? "AppLovin: interstitial shown" : "AppLovin: no interstitial preloaded");
		preloaded = false;
	}
}
