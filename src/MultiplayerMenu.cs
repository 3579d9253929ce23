using UnityEngine;

/// <summary>
/// The multiplayer menu; openName shows the prompt where the player enters a name.
/// </summary>
public class MultiplayerMenu : MonoBehaviour {

	public GameObject nameUI;

	public void openName() {
		nameUI.SetActive(true);
	}
}
