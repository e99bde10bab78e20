using UnityEngine;
using System.Collections;

/// <summary>
/// OneShotCheck and isLevelCompleted together let only the first qualifying hit start the fail
/// flow. Later hits during the delay spawn no second popup or coroutine.
/// </summary>
public class CarCollisionWithObjects : MonoBehaviour //This script is used to check if the car has collided with any object.
                                                     //By collision with an object level fail function will be called.
{
	public AudioSource audioSource;
	public AudioClip CollisionClip;
	bool OneShotCheck;
	void Start () {
	}
	void Update () {
		
	}

	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.tag == "Cone"|| C.gameObject.tag == "DummyCars")
		{

			if (!OneShotCheck)
			{
				if ( !Constants.isLevelCompleted){
					
				
				OneShotCheck = true;
				PopUps.instance.CrashedFunction();
				// The crash popup shows for 2 seconds before the fail popup. UIHelper then freezes
				// time after a further 2 seconds.
				StartCoroutine (LevelFailAfterDelay(2f));
				Constants.isLevelFailed = true;
				}
			}

		}
		if (C.gameObject.tag == "Lava")
		{
			
			if (!OneShotCheck)
			{
				if ( !Constants.isLevelCompleted){
					
				
				OneShotCheck = true;
				PopUps.instance.FloorWasLavaFunction();
				StartCoroutine (LevelFailAfterDelay(2f));
				Constants.isLevelFailed = true;
				}
			}
			
		}
	}

	IEnumerator LevelFailAfterDelay(float wait)
	{

		yield return new WaitForSeconds (wait);
		UIHelper.Instance.levelFailFunction(2f);
	}

}
