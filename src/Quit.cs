using UnityEngine;

public class Quit : MonoBehaviour {

	// True while the stage has ended. The spawners stand still meanwhile.
	public static bool endStage = false;
}
