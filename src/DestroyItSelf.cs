/*
 * Bobs the object along its local up axis until it is hit, and destroys it 15 seconds after it
 * starts.
 */
using UnityEngine;
using System.Collections;

public class DestroyItSelf : MonoBehaviour {

	float amplitude = 1f;
	float frequency = 1f;
	public float seconds;
	public bool hit = false;

	void Start()
	{
		// The lifetime is fixed at 15 seconds here, replacing any value set on the component.
		seconds = 15;
		StartCoroutine(MyDestroy(seconds));
	}

	IEnumerator MyDestroy(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Destroy(gameObject);
	}

	void Update()
	{
		if(!hit)
		{			
			if(Application.loadedLevel != 7 && Application.loadedLevel != 6) {
				// Adds only this frame's change in sin(2πt). The total offset therefore follows
				// sin(2πt), one cycle per second, without drifting. Levels 6 and 7 skip the
				// bobbing.
				transform.position += amplitude * (Mathf.Sin(Mathf.PI * 2 * Time.time) - Mathf.Sin(Mathf.PI * 2 * (Time.time-Time.deltaTime)))* transform.up;
			}
		}
	}
}
