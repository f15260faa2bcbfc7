/*
 * Times the spawning of two Dragon mob types and a single boss against a clock that runs only
 * while the stage is active. The clock crosses C2 and C3 in InfoData.timeZones to move through
 * three phases. On each phase's first frame, the counters take that phase's intervals from
 * InfoData.levelData3. CounterSpawner then counts them down every frame and calls SpawnMob at
 * zero. In the third phase, once the clock passes the third boss time, SpawnBoss creates the boss
 * and sets ResetPosition.boss, and spawnedBoss blocks a second spawn.
 */
using UnityEngine;

public class SpawnObjectsLevel3 : MonoBehaviour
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
    /// These are phase entry flags, and none of them is ever cleared. Each phase therefore seeds
    /// the counters once.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        // Index 2 of the shared boss time table belongs to this level.
        spawnTimeBoss = InfoData.spawnTimesBosses[2];

        mobLevel1 = Resources.Load("DragonLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("DragonLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss3", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {

            // Frame time is added before the phase test, so a phase starts on the frame its
            // threshold is passed.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["C2"])
            {

                if (checks[0] == false)
                {
                    // After this reload, the first spawn in C1 comes one full interval after the
                    // phase begins.
                    counterMob1 = InfoData.levelData3["C1"][0];
                    counterMob2 = InfoData.levelData3["C1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData3["C1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData3["C1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["C2"] && globalTime < InfoData.timeZones["C3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData3["C2"][0];
                    counterMob2 = InfoData.levelData3["C2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData3["C2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData3["C2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["C3"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData3["C3"][0];
                    counterMob2 = InfoData.levelData3["C3"][1];
                    checks[2] = !checks[2];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData3["C3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData3["C3"][1], mobLevel2);


                // This is checked only in the third phase, so a boss time earlier than C3 still
                // waits until C3.
                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }


    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // Example with deltaTime 0.25 and frequency 0.5: 0.5, 0.25, 0, then a spawn, then back to
        // 0.5. A frequency of 0 spawns every frame. A value of -1 or lower is returned as-is, so
        // nothing spawns.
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
        // The flag only ever becomes true, which is what stops the boss guard in Update.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The spawn height is random between -20 and 0, and the x position is fixed at 20.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
