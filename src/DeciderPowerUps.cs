/*
 * When the scene starts, adds the power-up spawner that matches the loaded scene index, from 1 to
 * 7. It runs in Start, so it comes after the Awake calls of objects loaded with the scene.
 */
using UnityEngine;

public class DeciderPowerUps : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		switch(Application.loadedLevel)
		{
		case 1:
			gameObject.AddComponent<SpawnPowerUps>();
			break;
		case 2:
			gameObject.AddComponent<SpawnPowerUps2>();
			break;
		case 3:
			gameObject.AddComponent<SpawnPowerUps3>();
			break;
		case 4:
			gameObject.AddComponent<SpawnPowerUps4>();
			break;
		case 5:
			gameObject.AddComponent<SpawnPowerUps5>();
			break;
		case 6:
			gameObject.AddComponent<SpawnPowerUps6>();
			break;
		case 7:
			gameObject.AddComponent<SpawnPowerUps7>();
			break;
		}
	}
}
