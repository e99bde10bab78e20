/*
 * Handles the main menu buttons and the Escape-driven exit confirmation. Escape shows an ad, plays
 * sounds and opens ExitPanel, where Yes quits the application and No hides the panel again. Play
 * shows an ad before loading the vehicle selection scene.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	public GameObject ExitPanel;
	public AudioSource audioSource;
	public AudioClip BtnClick;
	public AudioClip PopUp;



	void Start () {
		UnityEngine.Analytics.Analytics.CustomEvent("Main Menu Screen");
	
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) ){
			// The ad call comes before the panel check, so it runs on every Escape press even when
			// ExitPanel is missing.
			BeforeGamePlayAds.Instance.ExitBtnAd();
			ButtonClickSound();
			Debug.Log ("Escape Key Pressed");
			PopUpSound();
			if(ExitPanel !=null){
				ExitPanel.SetActive(true);
			}
			else
			{
				Debug.Log(" No Exit Panal Found");
			}

		}
	}
	public void RateUs()
	{
		ButtonClickSound();
		// Opens a fixed store page after the click sound.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.icecream.lava.simulator&hl=en");
	}
	public void MoreApps()
	{
		ButtonClickSound();
		Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
	}
	public void Play()
	{
		BeforeGamePlayAds.Instance.PlayBtnAd();
		ButtonClickSound();
		Application.LoadLevel("VehicleSelection");
	}
	public void Yes()
	{
		ButtonClickSound();
		Application.Quit();
	}
	public void No()
	{
		ButtonClickSound();
		ExitPanel.SetActive(false);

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
	public void PopUpSound()
	{
		if (audioSource != null && PopUp !=null) {
			audioSource.PlayOneShot(PopUp);
		}
		else
		{
			Debug.Log("No Pop Up Sound Found");
		}
	}

}
