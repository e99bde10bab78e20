/*
 * Logs which gameplay moment asked for an ad, home, restart or level end, and requests an
 * interstitial; Start publishes the component as the static Instance.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class InGamePlayAds : MonoBehaviour {

	public static InGamePlayAds Instance;

	void Start () {
		Instance = this;
	}

	public void HomeAd()
	{
		Debug.Log ("Home Ad");
		AdsManager.instance.ShowInterstitial ();
	}

	public void RestartAd()
	{
		Debug.Log ("Restart Ad");
		AdsManager.instance.ShowInterstitial ();
	}

	public void GamePlayEndAd()
	{
		Debug.Log ("GamePlay End Ad");
		AdsManager.instance.ShowInterstitial ();
	}
}
