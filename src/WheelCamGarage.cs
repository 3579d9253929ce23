/*
 * On each enable, jumps to the camPos entry indexed by the selected car.
 */
using UnityEngine;

public class WheelCamGarage : MonoBehaviour {

    public Vector3[] camPos;

    
    void OnEnable() {
        transform.position = camPos[Config.car];
    }
}
