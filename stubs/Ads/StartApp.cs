// Stand-in for the StartApp SDK: only the members the scripts call; each prints what it does.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		public static void init () {
			Console.WriteLine ("StartApp: started");
		}

		public static void showSplash () {
			Console.WriteLine ("StartApp: splash shown");
		}

		public static void loadAd () {
			Console.WriteLine ("StartApp: ad loaded");
		}

		public static void showAd () {
			Console.WriteLine ("StartApp: ad shown");
		}
	}
}
