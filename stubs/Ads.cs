// Stand-ins for the AdMob (AdMobAndroid) and Chartboost plug-ins, not their code: there is no ad
// network here. AdMob keeps the banner's and the interstitial's state; Chartboost has no view open.

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {

	public static string banner = "none";		// host: none, shown or hidden
	public static string interstitial = "none";	// host: none, ready or shown

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		banner = "shown";
	}

	public static void hideBanner(bool shouldHide) {
		if(banner != "none") banner = shouldHide ? "hidden" : "shown";
	}

	public static void requestInterstital(string adUnitId) {	// loaded at once: no network
		interstitial = "ready";
	}

	public static bool isInterstitalReady() {
		return interstitial == "ready";
	}

	public static void displayInterstital() {
		interstitial = "shown";
	}
}

namespace Chartboost {

	public static class CBBinding {

		public static bool onBackPressed() {	// no Chartboost view is open to close
			return false;
		}
	}
}
