/*
 * Rotates a billboard image every two seconds, picking a random sprite and the url at the same
 * index, which OpenUrl then opens after a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class BillBoard : MonoBehaviour {
	public Sprite[] sprites;
	public string[] urls;
	public GameObject bg;
	public string url;
	public int randomNumber;
	float next;
	float rate = 2f;
	public AudioSource audioSource;
	public AudioClip BtnClick;
	

	// Use this for initialization
	void Start () {
		next = Time.time + rate;
	}
	
	// Update is called once per frame
	void Update () {

		if ( Time.time > next  ) {
			next = Time.time + rate;
			// The upper bound is exclusive, so urls must hold at least as many entries as sprites.
			randomNumber = Random.Range(0, sprites.Length);
			bg.GetComponent<Image> ().sprite = sprites [randomNumber];
			url = urls [randomNumber];
		}
	
	}

	public void OpenUrl (){

		ButtonClickSound ();
		Application.OpenURL (url);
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
