using UnityEngine;

/// <summary>
/// Progress statistics; the water recovery in multiplayer free ride asks for the music one to be sent.
/// </summary>
public class valueProgress1 : MonoBehaviour {

	public static bool sendMusicStat;
}
