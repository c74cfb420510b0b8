// Stand-in for the AdMob SDK: only the members the scripts call; each prints what it does.
using System;

namespace admob {
	public enum AdPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, MIDDLE_LEFT }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize (320, 50);
		public int width, height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Admob {
		static readonly Admob instance = new Admob ();
		readonly Ads.Interstitial interstitial = new Ads.Interstitial ("AdMob");

		public static Admob Instance () {
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId) {
			Console.WriteLine ("AdMob: started");
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string name) {
			Console.WriteLine ("AdMob: banner " + name + " shown " + position);
		}

		public void removeBanner (string name) {
			Console.WriteLine ("AdMob: banner " + name + " removed");
		}

		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string adUnitId, string name) {
			Console.WriteLine ("AdMob: native banner " + name + " shown " + position);
		}

		public void removeNativeBanner (string name) {
			Console.WriteLine ("AdMob: native banner " + name + " removed");
		}

		/// <summary>
		/// Here the interstitial is ready as soon as this returns, with no request made, while the
		/// real SDK loads it over the network and reports it ready only later.
		/// </summary>
		public void loadInterstitial () {
			interstitial.Load ();
		}

		public bool isInterstitialReady () {
			return interstitial.ready;
		}

		public void showInterstitial () {
			interstitial.Show ();
		}
	}
}
