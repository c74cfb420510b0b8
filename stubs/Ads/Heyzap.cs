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
		static bool available;

		public static void Fetch () {
			available = true;
			Console.WriteLine ("Heyzap: interstitial fetched");
		}

		public static bool isAvailable () {
			return available;
		}

		public static void show () {
			Console.WriteLine (available ? "Heyzap: interstitial shown" : "Heyzap: no interstitial available");
			available = false;
		}
	}
}
