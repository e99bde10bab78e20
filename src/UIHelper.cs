/*
 * Runs the in-level UI: pause, resume, restart, leaving the level, and the success or fail panel
 * with its sounds, ads and analytics. Start publishes this component through the static Instance
 * and clears the shared level flags in Constants. Pausing and level end both freeze Time.timeScale
 * at 0, and each way out of the level sets it back to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;

public class UIHelper : MonoBehaviour {

	
	/// <summary>
	/// Start overwrites this unconditionally, so the last UIHelper to start is the one callers
	/// reach.
	/// </summary>
	public static UIHelper Instance;   
	public AudioSource audioSource;
	public AudioClip btnClick;
	public AudioClip popUp;
	public AudioClip fail;
	public AudioClip success;
	public AudioSource gamePlay;
	public GameObject successPopUp;
	public GameObject failPopUp;
	public GameObject pausePopup;

	void Start () {

		Instance = this;
		Constants.isLevelFailed = false;
		Constants.isLevelCompleted = false;
		Constants.isLevelPaused = false;

	}

	void Update () {
	
		// Escape opens the pause panel only while the level is still running and the tutorial has
		// been dismissed through DeActivateObjects.
		if (Input.GetKeyDown (KeyCode.Escape)  && !Constants.isLevelFailed  && !Constants.isLevelCompleted && !Constants.isTutorailShowing) {

			playButtonSounds();
			playPopUpSounds();
			StopGpMusic();
			Debug.Log ("Escape Key Pressed");
			if(pausePopup !=null){
				pausePopup.SetActive(true);
			}
			else
			{
				Debug.Log(" No Pause Panel Found");
			}
			
			// A time scale of 0 also stops physics and scaled-time coroutines until Resume, Next,
			// Home or Restart sets it back to 1.
			Time.timeScale = 0;
			Constants.isLevelPaused = true;
			}
	}

	public void ActivateObjects(GameObject ObjectsToOn){
		playButtonSounds();
		ObjectsToOn.SetActive (true);

	}
	public void DeActivateObjects (GameObject ObjectsToOff){
		playButtonSounds();
		ObjectsToOff.SetActive(false);
		// Dismissing any object through this method counts as closing the tutorial, which
		// re-enables the Escape pause.
		Constants.isTutorailShowing = false;

	}

	public void Home(){
		InGamePlayAds.Instance.HomeAd();
		playButtonSounds();
		 Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	
	public void Next(){
		playButtonSounds();

		Time.timeScale = 1;
		Application.LoadLevel ("LevelSelection");
	}

	public void Resume(){

		playButtonSounds();
		PlayGpMusic();
		Time.timeScale = 1;
		pausePopup.SetActive(false);
		Constants.isLevelPaused = false;

	}

	public void Pause(){

		playButtonSounds();
		Time.timeScale = 0;
		if(pausePopup !=null){
			playButtonSounds();
			playPopUpSounds();
			StopGpMusic();
			pausePopup.SetActive(true);
		}
		
		else
		{
			Debug.Log("No Pause Panel Found ");
		}
			
			Constants.isLevelPaused = true;
	}
	
	public void Restart(){
		InGamePlayAds.Instance.RestartAd();
			Time.timeScale = 1;
		playButtonSounds();
		// The parking counter is static and outlives the scene, so it is reset by hand before the
		// reload.
		Constants.parkingsCount = 0;

		Application.LoadLevel(Application.loadedLevel);
	}

	public void StopGpMusic()
	{
	
		if(audioSource !=null){
			gamePlay.Stop();
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}
	}

	public void PlayGpMusic()
	{
		
		if(audioSource !=null){
			gamePlay.Play();
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}
	}

	public void playButtonSounds()
	{

		if(audioSource !=null){
			audioSource.PlayOneShot(btnClick);
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}



	}
	public void playPopUpSounds()
	{
		
		if(audioSource !=null){
			audioSource.PlayOneShot(popUp);
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}
		
		
		
	}

	public void FailSound()
	{
		
		if(audioSource !=null){
			audioSource.PlayOneShot(fail);
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}
		
		
		
	}
	public void SuccessSounds()
	{
		
		if(audioSource !=null){
			audioSource.PlayOneShot(success);
		}
		else
		{
			Debug.Log("No AudioSource Found ");
		}
		
		
		
	}
	public void levelCompleteFunction(float DelaySuccess)
	{	
	
		InGamePlayAds.Instance.GamePlayEndAd();
		Debug.Log("Level Complete");

		if(successPopUp!=null){
			StopGpMusic();
			SuccessSounds();
			successPopUp.SetActive(true);
		}
		else
		{
			Debug.Log(" No Success Panel Found ");
		}
		// The unlock count only advances when the completed level is the highest unlocked one:
		// with 3 stored, finishing level 3 stores 4, while replaying level 2 changes nothing.
		if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked))
		{
			Debug.Log(PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));							
			PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked,  PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked) + 1);
			Debug.Log(" Next UnLocked Level "+PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
			PlayerPrefs.Save();
		}
		
		// The panel and sound start at once, and time freezes only after DelaySuccess seconds.
		StartCoroutine (Wait(DelaySuccess));
		Analytics.CustomEvent("GamePlay Screen LevelNo: "+  Constants.LevelNumber+ " -Level Complete");				

	}
	
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the delay only runs out while the time scale is above
	/// 0.
	/// </summary>
	IEnumerator Wait (float wait)
	{
		
		yield return new WaitForSeconds (wait);
		Time.timeScale = 0;
		
		
	}

	/// <summary>
	/// CarCollisionWithObjects calls this two seconds after a crash or lava hit; unlike completion,
	/// it leaves the unlock count unchanged.
	/// </summary>
	public void levelFailFunction(float DelayFail)
	{	
		

		InGamePlayAds.Instance.GamePlayEndAd();
		Debug.Log("Level Fail");
		
		if(failPopUp !=null){
			FailSound();
			StopGpMusic();
			failPopUp.SetActive(true);
		}
		else
		{
			Debug.Log(" No Fail Panel Found ");
		}
		StartCoroutine (Wait(DelayFail));
		Analytics.CustomEvent("GamePlay Screen LevelNo: "+  Constants.LevelNumber+ " -Level Fail");				
		
	}

}
