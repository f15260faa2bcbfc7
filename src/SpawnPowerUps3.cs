/*
 * Spawns power-ups on timers in two phases split at timeZones["C3"], with intervals read from
 * levelData3. Four kinds run from the start, and the armageddon timer joins in the second phase.
 * Each phase copies its intervals into the counter fields once, guarded by checks. After that,
 * CounterSpawner decrements each counter per frame and, when one runs out, instantiates the
 * matching prefab through SpawnPowerUp and restarts that counter.
 */
using UnityEngine;


public class SpawnPowerUps3 : MonoBehaviour {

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
		if (!Quit.endStage)
		{
			globalTime += Time.deltaTime;
			if (globalTime < InfoData.timeZones["C3"])
			{
				// Seeding starts each counter at a full interval, so no power-up appears in the
				// first frames of the stage.
				if (!checks[0])
				{
					counterLine = InfoData.levelData3["C1"][8];
					counterSizeLine = InfoData.levelData3["C1"][7];
					counterImbaLine = InfoData.levelData3["C1"][5];
					counterHatch = InfoData.levelData3["C1"][4];
					checks[0] = !checks[0];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData3["C1"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData3["C1"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData3["C1"][5], imbaLine);
				counterHatch = CounterSpawner(counterHatch, InfoData.levelData3["C1"][4], dragonHatch);
			}
			
			else if (globalTime > InfoData.timeZones["C3"])
			{
				if(!checks[1])
				{
					// The C3 row replaces every running countdown at the switch, and index 3 of
					// that row starts the armageddon timer, which the first phase never counts
					// down.
					counterLine = InfoData.levelData3["C3"][8];
					counterSizeLine = InfoData.levelData3["C3"][7];
					counterImbaLine = InfoData.levelData3["C3"][5];
					counterHatch = InfoData.levelData3["C3"][4];
					counterArmageddon = InfoData.levelData3["C3"][3];
					checks[1] = !checks[1];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData3["C3"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData3["C3"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData3["C3"][5], imbaLine);
				counterHatch = CounterSpawner(counterHatch, InfoData.levelData3["C3"][4], dragonHatch);
				counterArmageddon = CounterSpawner(counterArmageddon, InfoData.levelData3["C3"][3], armageddon);
			}
		}
	}
	
	public static void SpawnPowerUp(GameObject entity)
	{
		// Being static, this can be called without an instance. If Resources.Load found no prefab,
		// entity is null and Instantiate throws, ending that Update before the remaining counters
		// are stored.
		Instantiate(entity, new Vector3(10, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
	}
	
	float CounterSpawner (float counter, float spawnTime, GameObject spawnWho)
	{
		if (counter > 0) 
		{
			// Because this subtracts Time.deltaTime, intervals are in seconds scaled by
			// Time.timeScale, and a timeScale of 0 freezes every countdown.
			return counter - Time.deltaTime;
		} 
		else 
		{
			SpawnPowerUp(spawnWho);
			return spawnTime;
		}
	}
}
