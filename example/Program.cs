// The start: does the engine's part for one level. It loads the level's scene as the engine would,
// with the prefabs that the spawners load, runs frames of 0.02 s, plays the player, who touches
// each pickup with a drawn line one second after it appears, and prints what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// One frame lasts 0.02 s, so the default 90 seconds runs about 4500 frames.
	/// </summary>
	const float frame = 0.02f;
	/// <summary>
	/// Root object names that get touched; any other name is only counted.
	/// </summary>
	static readonly string[] pickups = { "LineNumberPowerUp(Clone)", "Invincibility(Clone)", "ImbaLinePoweUp(Clone)", "HatchDragonPowerUp(Clone)", "LineEnhance(Clone)" };
	/// <summary>
	/// Names of the UI children that LoadLevel creates and Play watches.
	/// </summary>
	static readonly string[] hud = { "CooldownInvincibility", "CooldownMultipleLines", "CooldownEnhancedLine" };

	public static int Main(string[] args)
	{
		int level;
		int seconds = 90;
		// The level is required and the seconds are optional; seconds keeps 90 unless a second
		// argument parses.
		if(args.Length < 1 || !int.TryParse(args[0], out level) || (args.Length > 1 && !int.TryParse(args[1], out seconds)))
		{
			Console.WriteLine("usage: dotnet run --project example -- LEVEL [SECONDS]");
			return 2;
		}
		// LoadLevel must run first, since Play looks up "UI" before its first frame.
		LoadLevel(level);
		Play(seconds);
		return 0;
	}

	// The scene that the scripts look up by name, and the prefabs that the spawners load.
	public static void LoadLevel(int level)
	{
		// Emptying the scene first means the objects built below form the whole level.
		Application.LoadLevel(level);
		Prefab<LineNumberPowerUp>("LineNumberPowerUp");
		Prefab<Invincibility>("Invincibility");
		// The path is spelled as the spawners request it; an unregistered path such as
		// "Armageddon" makes Resources.Load return a blank placeholder.
		Prefab<ImbaLinePowerUp>("ImbaLinePoweUp");
		Prefab<HatchDragonPowerUp>("HatchDragonPowerUp");
		// Set on the prefab before any spawn happens.
		Prefab<SizeLineChangeObstacle>("LineEnhance").sizeObstacle = AuxiliarEnums.SizeObstacle.Enhance;

		GameObject main = new GameObject("MainObject");
		main.AddComponent<Decider>();
		main.AddComponent<DeciderPowerUps>();
		main.AddComponent<PowerUpsManager>();
		main.AddComponent<CurrentLevelScoreCalculator>();
		main.AddComponent<LineManager>();
		// Touch finds this object by name, not the LineManager on MainObject.
		new GameObject("LineManager").AddComponent<LineManager>();
		GameObject hero = new GameObject("MainCharacter");
		hero.tag = "Player";
		hero.AddComponent<Collider2D>();
		new GameObject("Z - aux").AddComponent<FinishLevel>().mainCharacters.Add(hero);
		GameObject ui = new GameObject("UI");
		foreach(string name in hud)
		{
			GameObject label = Child(ui, name);
			label.AddComponent<UILabel>();
			// Inactive labels read as hidden in Play until a script activates them.
			label.SetActive(false);
		}
		new GameObject("Line");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ShakeCamera>();
		GameObject sound = new GameObject("SoundManager");
		SoundManager music = sound.AddComponent<SoundManager>();
		music.menu = new AudioClip { name = "menu" };
		music.ambiental = new AudioClip { name = "ambiental" };
		sound.AddComponent<SoundFXManager>();
		sound.AddComponent<AudioSource>();
		Child(sound, "DrawLineFX").AddComponent<AudioSource>();
		Child(sound, "SoundFX").AddComponent<AudioSource>();
	}

	/// <summary>
	/// Registering keeps the prefab and its children out of the scene, so only spawned copies show
	/// up in Play.
	/// </summary>
	static T Prefab<T>(string path) where T : Component, new()
	{
		GameObject prefab = new GameObject(path);
		T script = prefab.AddComponent<T>();
		prefab.AddComponent<Rigidbody2D>();
		prefab.AddComponent<Collider2D>();
		prefab.AddComponent<Renderer>();
		GameObject animation = Child(prefab, "Animation");
		animation.AddComponent<tk2dSpriteAnimator>();
		animation.SetActive(false);
		Engine.RegisterPrefab(path, prefab);
		return script;
	}

	/// <summary>
	/// Play skips objects that have a parent, so children are never reported.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// The player's part: a drawn green line touches the pickup.
	public static void Touch(GameObject pickup)
	{
		GameObject line = new GameObject("GreenLine");
		line.AddComponent<UnitClassifications>().type = UnitClassifications.UnitType.Platform;
		line.transform.position = pickup.transform.position;
		GameObject.Find("LineManager").GetComponent<LineManager>().greenLines.Add(line);
		// The message carries the line as the other object, so the pickup sees a Platform touching
		// it.
		pickup.SendMessage("OnCollisionEnter2D", new Collision2D(line));
	}

	static void Play(int seconds)
	{
		// seen reports each root object once; counts is sorted so the summary lists names
		// alphabetically; shown and printedAt are always written together.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		SortedDictionary<string, int> counts = new SortedDictionary<string, int>();
		Dictionary<GameObject, float> touchAt = new Dictionary<GameObject, float>();
		Dictionary<string, string> shown = new Dictionary<string, string>();
		Dictionary<string, float> printedAt = new Dictionary<string, float>();
		Transform ui = GameObject.Find("UI").transform;
		for(int i = 0; i < seconds / frame; i++)
		{
			Engine.Frame(frame);
			// Runs after Engine.Frame, so objects spawned during this frame are seen at once.
			foreach(GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
			{
				if(go.transform.parent != null || !seen.Add(go))
					continue;
				Print(go.name + " appears");
				int count;
				// An unseen name leaves count at 0, so the first appearance stores 1.
				counts.TryGetValue(go.name, out count);
				counts[go.name] = count + 1;
				if(pickups.Contains(go.name))
					touchAt[go] = Time.time + 1;
			}
			// ToList takes a snapshot because the loop removes entries from touchAt.
			foreach(GameObject pickup in touchAt.Where(p => Time.time >= p.Value).Select(p => p.Key).ToList())
			{
				touchAt.Remove(pickup);
				Touch(pickup);
				// A disabled renderer after the touch counts as collected.
				if(!pickup.renderer.enabled)
					Print(pickup.name + " collected");
			}
			foreach(string name in hud)
			{
				GameObject label = ui.FindChild(name).gameObject;
				// null stands for hidden.
				string text = label.activeInHierarchy ? label.GetComponent<UILabel>().text : null;
				string before;
				shown.TryGetValue(name, out before);
				// Shows and hides always print, but a changing text prints at most once a second:
				// "5" printed at 10.00 skips "4.9" at 10.10 and prints again at 11.00.
				if(text == before || (text != null && before != null && Time.time < printedAt[name] + 1))
					continue;
				Print("HUD " + name + (text == null ? " hidden" : " shows " + text));
				shown[name] = text;
				printedAt[name] = Time.time;
			}
		}
		Console.WriteLine("Objects that appeared:");
		foreach(KeyValuePair<string, int> count in counts)
			Console.WriteLine("  {0}: {1}", count.Key, count.Value);
		Console.WriteLine("Boss came: {0}", ResetPosition.boss);
		Console.WriteLine("Power-ups collected: {0}, dragon hatch charges: {1}, imba lines: {2}", MainCharacterSingleton.powerupsCollected, MainCharacterSingleton.hatchDragonsCharges, MainCharacterSingleton.imbaLine);
		Console.WriteLine("Green line charges: {0}", LineManager.maxGreenLineCharges);
		AudioSource audio = GameObject.Find("SoundManager").audio;
		Console.WriteLine("Music playing: {0}", audio.isPlaying ? audio.clip.name : "none");
	}

	static void Print(string text)
	{
		// Time is right-aligned in seven characters with two decimals, such as "  12.34".
		Console.WriteLine("{0,7:F2}  {1}", Time.time, text);
	}
}
