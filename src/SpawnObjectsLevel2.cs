/*
 * Runs two timed enemy spawners and one boss for this level. The intervals change as a clock
 * crosses the B2 and B3 thresholds from InfoData.timeZones. Start caches the Bat prefabs, the boss
 * prefab and the second boss time. Each Update frame adds the frame time to globalTime, loads the
 * current phase's intervals once, and ticks both counters through CounterSpawner, which calls
 * SpawnMob when a counter runs out. The boss can appear only in the last phase, and SpawnBoss sets
 * spawnedBoss so it happens once.
 */
using UnityEngine;

public class SpawnObjectsLevel2 : MonoBehaviour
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
    /// The first frame in each phase sets its flag, so later frames in that phase keep the running
    /// countdown instead of restarting it.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        // This overwrites any value set in the inspector.
        spawnTimeBoss = InfoData.spawnTimesBosses[1];

        mobLevel1 = Resources.Load("BatLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("BatLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss2", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // Time accumulates only while the stage has not ended.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["B2"])
            {

                if (checks[0] == false)
                {
                    // Index 0 is the interval for the first mob type and index 1 the interval for
                    // the second. Both are also passed below as the reset value.
                    counterMob1 = InfoData.levelData2["B1"][0];
                    counterMob2 = InfoData.levelData2["B1"][1];
                    checks[0] = !checks[0];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData2["B1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData2["B1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["B2"] && globalTime < InfoData.timeZones["B3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData2["B2"][0];
                    counterMob2 = InfoData.levelData2["B2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData2["B2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData2["B2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["B3"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData2["B3"][0];
                    counterMob2 = InfoData.levelData2["B3"][1];
                    checks[2] = !checks[2];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData2["B3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData2["B3"][1], mobLevel2);


                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // A counter above 0 loses this frame's time. A counter in (-1, 0] spawns and resets to
        // frequency, so with frequency 3 and 60 frames per second a spawn happens about every 3
        // seconds plus one frame. A counter at or below -1 never changes.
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
        // spawnedBoss only ever becomes true here, which blocks further boss spawns.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The x position is fixed at 20 and the y position is drawn between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
