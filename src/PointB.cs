/*
 * One end of a teleporter pair that sends a player entering this point to the sibling "PointA".
 */
using UnityEngine;

public class PointB : MonoBehaviour {

	public bool isDestination;
	public Transform destination;

	void Start()
	{
		destination = transform.parent.FindChild("PointA");
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Before teleporting, PointA is flagged as the destination. Here, that same flag blocks a
		// trip back until the player leaves the point.
		if(!isDestination && coll.gameObject.tag == "Player")
		{
			destination.gameObject.GetComponent<PointA>().isDestination = true;
			AuxiliarMethods.Teleport(coll.transform, destination);
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll)
			isDestination = false;
	}
}
