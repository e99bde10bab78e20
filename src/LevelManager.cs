/*
 * Drives the level selection screen from the stored unlocked-level count. Start seeds that count
 * to 1 on first run, then unlocks the first N level buttons; SelectLevel records the chosen number
 * in Constants, and Select loads the gameplay scene that reads it.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip BtnClick;
	public GameObject levels;
	int levelsUnlocked;
	public GameObject loadingImg;

	void Start () {

		// A missing key reads as 0, so this branch runs only until the first value is stored, and
		// the analytics event is sent only then.
		if (PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked,0)==0)
		{ PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked , 1);
			print("UnlockPrefernce"+PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
			UnityEngine.Analytics.Analytics.CustomEvent("Level Selection Screen");
		}

		levelsUnlocked = PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked);
		// Child order matters: with 3 stored, children 0 to 2 get their second child hidden and
		// their Button made interactable, while later ones keep their scene state.
		for (int i =0 ; i < levels.transform.GetChildCount(); i++)
		{
			if(i < levelsUnlocked)
			{
				levels.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
				levels.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().interactable = true;
			}
		}
	
	}

	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape) ){
			ButtonClickSound();
			Debug.Log ("Escape Key Pressed");
		Application.LoadLevel("VehicleSelection");		
			
		}
	}
	public void Back()
	{
		ButtonClickSound();
		Application.LoadLevel("VehicleSelection");
	}
	public void Select()
	{
		ButtonClickSound();
		if(loadingImg !=null){

			loadingImg.SetActive(true);
		}
		else
		{
			Debug.Log(" No Loading Image Found");
		}
		Application.LoadLevel("GamePlay");
	}
	 public void SelectLevel(int selectedLevel)
	{
		Constants.LevelNumber = selectedLevel;
		Debug.Log(Constants.LevelNumber);
		ButtonClickSound ();
	}

	public void ButtonClickSound()
	{
		if (audioSource != null && BtnClick !=null) {
			audioSource.PlayOneShot(BtnClick);
		}
		else
		{
			Debug.Log("No Button Click Sound Found");
		}
	}
}
