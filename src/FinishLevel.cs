/*
 * Holds a list of main-character objects, filled by whoever builds the level.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinishLevel : MonoBehaviour {

	public List<GameObject> mainCharacters = new List<GameObject>();
}
