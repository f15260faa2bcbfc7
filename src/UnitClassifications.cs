/*
 * Tags an object with one of five unit kinds in type, which defaults to Platform, the first value.
 */
using UnityEngine;

public class UnitClassifications : MonoBehaviour {

	public enum UnitType
	{
		Platform,
		Obstacles,
		Environment,
		PowerUps,
		Enemies
	}

	public UnitType type;
}
