/*
 * Logs which menu button asked for an ad, play or exit, and requests an interstitial; Start
 * publishes the component as the static Instance.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class BeforeGamePlayAds : MonoBehaviour {

	public static BeforeGamePlayAds Instance;

	void Start () {
		Instance = this;
	}

	public void PlayBtnAd()
	{
		Debug.Log ("Play Ad");
		AdsManager.instance.ShowInterstitial ();
	}

	public void ExitBtnAd()
	{
		Debug.Log ("Exit Ad");
		AdsManager.instance.ShowInterstitial ();
	}
}
