using UnityEngine;

/// <summary>
/// Drives the hover car's Rigidbody from its control slots, which HoverControllButtons hold:
/// ctrl[0] throttle (1 forward, -1 back), ctrl[1] steering (1 right, -1 left).
/// </summary>
public class HoverController : MonoBehaviour {

	public Rigidbody rigid;
	public float[] ctrl = new float[2];
	public float speed = 20f;
	public float turnSpeed = 2f;
	public float jumpSpeed = 8f;

	void Awake() {
		rigid = GetComponent<Rigidbody>();
	}

	void FixedUpdate() {
		rigid.velocity = transform.forward * ctrl[0] * speed + Vector3.up * rigid.velocity.y;
		rigid.angularVelocity = Vector3.up * ctrl[1] * turnSpeed;
	}

	public void jump() {
		rigid.velocity += Vector3.up * jumpSpeed;
	}
}
