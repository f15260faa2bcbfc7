/*
 * Sets one transform's position to another's, leaving rotation and scale unchanged.
 */
using UnityEngine;

public class AuxiliarMethods {

	public static void Teleport(Transform who, Transform destination)
	{
		who.position = destination.position;
	}
}
