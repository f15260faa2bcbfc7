/*
 * Spawns two enemy types on separate repeating timers, then one boss, using a per-level clock that
 * moves through three phases at the A2 and A3 thresholds in InfoData.timeZones. Start loads the
 * prefabs by name and reads the boss time. Each frame, Update advances the clock while the stage
 * is running, picks the phase, and passes both counters through CounterSpawner, which counts down
 * and calls SpawnMob. In the last phase, SpawnBoss runs once and sets the shared
 * ResetPosition.boss flag.
 */
using UnityEngine;

public class SpawnObjectsLevel1 : MonoBehaviour
{
    private const float ymin = -20f;
    private GameObject mobLevel1;
    private GameObject mobLevel2;
    private GameObject boss;

    [SerializeField]
    private float counterMob1;

    [SerializeField]
    private float counterMob2;

    [SerializeField]
    private float counterBoss;

    [SerializeField]
    private float spawnTimeBoss;

    private bool spawnedBoss;

    [SerializeField]
    private float globalTime;

    /// <summary>
    /// One entry flag per phase. Once a flag is set, later frames in that phase keep counting down
    /// the current counter instead of reloading it.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        // Whatever value is set in the inspector is replaced by the first entry of the shared boss
        // time table.
        spawnTimeBoss = InfoData.spawnTimesBosses[0];

        mobLevel1 = Resources.Load("DemonLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("DemonLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss1", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // The clock pauses while Quit.endStage is true, so phase changes and the boss time
            // wait for it.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["A2"])
            {

                if (checks[0] == false)
                {
                    // The counter starts at the full interval, so the first spawn of a phase comes
                    // one interval in, not at once.
                    counterMob1 = InfoData.levelData1["A1"][0];
                    counterMob2 = InfoData.levelData1["A1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData1["A1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData1["A1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["A2"] && globalTime < InfoData.timeZones["A3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData1["A2"][0];
                    counterMob2 = InfoData.levelData1["A2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData1["A2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData1["A2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["A3"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData1["A3"][0];
                    counterMob2 = InfoData.levelData1["A3"][1];
                    checks[2] = !checks[2];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData1["A3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData1["A3"][1], mobLevel2);


                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // With frequency 2 and deltaTime 0.5 the counter goes 2, 1.5, 1, 0.5, 0, and the fifth
        // call spawns and returns 2. A frequency of 0 spawns every frame. A counter at or below -1
        // is returned unchanged, so that spawner stays idle.
        if (counter > 0)
        {
            return counter - Time.deltaTime;
        }
        else if (counter > -1 && counter <= 0)
        {
            SpawnMob(spawnWho);
            return frequency;
        }
        return counter;
    }

    public void SpawnBoss()
    {
        Instantiate(boss, new Vector3(20, -10, 0), new Quaternion(0, 0, 0, 0));
        // Setting spawnedBoss to true makes the guard in Update fail from then on, so the boss
        // appears once.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The mob enters at x = 20 at a random height between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
