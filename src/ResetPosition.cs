using UnityEngine;

public class ResetPosition : MonoBehaviour {

	// Set when a boss spawns.
	public static bool boss = false;
}
