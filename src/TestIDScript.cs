/*
 * Forwards requests to the shared AdsManager instance to show or hide banners and show
 * interstitial, video and rewarded-video ads, logging the call or a not-ready state.
 */
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;

public class TestIDScript : MonoBehaviour {

	public void showBanner() 
	{
		AdsManager.instance.ShowBanner ();
		Debug.Log ("Show Banner called");
	}

	public void hideBanner() 
	{
		AdsManager.instance.HideBanner ();
		Debug.Log ("Hide Banner");
	}

	public void showInterstitial()
	{
		// Readiness is checked first, so an unready ad only produces a log line.
		if (AdsManager.instance.IsReadyInterstitial ()) {
			AdsManager.instance.ShowInterstitial ();
		} else {
			Debug.Log ("****Interstitial Not Ready");
		}
	}

	public void showVideoAds()
	{
		if (AdsManager.instance.IsReadyVideoAds ()) {
			AdsManager.instance.ShowVideoAds ();
		} else {
			Debug.Log ("*****VideoAds Not Ready");
		}
	}

	public void showRewardedVideo()
	{
		AdsManager.instance.ShowRewardedVideo (RewardedVideoCallback);
	}

	public void showInterstitialAtStart()
	{
		AdsManager.instance.ShowInterstitialStartup ();
		Debug.Log ("show interstitialat start up called");
	}

	/// <summary>
	/// ShowRewardedVideo calls this back with the outcome; either way it only logs.
	/// </summary>
	void RewardedVideoCallback(bool success)
	{
		if (success) {
			Debug.Log ("in success of rewarded video");
		} 
		else {
			Debug.Log ("in NOT success of rewarded video");
		}
	}
}
