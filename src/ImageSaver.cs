using UnityEngine;

/// <summary>
/// The garage's painting screen; GoPaint opens it for one car.
/// </summary>
public class ImageSaver : MonoBehaviour {

	public GameObject paintUI;
	public int paintCar;

	public void GoPaint(int car) {
		paintCar = car;
		paintUI.SetActive(true);
	}
}
