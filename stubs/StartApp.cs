// Stand-in for the StartApp ads SDK, an ad service: each call writes a line and shows no ad.
using UnityEngine;

namespace StartApp {
	public static class StartAppWrapper {
		public enum BannerType { STANDARD }
		public enum BannerPosition { BOTTOM }

		public static void loadAd() { Debug.Log("ad: load"); }
		public static void showAd() { Debug.Log("ad: show"); }
		public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("ad: banner " + type + " " + position); }
	}
}
