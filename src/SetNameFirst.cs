/*
 * Opens the multiplayer name prompt once, on first launch, then records in PlayerPrefs that it was
 * shown.
 */
using UnityEngine;

public class SetNameFirst : MonoBehaviour {

	public MultiplayerMenu menu;

	void Awake(){

		if (!PlayerPrefs.HasKey ("nameFirst")) {
			menu.openName ();
            PlayerPrefs.SetInt ("nameFirst", 1);
		}

	}
}
