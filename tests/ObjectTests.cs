/*
 * Checks single game scripts against simulated frames: the imba line's lifetime and hit flash, the
 * level score, the portal pair, the camera shake and the self-removing item. Each test loads a
 * level with Program.LoadLevel and builds or finds the objects it needs. It drives time with
 * Engine.Frame and the base class's Run at 0.02 s a frame, so Run(0.12f) is six frames. Collisions
 * and triggers are delivered by SendMessage with the argument the handler takes.
 */
using UnityEngine;
using Xunit;

public class ObjectTests : GameTest
{
	/// <summary>
	/// A bonus of 1 makes the expected lifetime 6 s. Counting the first frame, the line has lived
	/// 0.02 + 0.12 + 5.8 = 5.94 s at the first lifetime check and 6.14 s at the second, so it must
	/// vanish in between. The yellow flash from an enemy hit must be gone within six frames.
	/// </summary>
	[Fact]
	public void ImbaLineLivesFiveSecondsPlusTheBonusAndFlashesYellowWhenHit()
	{
		Program.LoadLevel(1);
		MainCharacterSingleton.imbaLineLastingBonusCooldown = 1;
		GameObject line = new GameObject("ImbaLine");
		tk2dSprite sprite = line.AddComponent<tk2dSprite>();
		line.AddComponent<ImbaLine>();
		Engine.Frame(0.02f);
		line.SendMessage("OnCollisionEnter2D", new Collision2D(Unit(UnitClassifications.UnitType.Enemies)));
		Assert.Equal(Color.yellow, sprite.color);
		Run(0.12f);
		Assert.Equal(Color.white, sprite.color);
		Run(5.8f);
		Assert.True(line);
		Run(0.2f);
		// Destroy only takes effect at the end of a frame, so the line tests false only after the
		// frame that destroys it has finished.
		Assert.False(line);
	}

	/// <summary>
	/// 1000 − 300 − 200 = 500; with 600 and 500 the sum would be −100, which the score must raise
	/// to 0.
	/// </summary>
	[Fact]
	public void ScoreIsTheMaxLessExtraLinesAndTimeNeverBelowZero()
	{
		Program.LoadLevel(1);
		Engine.Frame(0.02f);
		CurrentLevelScoreCalculator score = GameObject.Find("MainObject").GetComponent<CurrentLevelScoreCalculator>();
		score.maxLevelPoints = 1000;
		score.extraLinesPoints = 300;
		score.extraTimePoints = 200;
		Assert.Equal(500, score.CalculateScore());
		score.extraLinesPoints = 600;
		score.extraTimePoints = 500;
		Assert.Equal(0, score.CalculateScore());
	}

	/// <summary>
	/// Two children of a Portal object, PointA at x = −5 and PointB at x = 5, with one
	/// Player-tagged body and one untagged stone.
	/// </summary>
	[Fact]
	public void APortalSendsThePlayerToTheOtherAndNotStraightBack()
	{
		Program.LoadLevel(1);
		Transform portal = new GameObject("Portal").transform;
		GameObject a = new GameObject("PointA"), b = new GameObject("PointB");
		a.transform.parent = b.transform.parent = portal;
		a.transform.position = new Vector3(-5, 0, 0);
		b.transform.position = new Vector3(5, 0, 0);
		a.AddComponent<PointA>();
		b.AddComponent<PointB>();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		Collider2D body = player.AddComponent<Collider2D>();
		Collider2D stone = new GameObject("Stone").AddComponent<Collider2D>();
		Engine.Frame(0.02f);

		// The stone is not tagged Player, so it must stay where it was made, at the origin.
		a.SendMessage("OnTriggerEnter2D", stone);
		Assert.Equal(new Vector3(0, 0, 0), stone.transform.position);
		a.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(b.transform.position, player.transform.position);
		// Entering B right after arriving there must not send the player back. Only after
		// OnTriggerExit2D from B does entering B teleport again, and the last step checks that the
		// same holds for A.
		b.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(b.transform.position, player.transform.position);
		b.SendMessage("OnTriggerExit2D", body);
		b.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(a.transform.position, player.transform.position);
		a.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(a.transform.position, player.transform.position);
	}

	/// <summary>
	/// Checkpoints counted from the first frame: the camera is shaking and has moved at 0.42 s,
	/// doShake is cleared by 0.62 s, and at 1.02 s the shake is over with the camera back at
	/// exactly its first position.
	/// </summary>
	[Fact]
	public void TheCameraShakesForHalfASecondThenSettlesBack()
	{
		Program.LoadLevel(1);
		Engine.Frame(0.02f);
		Transform camera = Camera.main.transform;
		Vector3 still = camera.position;
		camera.GetComponent<ShakeCamera>().doShake = true;
		Run(0.4f);
		Assert.True(ShakeCamera.Shaking);
		Assert.NotEqual(still, camera.position);
		Run(0.2f);
		Assert.False(camera.GetComponent<ShakeCamera>().doShake);
		Run(0.4f);
		Assert.False(ShakeCamera.Shaking);
		Assert.Equal(still, camera.position);
	}

	/// <summary>
	/// In levels below 6 the item must bob vertically by sin(2πt) measured from the start time, to
	/// two decimals; in levels 6 and 7 it must not move. With no extra frame, the item has lived
	/// 14.9 s at the first check and 15.1 s at the second.
	/// </summary>
	[Fact]
	public void ObjectsBobAndRemoveThemselvesAfterFifteenSeconds()
	{
		foreach(int level in new[] { 1, 6, 7 })
		{
			Program.LoadLevel(level);
			GameObject item = new GameObject("Item");
			item.AddComponent<DestroyItSelf>();
			float start = Time.time;
			Run(0.3f);
			float bob = level < 6 ? Mathf.Sin(Mathf.PI * 2 * Time.time) - Mathf.Sin(Mathf.PI * 2 * start) : 0;
			Assert.Equal(bob, item.transform.position.y, 2);
			Run(14.6f);
			Assert.True(item);
			Run(0.2f);
			Assert.False(item);
		}
	}
}
