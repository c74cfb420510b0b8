// Part of the ad stand-ins: one network's interstitial, ready after its load call and used up when shown.
using System;

namespace Ads {
	internal class Interstitial {
		readonly string network;
		public bool ready;

		public Interstitial (string network) {
			this.network = network;
		}

		public void Load () {
			ready = true;
			Console.WriteLine (network + ": interstitial loaded");
		}

		public void Show () {
			Console.WriteLine (network + (ready ? ": interstitial shown" : ": no interstitial ready"));
			ready = false;
		}
	}
}
