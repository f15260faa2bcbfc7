/*
 * Checks the power-up timers in PowerUpsManager.cooldowns as frames pass: the countdown labels on
 * the HUD, the effect each timer keeps up while it runs, the trimming of surplus green lines when
 * the extra-lines timer ends, and ResetCooldowns. The constructor loads level 1, runs a frame and
 * finds the scene's LineManager and MainCharacter. Line adds a new green line to that manager's
 * list.
 */
using UnityEngine;
using Xunit;

public class PowerUpsManagerTests : GameTest
{
	readonly LineManager lines;
	readonly GameObject hero;

	public PowerUpsManagerTests()
	{
		Program.LoadLevel(1);
		Engine.Frame(0.02f);
		lines = GameObject.Find("LineManager").GetComponent<LineManager>();
		hero = GameObject.Find("MainCharacter");
	}

	static UILabel Label(string name)
	{
		return GameObject.Find("UI").transform.FindChild(name).GetComponent<UILabel>();
	}

	GameObject Line()
	{
		GameObject line = new GameObject("GreenLine");
		lines.greenLines.Add(line);
		return line;
	}

	/// <summary>
	/// At 2.27 s each label must be shown and read 2.3, rounded to one decimal. While the timers
	/// run, extra lines set the charge limit to maxLines, invincibility turns the hero's collider
	/// off, and the enhanced line scales Line and the green lines to 1.5 in x. After 2.3 more
	/// seconds all three have ended and each effect is undone.
	/// </summary>
	[Fact]
	public void TimersShowOnTheHudAndRunTheirEffectsUntilTheyEnd()
	{
		GameObject green = Line();
		PowerUpsManager.cooldowns["lines"] = PowerUpsManager.cooldowns["invincibility"] = PowerUpsManager.cooldowns["enhancedLine"] = 2.27f;
		PowerUpsManager.maxLines = 3;
		Engine.Frame(0.02f);
		foreach(string name in new[] { "CooldownMultipleLines", "CooldownInvincibility", "CooldownEnhancedLine" })
		{
			Assert.True(Label(name).gameObject.activeInHierarchy, name);
			Assert.Equal("2.3", Label(name).text);
		}
		Assert.Equal(3, LineManager.maxGreenLineCharges);
		Assert.False(hero.collider2D.enabled);
		Assert.Equal(1.5f, GameObject.Find("Line").transform.localScale.x);
		Assert.Equal(1.5f, green.transform.localScale.x);

		Run(2.3f);
		foreach(string name in new[] { "CooldownMultipleLines", "CooldownInvincibility", "CooldownEnhancedLine" })
			Assert.False(Label(name).gameObject.activeInHierarchy, name);
		Assert.Equal(1, LineManager.maxGreenLineCharges);
		Assert.True(hero.collider2D.enabled);
		Assert.Equal(1f, green.transform.localScale.x);
	}

	/// <summary>
	/// With a 1 s timer and three lines, all three are still alive at 0.9 s. Once the timer ends,
	/// the oldest line goes in one frame and the next one in the following frame, leaving the
	/// newest as the list's only entry.
	/// </summary>
	[Fact]
	public void SurplusGreenLinesAreRemovedOldestFirstWhenExtraLinesEnd()
	{
		PowerUpsManager.cooldowns["lines"] = 1;
		PowerUpsManager.maxLines = 3;
		GameObject first = Line(), second = Line(), third = Line();
		Run(0.9f);
		Assert.True(first && second && third);
		// Up to ten frames, 0.2 s, are allowed for the timer to run out, and the loop stops on the
		// frame the first line is gone.
		for(int i = 0; i < 10 && first; i++)
			Engine.Frame(0.02f);
		Assert.False(first);
		Assert.True(second);
		Engine.Frame(0.02f);
		Assert.False(second);
		Run(0.1f);
		Assert.True(third);
		Assert.Equal(new[] { third }, lines.greenLines);
	}

	[Fact]
	public void ResetCooldownsEndsEveryTimer()
	{
		// The imbaLine timer is set too, so all four entries must read 0 after the reset and one
		// more frame.
		PowerUpsManager.cooldowns["lines"] = PowerUpsManager.cooldowns["invincibility"] = PowerUpsManager.cooldowns["enhancedLine"] = PowerUpsManager.cooldowns["imbaLine"] = 4;
		Engine.Frame(0.02f);
		PowerUpsManager.ResetCooldowns();
		Engine.Frame(0.02f);
		Assert.All(PowerUpsManager.cooldowns.Values, v => Assert.Equal(0, v));
		Assert.True(hero.collider2D.enabled);
		Assert.False(Label("CooldownInvincibility").gameObject.activeInHierarchy);
	}
}
