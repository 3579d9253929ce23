using UnityEngine;

/// <summary>
/// Moves the player between walking and driving: seated in the car the player on foot is hidden.
/// </summary>
public class SelectCar : MonoBehaviour {

	public bool inCar;
	public GameObject player;
	public Transform car;
	public float sideDistance = 3f;

	public void moveToCar() {
		player.SetActive(false);
		inCar = true;
	}

	/// <summary>
	/// Brings the car beside the player on foot, sideDistance to the player's right, facing the same way.
	/// </summary>
	public void moveCarToPlayer() {
		car.position = player.transform.position + player.transform.rotation * new Vector3(sideDistance, 0, 0);
		car.rotation = player.transform.rotation;
	}
}
