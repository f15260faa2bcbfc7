/*
 * A pickup that drifts left. When collected on its first qualifying collision, it hides, plays its
 * animation, is destroyed after 0.5 seconds and raises the number of lines the player may keep,
 * for a limited time.
 */
using UnityEngine;
using System.Collections;

public class LineNumberPowerUp : MonoBehaviour {
	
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
		// Each pickup raises the allowed line count by one, up to 3. With no bonus, two pickups
		// take it from 1 to 2 to 3 and give a 10-second cooldown. Zeroing the enhanced-line
		// cooldown makes this effect and line enhancement exclude each other.
		if(PowerUpsManager.maxLines < 3)
			PowerUpsManager.maxLines++;
		PowerUpsManager.cooldowns["lines"] += (cooldown + MainCharacterSingleton.linesBonusCooldown);
		PowerUpsManager.cooldowns["enhancedLine"] = 0;
	}
}
