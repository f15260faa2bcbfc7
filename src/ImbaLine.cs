/*
 * Removes a power-up line after 5 seconds plus the player's bonus time. Each collision flashes its
 * sprite yellow for 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ImbaLine : MonoBehaviour {

	public const float regularDissapearTime = 5;

	tk2dSprite sprite;
	float counter;

	void Start()
	{
		StartCoroutine(Autodestruct(regularDissapearTime + MainCharacterSingleton.imbaLineLastingBonusCooldown));
		sprite = GetComponent<tk2dSprite>();
	}

	IEnumerator Autodestruct(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Destroy(gameObject);
	}


	void OnCollisionEnter2D(Collision2D coll)
	{
		StartCoroutine(ChangeColor(0.1f));
	}

	IEnumerator ChangeColor(float seconds)
	{
		sprite.color = Color.yellow;
		yield return new WaitForSeconds(seconds);
		sprite.color = Color.white;
	}

	void Update()
	{
		// This is a backup for the flash. If the sprite stays yellow for more than 0.1 seconds of
		// frame time, it is forced back to white.
		if(sprite.color == Color.yellow)
			counter += Time.deltaTime;
		else
			counter = 0;

		if(counter > 0.1f)
		{
			sprite.color = Color.white;
			counter = 0;
		}
	}
}
