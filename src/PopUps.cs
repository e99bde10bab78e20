/*
 * Spawns the crash, lava, success and time-up pop-ups as children of PrefabInstantiationObj,
 * vibrating the device and playing the matching clip. Other scripts reach it through the static
 * instance set in Start, so a call made before any PopUps has started finds instance null. Each
 * clone is destroyed 9 seconds after it is spawned, so repeated calls can stack several copies.
 */
using UnityEngine;
public class PopUps : MonoBehaviour //This script is used to play  all popUps which will be used during level.
{	public static PopUps instance;

	public AudioSource audioSource;
	public AudioClip SuccessClip, CrashedClip,TimesUpClip,LavaClip;
	public GameObject Success, Crashed, TimesUp,FloorWasLava ;
	public GameObject PrefabInstantiationObj;
	void Start () {
		// Only the first PopUps to start claims instance, and later ones are not reached by static
		// callers.
		if (instance == null)
		{
			instance = this;
		}
	}
	
	void Update () {
			

	
	}

	public void FloorWasLavaFunction()
	{

		Handheld.Vibrate ();
		GameObject FloorWasLavaClone = (GameObject) Instantiate (FloorWasLava);
		// Passing false keeps the prefab's local layout instead of its world position, which suits
		// UI parents.
		FloorWasLavaClone.transform.SetParent(PrefabInstantiationObj.transform, false);
		Destroy (FloorWasLavaClone.gameObject, 9);
		audioSource.PlayOneShot (LavaClip);

	
	}
	public void CrashedFunction()
	{

		Handheld.Vibrate ();
		GameObject CrashedClone = (GameObject) Instantiate (Crashed);
		CrashedClone.transform.SetParent(PrefabInstantiationObj.transform, false);
		Destroy (CrashedClone.gameObject, 9);
		audioSource.PlayOneShot (CrashedClip);

	}
	public void SuccessFunction()
	{
		
		Handheld.Vibrate ();
		GameObject SuccessClone = (GameObject) Instantiate (Success);
		SuccessClone.transform.SetParent(PrefabInstantiationObj.transform, false);
		Destroy (SuccessClone.gameObject, 9);
		audioSource.PlayOneShot (SuccessClip);
	}
	public void TimesUpFunction()
	{
		
		Handheld.Vibrate ();
		GameObject TimesUpClone = (GameObject) Instantiate (TimesUp);
		TimesUpClone.transform.SetParent(PrefabInstantiationObj.transform, false);
		Destroy (TimesUpClone.gameObject, 9);
		audioSource.PlayOneShot (TimesUpClip);
	}



}
