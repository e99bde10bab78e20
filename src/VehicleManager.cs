/*
 * Runs the vehicle selection screen, keeping the chosen index in Constants.VehicleNumber for the
 * gameplay scene. Start resets the index to 0; NextVehicle and PreviousVehicle step it with
 * wraparound and call CarSetUp to show only that vehicle, while SelectCar sets it directly without
 * changing what is shown.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip BtnClick;

	public GameObject[] Vehicles;
	public Transform VehicleInitialPosition;
	void Start () {
		Constants.VehicleNumber = 0;
		UnityEngine.Analytics.Analytics.CustomEvent("Vehicle selection Screen");


	}
	
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape) ){
			ButtonClickSound();
			Debug.Log ("Escape Key Pressed");
			Application.LoadLevel("MainMenu");		
			
		}
	}

	public void Back()
	{
		ButtonClickSound();
		Application.LoadLevel("MainMenu");
	}
	public void Select()
	{
		ButtonClickSound();
		Application.LoadLevel("LevelSelection");
	}

	public void SelectCar(int selectedCar)
	{
		Constants.VehicleNumber = selectedCar;
		Debug.Log(Constants.VehicleNumber);
		ButtonClickSound();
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

	public void NextVehicle()
	{
		ButtonClickSound();
		// With 5 vehicles, stepping from 4 gives 5, which is past the end and wraps to 0.
		Constants.VehicleNumber ++;
		if(Constants.VehicleNumber >= Vehicles.Length)
		{
			Constants.VehicleNumber = 0;
		}
		CarSetUp();
		Debug.Log (Constants.VehicleNumber);


	}

	public void PreviousVehicle()
	{
		ButtonClickSound();
		// Stepping back from 0 gives -1, which wraps to the last index, Vehicles.Length minus 1.
		Constants.VehicleNumber --;
		if(Constants.VehicleNumber < 0)
		{
			Constants.VehicleNumber = Vehicles.Length - 1;
		}
		CarSetUp();
		Debug.Log (Constants.VehicleNumber);
	}

	public void CarSetUp()
	{

		for( int i =0; i<Vehicles.Length; i++)
		{
			Vehicles[i].SetActive(false);

		}
		// Each newly shown vehicle is placed back at the start pose, so earlier movement or
		// rotation is discarded.
		Vehicles[Constants.VehicleNumber].transform.position = VehicleInitialPosition.position;
		Vehicles[Constants.VehicleNumber].transform.eulerAngles = VehicleInitialPosition.eulerAngles;
		Vehicles[Constants.VehicleNumber].SetActive(true);

	}
}
