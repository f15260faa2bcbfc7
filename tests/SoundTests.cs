/*
 * Checks the music and effect sounds: the menu music in scene 0, the on/off settings saved to a
 * preferences file on quit and read back on the next run, how the levels handle the music object,
 * each effect's clip, and the draw-line and time-warp sounds. Tests that need a known file create
 * their own with Engine.LoadPrefs. Loading that same path again is how they start the next run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	/// <summary>
	/// The flags are switched off, and Application.Quit must store them. After reloading the same
	/// file the flags are forced back to true, so only reading the saved values can make them false
	/// again, and then the music must not play.
	/// </summary>
	[Fact]
	public void MenuMusicPlaysAndTheSoundSettingsSurviveTheNextRun()
	{
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Engine.LoadPrefs(prefs);
		Program.LoadLevel(0);
		Engine.Frame(0.02f);
		AudioSource music = GameObject.Find("SoundManager").audio;
		Assert.True(music.isPlaying);
		Assert.Equal("menu", music.clip.name);
		SoundManager.ambientalSounds = SoundFXManager.fxSounds = false;
		Application.Quit();

		Engine.LoadPrefs(prefs);
		SoundManager.ambientalSounds = SoundFXManager.fxSounds = true;
		Program.LoadLevel(0);
		Engine.Frame(0.02f);
		Assert.False(SoundManager.ambientalSounds);
		Assert.False(SoundFXManager.fxSounds);
		Assert.False(GameObject.Find("SoundManager").audio.isPlaying);
	}

	/// <summary>
	/// In a level scene the false flag must stay false, the music object must get no clip, and it
	/// must sit at the main camera's position.
	/// </summary>
	[Fact]
	public void LevelsPlayNoMenuMusicNorReadTheSettings()
	{
		SoundManager.ambientalSounds = false;
		Program.LoadLevel(3);
		Engine.Frame(0.02f);
		Assert.False(SoundManager.ambientalSounds);
		Assert.Null(GameObject.Find("SoundManager").audio.clip);
		Assert.Equal(Camera.main.transform.position, GameObject.Find("SoundManager").transform.position);
	}

	[Fact]
	public void EachEffectPlaysItsClipAndNothingWhileEffectsAreOff()
	{
		Program.LoadLevel(1);
		GameObject manager = GameObject.Find("SoundManager");
		SoundFXManager fx = manager.GetComponent<SoundFXManager>();
		// Each Func creates and assigns its clip just before the matching play call, so the check
		// sees only the clip held in that field at that moment; Assert.Same needs that very
		// instance, not an equal one.
		var effects = new (Action play, Func<AudioClip> clip)[]
		{
			(fx.BossHit, () => fx.bossHit = new AudioClip()), (fx.Spawn, () => fx.spawn = new AudioClip()),
			(fx.Win, () => fx.win = new AudioClip()), (fx.Lose, () => fx.lose = new AudioClip()),
			(fx.Click, () => fx.click = new AudioClip()), (fx.Armageddon, () => fx.armageddon = new AudioClip()),
			(fx.SpawnBoss, () => fx.bossSpawn = new AudioClip()),
		};
		Engine.Frame(0.02f);
		foreach(var (play, clip) in effects)
		{
			AudioClip expected = clip();
			play();
			Assert.Same(expected, manager.audio.clip);
			Assert.True(manager.audio.isPlaying);
		}
		// All three hit clips are one instance, so whichever of them Hit picks, the clip equals
		// hit1.
		fx.hit1 = fx.hit2 = fx.hit3 = new AudioClip();
		fx.Hit();
		Assert.Same(fx.hit1, manager.audio.clip);

		// After a frame with effects off, Win must not play and the SoundFX child's AudioSource
		// must be disabled.
		SoundFXManager.fxSounds = false;
		Engine.Frame(0.02f);
		fx.Win();
		Assert.False(manager.audio.isPlaying);
		Assert.False(manager.transform.FindChild("SoundFX").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void DrawLineFollowsTheEffectsSettingAndTimeWarpTheSavedVolume()
	{
		string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		// A saved effects volume of 0.4, which TimeWarpSound must apply to its AudioSource.
		File.WriteAllText(prefs, "effectsVolume=0.4\n");
		Engine.LoadPrefs(prefs);
		Program.LoadLevel(1);
		GameObject drawLine = GameObject.Find("SoundManager").transform.FindChild("DrawLineFX").gameObject;
		DrawLineSound sound = drawLine.AddComponent<DrawLineSound>();
		sound.draw_line = new AudioClip();
		GameObject timeWarp = new GameObject("TimeWarp");
		timeWarp.AddComponent<AudioSource>();
		timeWarp.AddComponent<TimeWarpSound>();
		Engine.Frame(0.02f);
		sound.DrawLine();
		Assert.Same(sound.draw_line, drawLine.audio.clip);
		Assert.True(drawLine.audio.isPlaying);
		Assert.Equal(0.4f, timeWarp.audio.volume);

		SoundFXManager.fxSounds = false;
		// The clip is cleared first, so a null after DrawLine shows that nothing was assigned
		// while effects were off.
		drawLine.audio.clip = null;
		Engine.Frame(0.02f);
		sound.DrawLine();
		Assert.Null(drawLine.audio.clip);
	}
}
