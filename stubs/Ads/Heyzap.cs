// Stand-in for the Heyzap SDK: only the members the scripts call; each prints what it does.
using System;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options) {
			Console.WriteLine ("Heyzap: started");
		}
	}

	public static class HZInterstitialAd {
		static readonly Ads.Interstitial interstitial = new Ads.Interstitial ("Heyzap");

		public static void Fetch () {
			interstitial.Load ();
		}

		public static bool isAvailable () {
			return interstitial.ready;
		}

		public static void show () {
			interstitial.Show ();
		}
	}
}
