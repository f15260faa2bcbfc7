/*
 * A slower pickup that drifts left. When collected on its first qualifying collision, it hides,
 * plays its animation and is destroyed after 0.5 seconds. If set to Enhance, it also starts line
 * enhancement.
 */
using UnityEngine;
using System.Collections;

public class SizeLineChangeObstacle : MonoBehaviour {

	const float speed = 0.03f;
	const float autodestruct = 0.5f;
	const float cooldown = 5;

	/// <summary>
	/// Only the Enhance value has an effect. Any other value still counts as a collected power-up
	/// but changes no cooldown.
	/// </summary>
	public AuxiliarEnums.SizeObstacle sizeObstacle;

	LineManager lineManager;
	GameObject line;

	bool destroyedByPlayer = false;
	bool once = false;
	
	void Start()
	{
		rigidbody2D.AddForce(-Vector2.right * speed);
		line = GameObject.Find("Line");
		lineManager = GameObject.Find("LineManager").GetComponent<LineManager>();
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(!once)
		{
			// Only the first collision counts, because once is set whether or not the other
			// object's type matches.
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
		if(sizeObstacle == AuxiliarEnums.SizeObstacle.Enhance)
		{
			// Adds 5 seconds plus the player's bonus to the enhanced-line cooldown and zeroes the
			// lines cooldown. On its next Update, PowerUpsManager then cuts the allowed green
			// lines back to 1.
			PowerUpsManager.cooldowns["enhancedLine"] += (cooldown + MainCharacterSingleton.lineEnhanceBonusCooldown);
			PowerUpsManager.cooldowns["lines"] = 0;
		}
	}
}
