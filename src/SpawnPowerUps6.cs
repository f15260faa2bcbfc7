using UnityEngine;


/// <summary>
/// Timed power-up drops for the sixth stage. All six kinds, line-count, line-enhance, imba-line,
/// dragon-hatch, armageddon and invincibility, run in both phases.
/// </summary>
public class SpawnPowerUps6 : MonoBehaviour {

	const float ymin = -20;
	GameObject numberOfLines;
	GameObject invincibility;
	GameObject imbaLine;
	GameObject armageddon;
	GameObject lineEnhance;
	GameObject dragonHatch;
	[SerializeField]float counterLine;
	[SerializeField]float counterInvincibility;
	[SerializeField]float counterImbaLine;
	[SerializeField]float counterArmageddon;
	[SerializeField]float counterSizeLine;
	[SerializeField]float counterHatch;
	[SerializeField]float globalTime = 0;
	bool[] checks = new bool[3];
	
	
	
	void Start()
	{
		numberOfLines = Resources.Load("LineNumberPowerUp", typeof(GameObject)) as GameObject;
		invincibility = Resources.Load("Invincibility", typeof(GameObject)) as GameObject;
		imbaLine = Resources.Load("ImbaLinePoweUp", typeof(GameObject)) as GameObject;
		armageddon = Resources.Load("Armageddon", typeof(GameObject)) as GameObject;
		lineEnhance = Resources.Load("LineEnhance", typeof(GameObject)) as GameObject;
		dragonHatch = Resources.Load("HatchDragonPowerUp", typeof(GameObject)) as GameObject;
	}
	
	private void Update()
	{
		// While the stage has ended, neither the phase clock nor any countdown moves.
		if (!Quit.endStage)
		{
			globalTime += Time.deltaTime;
			if (globalTime < InfoData.timeZones["F3"])
			{
				// Seeds the early-phase countdowns a single time, so the first of each drop waits
				// a full interval from "F1" data.
				if (!checks[0])
				{
					counterLine = InfoData.levelData6["F1"][8];
					counterSizeLine = InfoData.levelData6["F1"][7];
					counterImbaLine = InfoData.levelData6["F1"][5];
					counterHatch = InfoData.levelData6["F1"][4];
					counterArmageddon = InfoData.levelData6["F1"][3];
					counterInvincibility = InfoData.levelData6["F1"][6];
					checks[0] = !checks[0];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData6["F1"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData6["F1"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData6["F1"][5], imbaLine);
				counterHatch = CounterSpawner(counterHatch, InfoData.levelData6["F1"][4], dragonHatch);
				counterArmageddon = CounterSpawner(counterArmageddon, InfoData.levelData6["F1"][3], armageddon);
				counterInvincibility = CounterSpawner(counterInvincibility, InfoData.levelData6["F1"][6], invincibility);
			}
			
			else if (globalTime > InfoData.timeZones["F3"])
			{
				// Entering the late phase restarts all countdowns from "F3" data.
				if(!checks[1])
				{
					counterLine = InfoData.levelData6["F3"][8];
					counterSizeLine = InfoData.levelData6["F3"][7];
					counterImbaLine = InfoData.levelData6["F3"][5];
					counterHatch = InfoData.levelData6["F3"][4];
					counterArmageddon = InfoData.levelData6["F3"][3];
					counterInvincibility = InfoData.levelData6["F3"][6];
					checks[1] = !checks[1];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData6["F3"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData6["F3"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData6["F3"][5], imbaLine);
				counterHatch = CounterSpawner(counterHatch, InfoData.levelData6["F3"][4], dragonHatch);
				counterArmageddon = CounterSpawner(counterArmageddon, InfoData.levelData6["F3"][3], armageddon);
				counterInvincibility = CounterSpawner(counterInvincibility, InfoData.levelData6["F3"][6], invincibility);
			}
		}
	}
	
	public static void SpawnPowerUp(GameObject entity)
	{
		// Appears at x = 10, the right edge, at a random height between -20 and 0.
		Instantiate(entity, new Vector3(10, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
	}
	
	float CounterSpawner (float counter, float spawnTime, GameObject spawnWho)
	{
		// Subtracts frame time until the counter reaches zero or below, then spawns and restarts
		// at spawnTime.
		if (counter > 0) 
		{
			return counter - Time.deltaTime;
		} 
		else 
		{
			SpawnPowerUp(spawnWho);
			return spawnTime;
		}
	}
}
