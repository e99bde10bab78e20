// Stand-in for the ads SDK's AdsManager (AppAdvisory.Ads), an ad service that is not rebuilt here:
// there is no ad network, so each request is printed and no ad is ever ready unless a test sets it.
using System;

namespace AppAdvisory.Ads
{
	public class AdsManager
	{
		public static readonly AdsManager instance = new AdsManager();
		public bool ready;

		public void ShowBanner() => Console.WriteLine("Ad banner");
		public void HideBanner() => Console.WriteLine("Ad banner hidden");
		public void ShowInterstitial() => Console.WriteLine("Ad interstitial");
		public void ShowVideoAds() => Console.WriteLine("Ad video");
		public void ShowInterstitialStartup() => Console.WriteLine("Ad interstitial at startup");
		public bool IsReadyInterstitial() => ready;
		public bool IsReadyVideoAds() => ready;

		public void ShowRewardedVideo(Action<bool> done)
		{
			Console.WriteLine("Ad rewarded video");
			done(ready);
		}
	}
}
