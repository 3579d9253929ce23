/*
 * Moves this rigidbody each physics step toward a point distance behind and up above the car, and
 * eases its rotation toward the car's rotation at twice rotspeed.
 */
using UnityEngine;

public class HoverCamera : MonoBehaviour {

	public Transform CarTransform;
	public Rigidbody rigid;
	public float speed;
	
	public float rotspeed;
	public float distance;
	public float up;
	void FixedUpdate(){
		
			rigid.MovePosition(Vector3.Lerp(transform.position, CarTransform.position 
		- CarTransform.forward * distance + CarTransform.up * up,
		speed * Time.deltaTime));
		rigid.MoveRotation(Quaternion.Lerp(transform.rotation,CarTransform.rotation,rotspeed*2*Time.deltaTime));
		
	}
}
