/*
 * Spawns power-ups over a stage's running time, in two phases split at timeZones["B3"], with
 * intervals read from levelData2. While Quit.endStage is false, each frame Update grows
 * globalTime, seeds the phase's counters once, and passes each counter through CounterSpawner.
 * CounterSpawner counts that counter down and instantiates the matching prefab loaded in Start.
 * The second phase adds the dragon hatch spawn to the three used from the start.
 */
using UnityEngine;


public class SpawnPowerUps2 : MonoBehaviour {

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
			if (globalTime < InfoData.timeZones["B3"])
			{
				// checks[0] is flipped after seeding so the B1 intervals are copied only once;
				// without it the counters would reset every frame and never reach zero.
				if (!checks[0])
				{
					counterLine = InfoData.levelData2["B1"][8];
					counterSizeLine = InfoData.levelData2["B1"][7];
					counterImbaLine = InfoData.levelData2["B1"][5];
					checks[0] = !checks[0];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData2["B1"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData2["B1"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData2["B1"][5], imbaLine);
			}
			
			else if (globalTime > InfoData.timeZones["B3"])
			{
				if(!checks[1])
				{
					counterLine = InfoData.levelData2["B3"][8];
					counterSizeLine = InfoData.levelData2["B3"][7];
					counterImbaLine = InfoData.levelData2["B3"][5];
					counterHatch = InfoData.levelData2["B3"][4];
					checks[1] = !checks[1];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData2["B3"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData2["B3"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData2["B3"][5], imbaLine);
				counterHatch = CounterSpawner(counterHatch, InfoData.levelData2["B3"][4], dragonHatch);
			}
		}
	}
	
	public static void SpawnPowerUp(GameObject entity)
	{
		// Places the prefab at x = 10 and a random height between -20 and 0.
		Instantiate(entity, new Vector3(10, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
	}

	float CounterSpawner (float counter, float spawnTime, GameObject spawnWho)
	{
		// A spawnTime of zero or below in the data resets the counter to a value that never passes
		// this test, so that prefab then spawns on every frame.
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
