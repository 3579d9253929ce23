using UnityEngine;

/// <summary>
/// The water's trigger. When the player's car or the player on foot falls in, it shows the water
/// screen and starts pauseMenu's water recovery (WaterWaiting) through waterLoading.
/// </summary>
public class DrowInWater : MonoBehaviour {

	public pauseMenu menu;
	public GameObject playersingle;
	public Camera camPlayer;
	public bool Drowned;
	public bool playerInWater;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject == menu.car.gameObject) {
			playerInWater = false;
		} else if (other.gameObject == playersingle) {
			playerInWater = true;
			camPlayer.enabled = false;
		} else {
			return;
		}
		Drowned = true;
		menu.UnWater.SetActive(true);
		menu.allUI.SetActive(false);
		menu.allUI2.SetActive(false);
		menu.waterLoading = true;
	}
}
