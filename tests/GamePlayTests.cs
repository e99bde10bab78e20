/*
 * Plays the GamePlay and AdsTest scenes through typed commands and checks what the scripts print
 * and which objects they show, activate or spawn. Spawned lists the popup copies placed under
 * PrefabInstantiationObj. Static state such as Constants, PlayerPrefs and the ad stub's ready flag
 * carries between tests, so tests set the values they rely on, and the ads test puts ready back in
 * a finally block.
 */
using System.Linq;
using AppAdvisory.Ads;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : SceneTest {

	static Transform Spawned => Find("PrefabInstantiationObj").transform;

	[Fact]
	public void TheChosenVehicleIsTheOneActive()
	{
		Constants.VehicleNumber = 5;
		Open("GamePlay");
		GameObject[] vehicles = Find("SelectedVehicleOn").GetComponent<SelectedVehicleOn>().Vehicles;
		// Number 5 is expected to activate index 6 of the nine vehicles, and only that one.
		Assert.Equal(new[] { vehicles[6] }, vehicles.Where(v => v.activeSelf));
	}

	[Fact]
	public void EscapePausesOnlyOnceTheTutorialIsClosed()
	{
		// With the tutorial flagged as showing, Escape must not pause; once the tutorial object is
		// deactivated, Escape stops the music and sets timeScale to 0, and Resume restores 1.
		Constants.isTutorailShowing = true;
		Open("GamePlay");
		Run("key Escape");
		Assert.False(Find("PausePopUp").activeSelf);
		Run("call UIHelper.DeActivateObjects Tutorial");
		Assert.False(Find("Tutorial").activeSelf);
		Assert.Contains("Stop Music", Run("key Escape"));
		Assert.True(Find("PausePopUp").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Play Music", Run("call UIHelper.Resume"));
		Assert.False(Find("PausePopUp").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CrashShowsItsPopupThenFailsOnce()
	{
		Open("GamePlay");
		Run("hit Cone");
		Assert.Equal("Crashed(Clone)", Spawned.GetChild(0).gameObject.name);
		Assert.False(Find("FailPopUp").activeSelf);
		// wait 2 is 20 frames of 0.1 s; the ad and fail popup appear within it, while timeScale
		// stays 1 until the next two seconds.
		Assert.Contains("Ad interstitial", Run("wait 2"));
		Assert.True(Find("FailPopUp").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		Run("hit Cone");
		// A second crash after failing must add no further popup copy.
		Assert.Equal(1, Spawned.GetChildCount());
		Open("GamePlay");
		Run("hit Lava");
		Assert.Equal("FloorWasLava(Clone)", Spawned.GetChild(0).gameObject.name);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnlyFromTheNewest()
	{
		// With three levels unlocked, finishing level 3 raises the count to 4; finishing level 2
		// later leaves it at 4.
		PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, 3);
		Constants.LevelNumber = 3;
		Open("GamePlay");
		Run("call UIHelper.levelCompleteFunction 2");
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
		Assert.True(Find("SuccessPopUp").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		Constants.LevelNumber = 2;
		Open("GamePlay");
		Run("call UIHelper.levelCompleteFunction 2");
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
	}

	[Fact]
	public void HomeNextAndRestartLeaveTheLevel()
	{
		Open("GamePlay");
		Run("call UIHelper.Pause");
		string output = Run("call UIHelper.Home");
		Assert.Contains("Ad interstitial", output);
		Assert.Contains("Scene MainMenu", output);
		Assert.Equal(1, Time.timeScale);
		Open("GamePlay");
		Assert.Contains("Scene LevelSelection", Run("call UIHelper.Next"));
		Open("GamePlay");
		// parkingsCount is set first to show that Restart resets it to 0; the hit afterwards
		// checks that crashes still register in the reloaded scene.
		Constants.parkingsCount = 5;
		output = Run("call UIHelper.Restart");
		Assert.Contains("Ad interstitial", output);
		Assert.Contains("Scene GamePlay", output);
		Assert.Equal(0, Constants.parkingsCount);
		Run("hit Cone");
		Assert.Equal("Crashed(Clone)", Spawned.GetChild(0).gameObject.name);
	}

	[Fact]
	public void SuccessAndTimesUpPopupsGoAfterNineSeconds()
	{
		Open("GamePlay");
		// The two calls run one frame each; after a further 8.7 s both copies remain, and 0.2 s
		// later both are gone.
		Run("call PopUps.SuccessFunction", "call PopUps.TimesUpFunction");
		Run("wait 8.7");
		Assert.Equal(new[] { "Success(Clone)", "TimesUp(Clone)" }, Enumerable.Range(0, 2).Select(i => Spawned.GetChild(i).gameObject.name));
		Run("wait 0.2");
		Assert.Equal(0, Spawned.GetChildCount());
	}

	[Fact]
	public void AdsTestScreenReachesTheAdsAndChecksReadiness()
	{
		Open("AdsTest");
		Assert.Contains("Ad banner", Run("call TestIDScript.showBanner"));
		Assert.Contains("Ad banner hidden", Run("call TestIDScript.hideBanner"));
		Assert.Contains("Ad interstitial at startup", Run("call TestIDScript.showInterstitialAtStart"));
		Assert.Contains("Interstitial Not Ready", Run("call TestIDScript.showInterstitial"));
		Assert.Contains("VideoAds Not Ready", Run("call TestIDScript.showVideoAds"));
		Assert.Contains("in NOT success of rewarded video", Run("call TestIDScript.showRewardedVideo"));
		// ready is true only inside try; finally clears it so later tests find no ad ready.
		AdsManager.instance.ready = true;
		try {
			Assert.Contains("Ad interstitial", Run("call TestIDScript.showInterstitial"));
			Assert.Contains("Ad video", Run("call TestIDScript.showVideoAds"));
			Assert.Contains("in success of rewarded video", Run("call TestIDScript.showRewardedVideo"));
		} finally {
			AdsManager.instance.ready = false;
		}
	}

	[Fact]
	public void RewardedVideoButtonShowsItsLabelAndLogsTheResult()
	{
		Open("AdsTest");
		Assert.Equal("Show Rewarded Video", Find("Label").GetComponent<Text>().text);
		// With ready false, the stubbed rewarded video reports failure.
		Assert.Contains("rewarded video success ? ===> False", Run("call ButtonShowRewardedVideo.OnClicked"));
	}
}
