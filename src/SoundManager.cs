/*
 * Handles background music and stores the sound settings. The menu scene loads both flags from
 * PlayerPrefs and starts the menu track, and quitting saves them.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    
    public static bool ambientalSounds = true;
    
    public AudioClip ambiental, menu;

    void Start() {
		if(Application.loadedLevel != 0)
		{
			// Outside the menu, the music source is moved to the main camera's position when the
			// scene loads.
			transform.position = Camera.main.transform.position;
		}
	
		if(Application.loadedLevel == 0)
		{
			// The value -1 means off. Any other value, including the default 0 when no setting has
			// been saved yet, means on.
			if(PlayerPrefs.GetInt("ambiental") == -1)
			{
				ambientalSounds = false;
			}
			else
			{
				ambientalSounds = true;
			} 
		
			if(PlayerPrefs.GetInt("effects") == -1)
			{
				SoundFXManager.fxSounds = false;
			}
			else
			{
				SoundFXManager.fxSounds = true;
			} 

			if(Application.loadedLevel == 0)
			{
				PlayMenu();
			}
			else
			{
				PlayAmbiental();
			}
		}
	}
	
	void OnApplicationQuit()
	 {
		if(ambientalSounds == true)
		{
	    	// The settings are saved as 1 or -1, so a saved "on" can never be mistaken for a
	    	// missing value.
	    	PlayerPrefs.SetInt("ambiental", 1);
		} 
		else
		{
			PlayerPrefs.SetInt("ambiental", -1);
		}
		 
		if(SoundFXManager.fxSounds == true)
		{
	    	PlayerPrefs.SetInt("effects", 1);
		} 
		else
		{
			PlayerPrefs.SetInt("effects", -1);
		}	
		 
	    PlayerPrefs.Save();
    }

	public void PlayMenu() 
	{
		audio.clip = menu;
		audio.Play();
	}

	public void PlayAmbiental() 
	{
		audio.clip = ambiental;
		audio.Play();
	}



	void Update()
	{
		audio.enabled = ambientalSounds;
	}
}
