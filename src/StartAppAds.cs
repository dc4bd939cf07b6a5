/*
 * At start, loads and shows a StartApp ad, then adds a standard banner at the bottom of the
 * screen.
 */
using UnityEngine;

public class StartAppAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.STANDARD,
		                                    StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}
	

}
