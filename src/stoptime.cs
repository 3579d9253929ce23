using UnityEngine;

/// <summary>
/// The time-stop effect. It registers itself as Config.stopTime when it wakes, so pause and resume
/// switch it through that.
/// </summary>
public class stoptime : MonoBehaviour {

	public static bool globalWork = true;
	public static bool returnStop;

	void Awake() {
		Config.stopTime = this;
	}
}
