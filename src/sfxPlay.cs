using UnityEngine;

/// <summary>
/// Plays interface and game sounds once through the AudioSource beside it, at the game's volume.
/// </summary>
public class sfxPlay : MonoBehaviour {

	public AudioSource audi;

	void Awake() {
		audi = GetComponent<AudioSource>();
	}

	public void play(AudioClip clip) {
		audi.PlayOneShot(clip, Config.volume);
	}
}
