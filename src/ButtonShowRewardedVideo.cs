/*
 * Labels the button, then on each click requests a rewarded video and logs the reported success
 * flag.
 */
using UnityEngine;

public class ButtonShowRewardedVideo : ButtonBase {

    void Start()
    {
        SetText("Show Rewarded Video");
    }

	public override void OnClicked()
	{
        AppAdvisory.Ads.AdsManager.instance.ShowRewardedVideo((success) =>
        {
            // Only logs the outcome; nothing here grants a reward.
            print("rewarded video success ? ===> " + success);
            return;
        });
	}
}
