/*
 * Shows a random sprite on bg, changed every two seconds as in BillBoard, while OpenUrl always
 * opens the one url set on the component.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewArrival : MonoBehaviour {
	public Sprite[] sprites;
	public GameObject bg;
	public string url;
	int randomNumber;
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
			// Integer Random.Range excludes the upper bound, giving 0 to sprites.Length minus 1,
			// and the same sprite can be picked twice in a row.
			randomNumber = Random.Range(0, sprites.Length);
			bg.GetComponent<Image> ().sprite = sprites [randomNumber];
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
