/*
 * Puts a car back upright after it has stayed tipped over and nearly still for waitTime seconds.
 */
using UnityEngine;

public class ResetRotation : MonoBehaviour {
    float lastOkTime = 0f;
    [SerializeField]
    float waitTime = 3f;

    [SerializeField]
    float velocityThreshold = 1f;


    void Update()
    {
        // Being upright or faster than velocityThreshold restarts the timer; with waitTime 3,
        // righting comes 3 s after the last such frame.
        if (transform.up.y > 0f || GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold)
        {
            lastOkTime = Time.time;
        }

        if (Time.time > lastOkTime + waitTime)
        {
            RightCar();
        }
    }

    void RightCar()
    {
        transform.position += Vector3.up;
        // LookRotation with the default up axis keeps the heading but drops the roll, after a
        // one-unit lift.
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }
}
