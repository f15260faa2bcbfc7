/*
 * Drives the spawning for this level. Two Harpie mob counters count down between reloads at the D2
 * and D3 boundaries of InfoData.timeZones, and a boss is added near the end. Start loads the
 * prefabs and the fourth boss time. Update runs only while Quit.endStage is false. It increments
 * globalTime, seeds the counters once per phase from InfoData.levelData4, and lets CounterSpawner
 * spawn a mob and reset the counter whenever one reaches zero. After D3, SpawnBoss fires once the
 * boss time passes, and spawnedBoss keeps it to a single boss.
 */
using UnityEngine;

public class SpawnObjectsLevel4 : MonoBehaviour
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
    /// Each phase has one entry flag. Setting it on the phase's first frame stops the counters
    /// being reset to the full interval on every frame.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        // The inspector value is replaced by index 3 of the shared table.
        spawnTimeBoss = InfoData.spawnTimesBosses[3];

        mobLevel1 = Resources.Load("HarpieLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("HarpieLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss4", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // This counts elapsed seconds while the stage is running and holds still once it ends.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["D2"])
            {

                if (checks[0] == false)
                {
                    // The counters restart at the new phase's intervals, dropping any countdown
                    // left over from before.
                    counterMob1 = InfoData.levelData4["D1"][0];
                    counterMob2 = InfoData.levelData4["D1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData4["D1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData4["D1"][1], mobLevel2);

            }
            else if (globalTime > InfoData.timeZones["D2"] && globalTime < InfoData.timeZones["D3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData4["D2"][0];
                    counterMob2 = InfoData.levelData4["D2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData4["D2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData4["D2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["D3"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData4["D3"][0];
                    counterMob2 = InfoData.levelData4["D3"][1];
                    checks[2] = !checks[2];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData4["D3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData4["D3"][1], mobLevel2);

                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // With frequency 1.5 and deltaTime 0.5 the counter goes 1.5, 1, 0.5, 0, and the next call
        // spawns and returns 1.5. A frequency of 0 spawns every frame. A counter of -1 or less
        // stays frozen.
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
        // After this, spawnedBoss stays true and the boss branch in Update never calls again.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The mob spawns at x = 20 and a random y between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
