/*
 * Eases the camera toward Target each frame, then orbits it around the world up axis by horizontal
 * mouse movement times MouseSensivity.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour {
    public Transform Target;
    public float SmoothSpeed = 4f;

    public float MouseSensivity = 1f;

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, Target.position, Time.deltaTime * SmoothSpeed);
        
        float horizontal = Input.GetAxis("Mouse X");

        transform.RotateAround(Target.position, Vector3.up, horizontal * MouseSensivity);        
    }
}
