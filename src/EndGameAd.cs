using UnityEngine;

public class EndGameAd : MonoBehaviour {

	// Use this for initialization

	void OnEnable()
	{
		// Runs on each enable, so every time the end screen shows a new ad is loaded and shown.
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.showAd();
	}
}
