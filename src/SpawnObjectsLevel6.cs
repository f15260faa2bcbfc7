/*
 * Spawns two Ice mob types on countdown timers, plus one boss, as a stage clock passes the F2, F3
 * and F4 thresholds in InfoData.timeZones. Start loads the prefabs and the sixth boss time. Each
 * frame while the stage is running, Update adds the frame time to the clock and runs an if/else
 * chain for the first three phases. A separate trailing block handles the last phase. Every block
 * seeds both counters once from InfoData.levelData6 and ticks them through CounterSpawner, which
 * calls SpawnMob when a counter runs out. The boss check appears in both of the last two phases,
 * and spawnedBoss stops a second boss in either one.
 */
using UnityEngine;

/// <summary>
/// Level 6 spawner with four phases, F1 to F4. Entry flags are reused, so F4 gets its own
/// entry through checks[0].
/// </summary>
public class SpawnObjectsLevel6 : MonoBehaviour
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
    /// The array has three entries for four phases, so checks[0] first marks F1 and later marks F4.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        spawnTimeBoss = InfoData.spawnTimesBosses[5];

        mobLevel1 = Resources.Load("IceLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("IceLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss6", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // This is the only place the clock changes, and it holds still once the stage ends.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["F2"])
            {

                if (checks[0] == false)
                {
                    // The counters begin at the full interval, so F1's first spawns come one
                    // interval in.
                    counterMob1 = InfoData.levelData6["F1"][0];
                    counterMob2 = InfoData.levelData6["F1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData6["F1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData6["F1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["F2"] && globalTime < InfoData.timeZones["F3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData6["F2"][0];
                    counterMob2 = InfoData.levelData6["F2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData6["F2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData6["F2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["F3"] && globalTime < InfoData.timeZones["F4"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData6["F3"][0];
                    counterMob2 = InfoData.levelData6["F3"][1];
                    checks[2] = !checks[2];
                    // Clearing checks[0] here lets the F4 block below load its own intervals once.
                    // F1 cannot run again, because the level clock only grows.
                    checks[0] = false;
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData6["F3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData6["F3"][1], mobLevel2);


                // The boss can arrive in F3 if its time falls before F4, and otherwise it arrives
                // in the final block.
                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }

            // This is a separate if, not an else, so it runs after the chain above. Past F4 only
            // this block matches, and its entry flag is checks[0].
            if (globalTime > InfoData.timeZones["F4"])
            {

                // This reload works only if the F3 entry has already cleared checks[0]. If it has
                // not, the counters keep counting with their earlier values, while the resets
                // below still use F4's intervals.
                if (checks[0] == false)
                {
                    counterMob1 = InfoData.levelData6["F4"][0];
                    counterMob2 = InfoData.levelData6["F4"][1];
                    checks[0] = !checks[0];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData6["F4"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData6["F4"][1], mobLevel2);


                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // Example with frequency 2 and deltaTime 1: 2, 1, 0, and the third call spawns and returns
        // 2. A frequency of 0 spawns every frame. A counter of -1 or below is returned unchanged,
        // so that spawner stops.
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
        // spawnedBoss becomes true and stays true, which blocks both boss checks in Update.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The spawn point is x = 20 with a random height between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
