// Stand-in for the Unity Ads SDK: only the members the scripts call; each prints what it does.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static readonly Ads.Interstitial interstitial = new Ads.Interstitial ("Unity Ads");

		public static void Initialize (string gameId) {
			Console.WriteLine ("Unity Ads: started");
			interstitial.Load ();
		}

		public static bool IsReady () {
			return interstitial.ready;
		}

		public static void Show () {
			interstitial.Show ();
		}
	}
}
