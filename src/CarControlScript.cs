using UnityEngine;

/// <summary>
/// Waypoint tracking for a car: currentPathObj is the index in path of the waypoint the car heads
/// for. Within distFromPath of it the car heads for the next one, and for the first after the last.
/// What moves the car is the engine's physics.
/// </summary>
public class CarControlScript : MonoBehaviour {

	public Transform[] path;
	public int currentPathObj;
	public float distFromPath = 20;

	void Update () {
		if (Vector3.Distance(transform.position, path[currentPathObj].position) < distFromPath) {
			currentPathObj++;
			if (currentPathObj >= path.Length)
				currentPathObj = 0;
		}
	}

	/// <summary>
	/// Sent by tango at game over: the car stops.
	/// </summary>
	void isGamePlayFalse () {
		enabled = false;
	}
}
