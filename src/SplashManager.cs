using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {

	public GameObject FadeInImage;
	public float DelayTime = 2;
	public string LoadLevelName = "MainMenu";

	void Start () {

		// The next scene loads after the delay and fade of LoadNextLevel.
		StartCoroutine (LoadNextLevel (DelayTime));	
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// This waits twice. With wait 2, the fade image appears at 2 seconds and the scene loads at 4
	/// seconds.
	/// </summary>
	IEnumerator LoadNextLevel (float wait)
	{
		yield return new WaitForSeconds (wait);
		if (FadeInImage != null) {
			FadeInImage.SetActive(true);
		}
		yield return new WaitForSeconds (wait);
		Application.LoadLevel (LoadLevelName);		
	}
}
