/*
 * Sends one analytics event when the gameplay scene object starts.
 */
using UnityEngine;


public class GamePlayManager : MonoBehaviour {
	
	void Start () {
		UnityEngine.Analytics.Analytics.CustomEvent("GamePlay Screen");
	
	}
	
	void Update () {
	
	}
}
