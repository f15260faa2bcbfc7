/*
 * Spawns power-ups on timers, in two phases split by elapsed stage time. Start loads the prefabs
 * from Resources once. While Quit.endStage is false, Update adds frame time to globalTime, seeds
 * the current phase's countdowns from a levelData1 row on that phase's first frame, then passes
 * each countdown through CounterSpawner.
 */
using UnityEngine;


public class SpawnPowerUps : MonoBehaviour {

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
	/// <summary>
	/// One flag per phase, so each phase seeds its counters only on its first frame and later
	/// frames keep the running countdown.
	/// </summary>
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
			if (globalTime < InfoData.timeZones["A3"])
			{
				if (!checks[0])
				{
					counterLine = InfoData.levelData1["A1"][8];
					counterSizeLine = InfoData.levelData1["A1"][7];
					checks[0] = !checks[0];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData1["A1"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData1["A1"][7], lineEnhance);
			}

			else if (globalTime > InfoData.timeZones["A3"])
			{
				if(!checks[1])
				{
					// Entering the second phase throws away what was left of the first phase's
					// countdowns, so the first A3 spawns come a full interval after the switch.
					counterLine = InfoData.levelData1["A3"][8];
					counterSizeLine = InfoData.levelData1["A3"][7];
					counterImbaLine = InfoData.levelData1["A3"][5];
					checks[1] = !checks[1];
				}
				counterLine = CounterSpawner(counterLine, InfoData.levelData1["A3"][8], numberOfLines);
				counterSizeLine = CounterSpawner(counterSizeLine, InfoData.levelData1["A3"][7], lineEnhance);
				counterImbaLine = CounterSpawner(counterImbaLine, InfoData.levelData1["A3"][5], imbaLine);
			}
		}
	}
	
	public static void SpawnPowerUp(GameObject entity)
	{
		Instantiate(entity, new Vector3(10, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
	}

	/// <summary>
	/// Returns the next counter value: while it is positive it drops by frame time; once it is zero
	/// or below, the prefab spawns and the counter resets to spawnTime, dropping any overshoot.
	/// With spawnTime 5 at 60 fps, the spawn lands on the frame after about 300 frames of
	/// countdown.
	/// </summary>
	float CounterSpawner (float counter, float spawnTime, GameObject spawnWho)
	{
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
