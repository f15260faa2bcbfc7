/*
 * A pickup that drifts left. On its first collision with a platform, obstacle, environment or
 * power-up object, it counts as collected: it hides, plays its child "Animation", is destroyed 0.5
 * seconds later and raises the player's line-power-up count.
 */
using UnityEngine;
using System.Collections;

public class ImbaLinePowerUp : MonoBehaviour {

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
			// Only the first collision is ever checked. The once flag is set even when the other
			// object's type does not match, so every later contact is ignored.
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
		// Hiding the sprite and turning off the collider stops any further contact while the
		// half-second animation plays.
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
		MainCharacterSingleton.imbaLine++;
	}

}
