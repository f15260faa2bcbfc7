/*
 * Keeps the game's sound-effect clips. Each play method loads its clip into this object's source
 * and plays it, which cuts off any effect already playing. Every frame, this source and the
 * SoundManager's "DrawLineFX" and "SoundFX" sources are turned on or off to match the global
 * effects flag.
 */
using UnityEngine;

public class SoundFXManager : MonoBehaviour {
    
    public static bool fxSounds = true;
    
	public AudioClip hit1;
	public AudioClip hit2,hit3,spawn,win,lose,click,armageddon;
	public AudioClip bossSpawn,bossHit;

	AudioSource drawLineFXSource;
	AudioSource soundFXSource;

	public void BossHit() {
		audio.clip = bossHit;
		audio.Play();
	}

	void Hit1() {
		audio.clip = hit1;
		audio.Play();
	}

	void Hit2() {
		audio.clip = hit2;
		audio.Play();
	}

	void Hit3() {
		audio.clip = hit3;
		audio.Play();
	}

	public void Hit() {
		// The integer Random.Range excludes its upper bound, so each of the three hit sounds is
		// equally likely.
		int rand = Random.Range(0,3);
		switch (rand) {
		case 0:
			Hit1();
			break;
		case 1:
			Hit2();
			break;
		case 2:
			Hit3();
			break;
		}
	}

	public void Spawn() {
		audio.clip = spawn;
		audio.Play();
	}

	public void Win() {
		audio.clip = win; 
		audio.Play();
	}

	public void Lose() {
		audio.clip = lose;
		audio.Play();
	}

	public void Click() {
		audio.clip = click;
		audio.Play();
	}

	public void Armageddon() {
		audio.clip = armageddon;
		audio.Play();
	}

	public void SpawnBoss() {
		audio.clip = bossSpawn;
		audio.Play();
	}

	void Start() {
		
		// The scene needs an object named "SoundManager" with "DrawLineFX" and "SoundFX" children.
		// Otherwise Update fails.
		drawLineFXSource = GameObject.Find("SoundManager").transform.FindChild("DrawLineFX").GetComponent<AudioSource>();
		soundFXSource = GameObject.Find("SoundManager").transform.FindChild("SoundFX").GetComponent<AudioSource>();
	}

	void Update() {
		audio.enabled = fxSounds;
		soundFXSource.enabled = fxSounds;
		drawLineFXSource.enabled = fxSounds;
	}
}
