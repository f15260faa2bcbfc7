/*
 * On Awake, adds the object-spawner component that matches the loaded scene index, from 1 to 7.
 * Scene index 0, or any index above 7, gets no spawner.
 */
using UnityEngine;

public class Decider : MonoBehaviour {

	void Awake()
	{
		// Each scene index maps to exactly one spawner type, so adding a level means adding a case
		// here.
		switch(Application.loadedLevel)
		{
		case 1:
			gameObject.AddComponent<SpawnObjectsLevel1>();
			break;
		case 2:
			gameObject.AddComponent<SpawnObjectsLevel2>();
			break;
		case 3:
			gameObject.AddComponent<SpawnObjectsLevel3>();
			break;
		case 4:
			gameObject.AddComponent<SpawnObjectsLevel4>();
			break;
		case 5:
			gameObject.AddComponent<SpawnObjectsLevel5>();
			break;
		case 6:
			gameObject.AddComponent<SpawnObjectsLevel6>();
			break;
		case 7:
			gameObject.AddComponent<SpawnObjectsLevel7>();
			break;
		}
	}
}
