using UnityEngine;

public class PointA : MonoBehaviour   
{
    public bool isDestination = false;

    public Transform destination;

    void Start()
    {
        // Looks up a sibling named "PointB" under the same parent; this runs in Start, so
        // destination stays unset until then.
        destination = transform.parent.FindChild("PointB");
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (isDestination == false)
        {
            if (coll.gameObject.tag == "Player")
            {
                // PointB's flag is set before the teleport, so it is already true when the player
                // arrives there.
                destination.gameObject.GetComponent<PointB>().isDestination = true;
                AuxiliarMethods.Teleport(coll.transform, destination);
            }
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll)
        {
            // Any collider leaving clears the flag, so this point can teleport again.
            isDestination = false;
        }
    }

}
