using UnityEngine;
using System.Collections.Generic;

public class LineManager : MonoBehaviour {

	// How many green lines the player may keep at once. PowerUpsManager raises it while "lines" runs.
	public static int maxGreenLineCharges = 1;

	// The player's lines, oldest first.
	public List<GameObject> greenLines = new List<GameObject>();
	public List<GameObject> redLines = new List<GameObject>();
	public List<GameObject> yellowLines = new List<GameObject>();
}
