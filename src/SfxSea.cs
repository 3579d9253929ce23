/*
 * Starts the audio source when a collider tagged Player enters this trigger and stops it when that
 * collider leaves.
 */
using UnityEngine;

public class SfxSea : MonoBehaviour{
	public AudioSource audi;
	void OnTriggerEnter(Collider oth){

		if (oth.tag == "Player") {
			audi.Play ();
		}

	}

	void OnTriggerExit(Collider oth){

		if (oth.tag == "Player") {
			audi.Stop ();
		}

	}
}
