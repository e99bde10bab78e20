/*
 * Activates the gameplay vehicle picked on the selection screen, then sends an analytics event
 * naming the level and vehicle.
 */
using UnityEngine;

public class SelectedVehicleOn : MonoBehaviour {

	
	public GameObject[] Vehicles;
	void Start () {
		Debug.Log("Vehicle Number " + Constants.VehicleNumber);
		ActivateVehicle();
		UnityEngine.Analytics.Analytics.CustomEvent("GamePlay Screen: Level No "+Constants.LevelNumber+ " Vehicle Index: "+Constants.VehicleNumber);

	}
	
	void Update () {
	
	}

	public void ActivateVehicle()
	{
	// Values 0 to 4 pick the element with the same index, 5 to 7 pick elements 6 to 8, and
	// anything else falls back to element 0.
	switch (Constants.VehicleNumber) {
		case 0:
		Vehicles[0].SetActive(true);
			break;
		case 1:
		Vehicles[1].SetActive(true);
			break;
		case 2:
		Vehicles[2].SetActive(true);
			break;
		case 3:
			Vehicles[3].SetActive(true);
			break;
		case 4:
			Vehicles[4].SetActive(true);
			break;
		case 5:
			Vehicles[6].SetActive(true);
			break;
		case 6:
			Vehicles[7].SetActive(true);
			break;
		case 7:
			Vehicles[8].SetActive(true);
			break;
		default:
			Vehicles[0].SetActive(true);
			break;
		}
	}
}
