using UnityEngine;

/// <summary>
/// The time-rewind effect of the race scene; pause switches it off and resume on again.
/// </summary>
public class TimewindManager : MonoBehaviour {
}
