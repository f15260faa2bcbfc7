/*
 * A pickup that drifts left. When collected on its first qualifying collision, it hides, plays its
 * animation, is destroyed after 0.5 seconds and extends the invincibility cooldown that
 * PowerUpsManager counts down.
 */
using UnityEngine;
using System.Collections;

public class Invincibility : MonoBehaviour {

	const float speed = 0.05f;
	const float autodestruct = 0.5f;
	const float cooldown = 5;

	bool destroyedByPlayer = false;
	bool once = false;
	
	void Start()
	{
		rigidbody2D.AddForce(-Vector2.right * speed);
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(!once)
		{
			// The once flag is set after the first collision whether or not the type matches, so a
			// pickup can be collected at most once.
			if(coll!=null && (coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.Platform || 
			   coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.Obstacles ||
			   coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.Environment||
			   coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.PowerUps))
			{
				KillObject();
				SpecialFunctionality();
			}
			once = true;
		}
		
	}
	
	public void KillObject()
	{
		MainCharacterSingleton.powerupsCollected++;
		renderer.enabled = collider2D.enabled = false;
		var animationObject = transform.FindChild("Animation").gameObject;

		var animator = animationObject.GetComponent<tk2dSpriteAnimator>();
		animator.Play();
		animationObject.SetActive(true);
		StartCoroutine(AutoDestruct(autodestruct));
	}
	

	IEnumerator AutoDestruct(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Destroy(gameObject);
	}

	public void SpecialFunctionality()
	{
		// Adds 5 seconds plus the player's bonus to the cooldown. Pickups stack: with no bonus,
		// two pickups give 10 seconds. While the cooldown is positive, PowerUpsManager turns off
		// the main characters' colliders.
		PowerUpsManager.cooldowns["invincibility"] += (cooldown + MainCharacterSingleton.invincibilityBonusCooldown);
	}
}
