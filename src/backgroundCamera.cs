/*
 * Keeps cam's field of view equal to camTarget's, copied every frame.
 */
using UnityEngine;

public class backgroundCamera : MonoBehaviour {

    public Camera cam;
    public Camera camTarget;

	void Update () {
        cam.fieldOfView = camTarget.fieldOfView;
	}
}
