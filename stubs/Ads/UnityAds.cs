// Stand-in for the Unity Ads SDK: only the members the scripts call; each prints what it does.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId) {
			ready = true;
			Console.WriteLine ("Unity Ads: started");
		}

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			Console.WriteLine (ready ? "Unity Ads: ad shown" : "Unity Ads: no ad ready");
			ready = false;
		}
	}
}
