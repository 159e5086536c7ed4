using UnityEngine;

/// <summary>
/// The race's result, sent by CircuitLaw: shows the win or the lose object and stops the race. A
/// win unlocks the next track ("Unlock" + the 1-based track that mainUI stored), which mainUI reads.
/// </summary>
public class FinalTouchDown : MonoBehaviour {

	public GameObject win, lose;

	void Is_Win () {
		win.SetActive(true);
		PlayerPrefs.SetInt("Unlock" + PlayerPrefs.GetInt("select_location"), 1);
		Time.timeScale = 0f;
	}

	void Is_Lose () {
		lose.SetActive(true);
		Time.timeScale = 0f;
	}
}
