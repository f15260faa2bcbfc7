using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	const float doshakeTime = 0.5f;
	public static bool Shaking;      // Whether to shake
	static float ShakeDecay;         // Get smaller as time goes by
	static float ShakeIntensity;     // Severity of shake

	Vector3 OriginalPos;  // The location of the camera
	Quaternion OriginalRot;
	public bool doShake = false;
	float counter = 0;

	void Start()
	{
		OriginalPos = transform.position;
		Shaking = false;
		counter = doshakeTime;
	}

	void Update() 
	{
		// While doShake holds, DoShake resets the intensity to 0.3 every frame for 0.5 s. After
		// that it falls by 0.02 per frame, which takes about 15 frames.
		if(doShake)
		{
			DoShake();
			counter -= Time.deltaTime;
		}
		else
		{
			// Resets the position each frame, though the shake block below can still overwrite it
			// in the same frame.
			transform.position = OriginalPos;
		}
		if(counter < 0)
		{
			doShake = false;
			counter = doshakeTime;
		}
		
		if (ShakeIntensity > 0) // If we are still shaking
		{
			transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity; // New pos
			// Depth is pinned at -0.4 whatever the random offset gives.
			transform.position = new Vector3(transform.position.x, transform.position.y, -0.4f);
			ShakeIntensity -= ShakeDecay; // Get smaller
		}
		else if (Shaking)
		{
			Shaking = false;
		}
	}

	public static void DoShake()
	{
		ShakeIntensity = 0.3f; // Severity
		ShakeDecay = 0.02f; // When to stop shaking
		Shaking = true; // Go
	}

}
