using UnityEngine;

/// <summary>
/// The game state that the scripts share, kept across scene loads. The volumes start at full, so
/// restoring the saved ones before any pause does not mute the game.
/// </summary>
public static class Config {
	public static int car;
	public static int[] aiCarsIds = new int[4];
	public static int SelectedMap;
	public static int mapMode;
	public static int mapNumber;
	public static int difficult;
	public static int stars;
	public static bool multiplayer;
	public static bool freeRide;
	public static bool isGarage;
	public static bool isMan;
	public static bool isSavedPlayer;
	public static bool disabledAds;
	public static bool retryAdShowed;
	public static float volume = 1f;
	public static float musicVolume = 1f;
	public static float saveVolume = 1f;
	public static float saveMusic = 1f;
	public static Mesh discMesh;
	public static Color currentDiscColor;
	public static Mesh currentSpoiler;
	public static stoptime stopTime;
}
