using UnityEngine;

/// <summary>
/// The pause control. tango sends PauseFalse on every GUI pass after game over, which takes the
/// control out of play; the object itself stays active.
/// </summary>
public class Pause : MonoBehaviour {

	void PauseFalse () {
		enabled = false;
	}
}
