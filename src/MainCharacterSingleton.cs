/*
 * Counters and bonus durations as static fields, so every script reads the same values and they
 * outlive any one instance and any level load within the process.
 */
using UnityEngine;

public class MainCharacterSingleton : MonoBehaviour {

	public static int powerupsCollected;
	public static int hatchDragonsCharges;
	public static int imbaLine;

	// Seconds added to each power-up's own duration.
	public static float invincibilityBonusCooldown;
	public static float linesBonusCooldown;
	public static float lineEnhanceBonusCooldown;
	public static float imbaLineLastingBonusCooldown;
}
