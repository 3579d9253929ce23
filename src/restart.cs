/*
 * Reloads the current scene by its index.
 */
using UnityEngine;

public class restart : MonoBehaviour {
    public void RestartLevel () {
		Application.LoadLevel(Application.loadedLevel);
	}
}
