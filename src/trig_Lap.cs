using UnityEngine;

/// <summary>
/// Lap line trigger: a car tagged AI, AI2, AI3, AI4 or Player entering it counts a lap for that car
/// in CircuitLaw.
/// </summary>
public class trig_Lap : MonoBehaviour {

	public GameObject circuitLaw;

	public void OnTriggerEnter (Collider other) {
		if (other.tag == "AI")
			circuitLaw.SendMessage("Lap_AI1");
		if (other.tag == "AI2")
			circuitLaw.SendMessage("Lap_AI2");
		if (other.tag == "AI3")
			circuitLaw.SendMessage("Lap_AI3");
		if (other.tag == "AI4")
			circuitLaw.SendMessage("Lap_AI4");
		if (other.tag == "Player")
			circuitLaw.SendMessage("Lap_User");
	}
}
