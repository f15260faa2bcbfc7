/*
 * Runs timed power-ups through a static table of cooldowns in seconds, keyed by name, which the
 * pickup scripts add to. Each frame it counts down every positive cooldown and shows it on a UI
 * label, hiding the label once the cooldown reaches zero. It then applies each effect: how many
 * green lines may be kept, whether the main characters have colliders, and how wide the lines are.
 * Start depends on scene objects named "Z - aux", "LineManager", "Line" and "UI" with its cooldown
 * children.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpsManager : MonoBehaviour {

	/// <summary>
	/// The table is static so pickups can write to it directly. Its keys must exist before any
	/// pickup adds to one, because += reads the entry first and a missing key throws.
	/// </summary>
	public static Dictionary<string, float> cooldowns = new Dictionary<string, float>();

	public static List<string> powerUp = new List<string>(); 
	
	/// <summary>
	/// LineNumberPowerUp raises this value up to 3. ApplyLinesPowerUp sets it back to 1 when the
	/// lines cooldown expires.
	/// </summary>
	public static int maxLines = 1;
	
	LineManager lm;

	GameObject lineManager;
	GameObject zAux;
	FinishLevel finishLevel;

	GameObject invincibilityCooldown;
	UILabel invincibilityLabel;
	GameObject multipleLinesCooldown;
	UILabel multipleLinesLabel;
	GameObject lineEnhancedCooldown;
	UILabel lineEnhancedLabel;

	GameObject line;

	/// <summary>
	/// The Contains checks let this run in every scene without adding duplicates. Because the
	/// collections are static, existing cooldown values carry over between scenes.
	/// </summary>
	void initDictionary()
	{
		if(!powerUp.Contains("lines"))
			powerUp.Add("lines");
		if(!powerUp.Contains("invincibility"))
			powerUp.Add("invincibility");
		if(!powerUp.Contains("imbaLine"))
			powerUp.Add("imbaLine");
		if(!powerUp.Contains("enhancedLine"))
			powerUp.Add("enhancedLine");

		for(int i = 0; i < powerUp.Count; i++)
		{
			if(!cooldowns.ContainsKey(powerUp[i]))
				cooldowns.Add (powerUp[i], 0);
		}

	}

	void Start()
	{
		zAux = GameObject.Find("Z - aux");
		finishLevel = zAux.GetComponent<FinishLevel>();
		lineManager = GameObject.Find("LineManager");
		lm = lineManager.GetComponent<LineManager>();
		line = GameObject.Find("Line");

		initDictionary();

		invincibilityCooldown = GameObject.Find("UI").transform.FindChild("CooldownInvincibility").gameObject;
		invincibilityLabel = invincibilityCooldown.GetComponent<UILabel>();

		multipleLinesCooldown = GameObject.Find("UI").transform.FindChild("CooldownMultipleLines").gameObject;
		multipleLinesLabel = multipleLinesCooldown.GetComponent<UILabel>();

		lineEnhancedCooldown = GameObject.Find("UI").transform.FindChild("CooldownEnhancedLine").gameObject;
		lineEnhancedLabel = lineEnhancedCooldown.GetComponent<UILabel>();

	}

	void Update()
	{
		foreach(string str in powerUp)
		{
			// The cooldown can pass below zero. For example, 0.01 minus a 0.016-second frame gives
			// -0.006, and every check that uses > 0 treats that as expired. The label shows the
			// value from before the subtraction.
			if(cooldowns[str] > 0)
			{
				Visuals(str);
				cooldowns[str] -= Time.deltaTime;
			}
			else
			{
				DeactivateUI(str);
			}
			
		}
		ApplyLinesPowerUp();
		ApplyInvincibilityPowerUp();
		ApplyLineEnhancePowerUp();
	}

	void Visuals(string whichPowerUp)
	{
		// "imbaLine" has no case here or in DeactivateUI, so it never gets a cooldown label.
		switch(whichPowerUp)
		{
			case "lines":
				if(!multipleLinesCooldown.activeInHierarchy)
				{
					multipleLinesCooldown.SetActive(true);
				}
				
				// "F1" shows one decimal place, so 4.27 is shown as "4.3".
				multipleLinesLabel.text = cooldowns[whichPowerUp].ToString("F1");
				break;
			case "invincibility":
						
				if(!invincibilityCooldown.activeInHierarchy)
				{
					invincibilityCooldown.SetActive(true);
				}
				
				invincibilityLabel.text = cooldowns[whichPowerUp].ToString("F1");
				break;
			case "enhancedLine":
				if(!lineEnhancedCooldown.activeInHierarchy)
					lineEnhancedCooldown.SetActive(true);
				
				lineEnhancedLabel.text = cooldowns[whichPowerUp].ToString("F1");
				break;
		}
	}

	void DeactivateUI(string whichPowerUp)
	{
		switch(whichPowerUp)
		{
		case "lines":
			if(multipleLinesCooldown.activeInHierarchy)
				multipleLinesCooldown.SetActive(false);
			break;
		case "invincibility":
			if(invincibilityCooldown.activeInHierarchy)
				invincibilityCooldown.SetActive(false);
			break;
		case "enhancedLine":
			if(lineEnhancedCooldown.activeInHierarchy)
				lineEnhancedCooldown.SetActive(false);
			break;
		}
	}

	void ApplyLinesPowerUp()
	{
		if(cooldowns["lines"] > 0)
		{
			LineManager.maxGreenLineCharges = maxLines;
		}
		else
		{
			// Once the cooldown expires, at most one extra green line is removed per frame, oldest
			// first. Three lines down to one therefore takes two frames.
			LineManager.maxGreenLineCharges = maxLines = 1;
			if(lm.greenLines.Count > LineManager.maxGreenLineCharges)
			{
				Destroy(lm.greenLines[0]);
				lm.greenLines.RemoveAt(0);
			}
		}
	}

	void ApplyInvincibilityPowerUp()
	{
		if(cooldowns["invincibility"] > 0) 
		{
			// This runs every frame while invincibility lasts, so characters added in the meantime
			// also lose their colliders.
			foreach(GameObject go in finishLevel.mainCharacters)
			{
				go.collider2D.enabled = false;
			}
		}
		else
		{
			if(finishLevel.mainCharacters.Count > 0)
			{
				// The first character's collider is used as the sign that invincibility was on.
				// Colliders are turned back on once, not every frame.
				if(!finishLevel.mainCharacters[0].collider2D.enabled)
				{
					foreach(GameObject go in finishLevel.mainCharacters)
					{
						go.collider2D.enabled = true;
					}
				}
			}	
		}
	}

	void ApplyLineEnhancePowerUp()
	{
		if(cooldowns["enhancedLine"] > 0)
		{
			if(line)
			{
				// While enhancement lasts, the drawn line and every stored line are 1.5 times
				// wider on x. Otherwise they are reset to 1 each frame, which overrides any other
				// scale set on them.
				line.transform.localScale = new Vector3(1.5f, 1, 1);
			}
			foreach(GameObject go in lm.greenLines)
			{
				go.transform.localScale = new Vector3(1.5f, 1, 1);
			}
			foreach(GameObject go in lm.redLines)
			{
				go.transform.localScale = new Vector3(1.5f, 1, 1);
			}
			foreach(GameObject go in lm.yellowLines)
			{
				go.transform.localScale = new Vector3(1.5f, 1, 1);
			}
		}
		else
		{
			if(line)
			{
				line.transform.localScale = new Vector3(1, 1, 1);
			}
			foreach(GameObject go in lm.greenLines)
			{
				go.transform.localScale = new Vector3(1, 1, 1);
			}
			foreach(GameObject go in lm.redLines)
			{
				go.transform.localScale = new Vector3(1, 1, 1);
			}
			foreach(GameObject go in lm.yellowLines)
			{
				go.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Sets every registered cooldown to zero. The next Update then hides the labels and turns the
	/// effects off.
	/// </summary>
	public static void ResetCooldowns()
	{
		for(int i = 0; i < powerUp.Count; i++)
		{
			cooldowns[powerUp[i]] = 0;
		}
	}

}
