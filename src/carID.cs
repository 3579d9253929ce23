/*
 * Data-only tag holding a car index plus parked and player-car flags.
 */
using UnityEngine;

public class carID : MonoBehaviour {
    public int id;
    public bool isParked = false;
    public bool isPlayerCar = false;
}
