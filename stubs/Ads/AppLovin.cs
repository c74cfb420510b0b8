// Stand-in for the AppLovin SDK: only the members the scripts call; each prints what it does.
using System;

public static class AppLovin {
	static readonly Ads.Interstitial interstitial = new Ads.Interstitial ("AppLovin");

	public static void SetSdkKey (string key) {
		Console.WriteLine ("AppLovin: key set");
	}

	public static void InitializeSdk () {
		Console.WriteLine ("AppLovin: started");
	}

	public static void PreloadInterstitial () {
		interstitial.Load ();
	}

	public static bool HasPreloadedInterstitial () {
		return interstitial.ready;
	}

	public static void ShowInterstitial () {
		interstitial.Show ();
	}
}
