/*
 * Drives the pickups spawned from resources through their touch handling: the effect each one has
 * on the shared counters, hiding and the animation it plays, timed removal, which units collect
 * them, and how the two line power-ups interact. The constructor loads level 0 and runs one frame,
 * so every test starts in that scene with maxLines at 1 and the counters and cooldowns at zero, as
 * set by GameTest. Spawn places each pickup at (10, -5, 0), and Program.Touch is used as the
 * collecting touch.
 */
using System;
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
	public PickupTests()
	{
		Program.LoadLevel(0);
		Engine.Frame(0.02f);
	}

	[Fact]
	public void EachPickupIsCollectedHiddenAnimatedAndRemovedWithItsEffect()
	{
		// Each tuple pairs a resource path with the check its effect must pass; with no bonus set,
		// each timer is expected to read 5.
		var effects = new (string path, Func<bool> effect)[]
		{
			("LineNumberPowerUp", () => PowerUpsManager.cooldowns["lines"] == 5 && PowerUpsManager.maxLines == 2),
			("Invincibility", () => PowerUpsManager.cooldowns["invincibility"] == 5),
			("ImbaLinePoweUp", () => MainCharacterSingleton.imbaLine == 1),
			("HatchDragonPowerUp", () => MainCharacterSingleton.hatchDragonsCharges == 1),
			("LineEnhance", () => PowerUpsManager.cooldowns["enhancedLine"] == 5),
		};
		foreach(var (path, effect) in effects)
		{
			GameObject pickup = Spawn(path);
			Engine.Frame(0.02f);
			Program.Touch(pickup);
			Assert.True(effect(), path);
			// The pickup must hide both renderer and collider at once, yet stay alive for 0.4 to
			// 0.6 s while its Animation child plays.
			Assert.False(pickup.renderer.enabled || pickup.collider2D.enabled, path);
			GameObject animation = pickup.transform.FindChild("Animation").gameObject;
			Assert.True(animation.activeInHierarchy && animation.GetComponent<tk2dSpriteAnimator>().Playing, path);
			Run(0.4f);
			Assert.True(pickup, path);
			Run(0.2f);
			Assert.False(pickup, path);
		}
		// One pickup of each of the five kinds was collected, so the shared counter must read
		// exactly five.
		Assert.Equal(5, MainCharacterSingleton.powerupsCollected);
	}

	/// <summary>
	/// The enemy's collision counts as the pickup's first touch: it gives nothing, and the later
	/// Program.Touch must be ignored as well. Obstacles, environment and other power-ups each
	/// collect a fresh hatch-dragon pickup, so the charges climb from the zero GameTest sets to 3.
	/// </summary>
	[Fact]
	public void OnlyTheFirstTouchCountsAndOnlyByPlatformsObstaclesEnvironmentOrPowerUps()
	{
		GameObject pickup = Spawn("Invincibility");
		Engine.Frame(0.02f);
		pickup.SendMessage("OnCollisionEnter2D", new Collision2D(Unit(UnitClassifications.UnitType.Enemies)));
		Program.Touch(pickup);
		Assert.True(pickup.renderer.enabled);
		Assert.Equal(0, PowerUpsManager.cooldowns["invincibility"]);

		foreach(UnitClassifications.UnitType type in new[] { UnitClassifications.UnitType.Obstacles, UnitClassifications.UnitType.Environment, UnitClassifications.UnitType.PowerUps })
		{
			pickup = Spawn("HatchDragonPowerUp");
			Engine.Frame(0.02f);
			pickup.SendMessage("OnCollisionEnter2D", new Collision2D(Unit(type)));
			Assert.False(pickup.renderer.enabled, type.ToString());
		}
		Assert.Equal(3, MainCharacterSingleton.hatchDragonsCharges);
	}

	/// <summary>
	/// Four touches with a bonus of 1: the count goes 1, 2, 3 and then stays at 3, while every
	/// touch still adds 5 + 1 s, so the timer reaches 4 × 6 = 24.
	/// </summary>
	[Fact]
	public void ExtraLinesCapAtThreeAndTheirTimeStacks()
	{
		MainCharacterSingleton.linesBonusCooldown = 1;
		for(int i = 0; i < 4; i++)
			Program.Touch(Spawn("LineNumberPowerUp"));
		Assert.Equal(3, PowerUpsManager.maxLines);
		Assert.Equal(24, PowerUpsManager.cooldowns["lines"]);
	}

	/// <summary>
	/// Collecting either line power-up sets the other one's timer to zero.
	/// </summary>
	[Fact]
	public void ExtraLinesAndTheEnhancedLineEndEachOther()
	{
		Program.Touch(Spawn("LineNumberPowerUp"));
		Program.Touch(Spawn("LineEnhance"));
		Assert.Equal(0, PowerUpsManager.cooldowns["lines"]);
		Assert.Equal(5, PowerUpsManager.cooldowns["enhancedLine"]);
		Program.Touch(Spawn("LineNumberPowerUp"));
		Assert.Equal(0, PowerUpsManager.cooldowns["enhancedLine"]);
	}

	[Fact]
	public void AnotherSizeThanEnhanceChangesNothing()
	{
		Program.Touch(Spawn("LineNumberPowerUp"));
		GameObject reduce = Spawn("LineEnhance");
		// The enhance pickup is switched to Reduce before the touch. It is still hidden, but
		// neither timer changes, so extra lines keep their 5 s.
		reduce.GetComponent<SizeLineChangeObstacle>().sizeObstacle = AuxiliarEnums.SizeObstacle.Reduce;
		Program.Touch(reduce);
		Assert.False(reduce.renderer.enabled);
		Assert.Equal(0, PowerUpsManager.cooldowns["enhancedLine"]);
		Assert.Equal(5, PowerUpsManager.cooldowns["lines"]);
	}
}
