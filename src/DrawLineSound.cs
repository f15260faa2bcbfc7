/*
 * Plays the line-drawing clip on request, while the global effects flag switches its source on or
 * off.
 */
using UnityEngine;

public class DrawLineSound : MonoBehaviour {
	
	public AudioClip draw_line;
	
	public void DrawLine() {
		if(audio.enabled) {
			audio.clip = draw_line;
			audio.Play();
		}
	}

	void Update()
	{
		audio.enabled = SoundFXManager.fxSounds;
	}
}
