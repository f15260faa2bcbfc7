using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the state a new run of the game has, with its own saved preferences.
public abstract class GameTest
{
	protected GameTest()
	{
		Quit.endStage = false;
		ResetPosition.boss = false;
		PowerUpsManager.ResetCooldowns();
		PowerUpsManager.maxLines = LineManager.maxGreenLineCharges = 1;
		MainCharacterSingleton.powerupsCollected = MainCharacterSingleton.hatchDragonsCharges = MainCharacterSingleton.imbaLine = 0;
		MainCharacterSingleton.linesBonusCooldown = MainCharacterSingleton.imbaLineLastingBonusCooldown = 0;
		SoundManager.ambientalSounds = SoundFXManager.fxSounds = true;
		Engine.LoadPrefs(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
	}

	protected static void Run(float seconds)
	{
		for(int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	protected static int Count(string name)
	{
		return Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name);
	}

	protected static GameObject Spawn(string path)
	{
		return (GameObject)Object.Instantiate(Resources.Load(path, typeof(GameObject)), new Vector3(10, -5, 0), new Quaternion(0, 0, 0, 0));
	}

	protected static GameObject Unit(UnitClassifications.UnitType type)
	{
		GameObject unit = new GameObject(type.ToString());
		unit.AddComponent<UnitClassifications>().type = type;
		return unit;
	}
}
