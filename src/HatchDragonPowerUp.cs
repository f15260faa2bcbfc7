/*
 * Moves a power-up leftward at spawn and handles its first collision only: if the other object is
 * a platform, obstacle, environment piece or another power-up, it counts a collection, hides
 * itself, plays its child animation, adds a hatch-dragon charge and destroys itself half a second
 * later.
 */
using UnityEngine;
using System.Collections;

public class HatchDragonPowerUp : MonoBehaviour {
	
	private const float speed = .05F;
	private const float autodestruct = .5F;
	private const float cooldown = 5F;

	
	private bool destroyedByPlayer = false;
	/// <summary>
	/// Set after the first collision of any kind, so later collisions are ignored even when the
	/// first did not match.
	/// </summary>
	private bool once = false;
	
	void Start()
	{
		// One push to the left at spawn; no further force is applied.
		rigidbody2D.AddForce(-Vector2.right*speed);
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(!once)
		{
			if(coll!=null)
			{
				if (coll.gameObject.GetComponent<UnitClassifications>().type ==UnitClassifications. UnitType.Platform || 
				    coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.Obstacles ||
				    coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.Environment ||
				    coll.gameObject.GetComponent<UnitClassifications>().type == UnitClassifications.UnitType.PowerUps)
				{
					KillObject();
					SpecialFunctionality();
				}
			}
			once = true;
		}
	}
	
	public void KillObject()
	{
		MainCharacterSingleton.powerupsCollected++;
		
		// Hiding and disabling the collider stops further hits while the animation plays.
		renderer.enabled = collider2D.enabled = false;
		
		GameObject shrink_expand  = transform.FindChild("Animation").gameObject;
		shrink_expand.GetComponent<tk2dSpriteAnimator>().Play();
		shrink_expand.SetActive(true);
		
		// Destruction waits 0.5 seconds so the animation can run.
		StartCoroutine(AutoDestruct(autodestruct));
	}
	
	IEnumerator AutoDestruct(float seconds){
		yield return new WaitForSeconds(seconds);
		Destroy(gameObject);
	}
	
	public void SpecialFunctionality()
	{
		MainCharacterSingleton.hatchDragonsCharges++;
	}
	
	
	
}
