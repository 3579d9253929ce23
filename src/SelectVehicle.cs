/*
 * On enable, turns the car control objects on and the plane control objects off when isCar is set,
 * and the reverse otherwise.
 */
using UnityEngine;

public class SelectVehicle : MonoBehaviour{
	public bool isCar;
	public  GameObject[] carControl;
	public GameObject[] planeControl;

	public void selectControl(){

		if (isCar) {
			for (int i = 0; i < carControl.Length; i++) {
				carControl [i].SetActive (true);
			}

			for (int i = 0; i < planeControl.Length; i++) {
				planeControl [i].SetActive (false);
			}

		} else {
			for (int i = 0; i < carControl.Length; i++) {
				carControl [i].SetActive (false);
			}

			for (int i = 0; i < planeControl.Length; i++) {
				planeControl [i].SetActive (true);
			}

		}

	}

	void OnEnable(){

		selectControl ();
	}
}
