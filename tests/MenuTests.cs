/*
 * Plays the menu scenes, Splash, MainMenu, VehicleSelection and LevelSelection, through typed
 * commands, and checks the printed scene loads, ads, URLs and quits, plus which objects end up
 * active. Vehicle and level choices are read back from Constants, and unlocked levels from
 * PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

	[Fact]
	public void SplashFadesThenLoadsTheMainMenu()
	{
		Open("Splash");
		// Nothing loads in the first 2 s of 0.1 s frames; the main menu follows within the next 2
		// s.
		Assert.DoesNotContain("Scene MainMenu", Run("wait 2"));
		Assert.True(Find("FadeInImage").activeSelf);
		Assert.Contains("Scene MainMenu", Run("wait 2"));
	}

	[Fact]
	public void PlayLoadsVehicleSelectionAfterTheAd()
	{
		Open("MainMenu");
		string output = Run("call MainMenuManager.Play");
		// IndexOf gives -1 when a line is missing, so the range fails unless the ad line is
		// present and comes before the scene load line.
		Assert.InRange(output.IndexOf("Ad interstitial"), 0, output.IndexOf("Scene VehicleSelection"));
	}

	[Fact]
	public void EscapeShowsTheExitPanelAfterTheAdAndYesQuits()
	{
		Open("MainMenu");
		string output = Run("key Escape");
		Assert.Contains("Exit Ad", output);
		Assert.Contains("Ad interstitial", output);
		Assert.True(Find("ExitPanel").activeSelf);
		Run("call MainMenuManager.No");
		Assert.False(Find("ExitPanel").activeSelf);
		Run("call MainMenuManager.Yes");
		Assert.True(Engine.quit);
		// The flag is static, so it is reset to keep it from carrying into later tests.
		Engine.quit = false;
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheirAddresses()
	{
		Open("MainMenu");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Run("call MainMenuManager.RateUs"));
		Assert.Contains("OpenURL http://play.google.com/store/apps/dev?id=", Run("call MainMenuManager.MoreApps"));
	}

	[Fact]
	public void BillBoardChangesSpriteAndUrlTogether()
	{
		Open("MainMenu");
		BillBoard board = Find("BillBoard").GetComponent<BillBoard>();
		string first = board.url;
		// Up to 20 waits of 2.1 s; after each, the shown sprite must be the one at the current
		// url's index, and the loop ends as soon as the url changes.
		for (int i = 0; i < 20 && board.url == first; i++) {
			Run("wait 2.1");
			Assert.Same(board.sprites[Array.IndexOf(board.urls, board.url)], Find("BillBoardBg").GetComponent<Image>().sprite);
		}
		Assert.NotEqual(first, board.url);
		Assert.Contains("OpenURL " + board.url, Run("call BillBoard.OpenUrl"));
		Assert.NotNull(Find("NewArrivalBg").GetComponent<Image>().sprite);
		Assert.Contains("OpenURL https://example.com/new", Run("call NewArrival.OpenUrl"));
	}

	[Fact]
	public void NextAndPreviousWrapAndShowOneVehicleAtTheStartPose()
	{
		Open("VehicleSelection");
		VehicleManager manager = Find("VehicleManager").GetComponent<VehicleManager>();
		// Previous from vehicle 0 wraps to 7, then Next from 7 wraps to 0; each time only that
		// vehicle is active and it sits at the start pose.
		foreach (var (command, index) in new[] { ("PreviousVehicle", 7), ("NextVehicle", 0) }) {
			Run("call VehicleManager." + command);
			Assert.Equal(index, Constants.VehicleNumber);
			Assert.Equal(new[] { manager.Vehicles[index] }, manager.Vehicles.Where(v => v.activeSelf));
			Assert.Equal(manager.VehicleInitialPosition.position, manager.Vehicles[index].transform.position);
			Assert.Equal(manager.VehicleInitialPosition.eulerAngles, manager.Vehicles[index].transform.eulerAngles);
		}
		Run("call VehicleManager.SelectCar 3");
		Assert.Equal(3, Constants.VehicleNumber);
		Assert.Contains("Scene LevelSelection", Run("call VehicleManager.Select"));
	}

	[Fact]
	public void BackAndEscapeLeaveVehicleSelectionForTheMainMenu()
	{
		// Open runs inside the loop so each command starts from a fresh scene.
		foreach (string command in new[] { "call VehicleManager.Back", "key Escape" }) {
			Open("VehicleSelection");
			Assert.Contains("Scene MainMenu", Run(command));
		}
	}

	[Fact]
	public void LevelSelectionUnlocksTheStoredLevels()
	{
		// A stored count of 0 is raised to 1 on load; with 3, only the first three buttons are
		// interactable and only the rest show their Lock, child 1.
		PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, 0);
		Open("LevelSelection");
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
		PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, 3);
		Open("LevelSelection");
		Transform levels = Find("Levels").transform;
		for (int i = 0; i < 10; i++) {
			Assert.Equal(i < 3, levels.GetChild(i).GetComponent<Button>().interactable);
			Assert.Equal(i >= 3, levels.GetChild(i).GetChild(1).gameObject.activeSelf);
		}
	}

	[Fact]
	public void SelectShowsLoadingAndLoadsTheLevelAndBackLeaves()
	{
		Open("LevelSelection");
		GameObject loading = Find("LoadingImg");
		Run("call LevelManager.SelectLevel 3");
		Assert.Equal(3, Constants.LevelNumber);
		Assert.Contains("Scene GamePlay", Run("call LevelManager.Select"));
		// loading was found before the scene changed; Load removes the object but leaves its own
		// active flag readable.
		Assert.True(loading.activeSelf);
		Open("LevelSelection");
		Assert.Contains("Scene VehicleSelection", Run("call LevelManager.Back"));
	}
}
