using UnityEngine;

public class Constants : MonoBehaviour {


	public static int parkingsCount;
	public static int LevelNumber = 7; // Number of the selected level
	public static int VehicleNumber; // Index of the selected vehicle
	/// <summary>
	/// LevelManager and UIHelper use this string as the PlayerPrefs key for the unlock count.
	/// </summary>
	public static string PlayerPrefsLevelsUnLocked =" "; // PlayerPrefs key for the number of levels unlocked
	public static bool isLevelFailed; // true if level is failled
	public static bool isLevelCompleted; // true if level is completed
	public static bool isLevelPaused; // true if level is paused
	/// <summary>
	/// While true, UIHelper ignores Escape. DeActivateObjects clears it.
	/// </summary>
	public static bool isTutorailShowing = true;
	void Start () {

		parkingsCount = 0;
		VehicleNumber = 0;
		// Pause and level end set timeScale to 0, so loading this scene starts time running again.
		Time.timeScale = 1;
		isLevelCompleted = false;
		isLevelPaused = false;
		isLevelFailed = false;
		isTutorailShowing = true;
	}
	
	void Update () {
	
	}
}
