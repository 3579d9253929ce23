using UnityEngine;

/// <summary>
/// The player's place in a race, handed to pauseMenu.PlayerFinishedRace at the finish.
/// </summary>
public class playerPosition : MonoBehaviour {
}
