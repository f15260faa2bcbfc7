/*
 * Keeps this source's volume equal to the stored "effectsVolume" setting. It is silent until that
 * setting has been saved.
 */
using UnityEngine;

public class TimeWarpSound : MonoBehaviour {
	

	void Start () 
	{
		audio.volume = PlayerPrefs.GetFloat("effectsVolume");
	}

	void FixedUpdate()
	{
		if(gameObject.activeInHierarchy)
			if(audio.volume != PlayerPrefs.GetFloat("effectsVolume"))
				audio.volume = PlayerPrefs.GetFloat("effectsVolume");
	}
	
}
