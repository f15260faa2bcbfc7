/*
 * Spawns two Mechanical mob types on countdown timers and then a boss. A stage clock picks which
 * interval pair from InfoData.levelData5 is active, with phases changing as the clock crosses E2
 * and E3 in InfoData.timeZones. Each frame in Update feeds both counters to CounterSpawner, which
 * hands off to SpawnMob when a countdown ends. The checks flags stop each phase from reseeding the
 * counters more than once. In phase three, SpawnBoss runs once after the fifth boss time and sets
 * the static ResetPosition.boss flag.
 */
using UnityEngine;

public class SpawnObjectsLevel5 : MonoBehaviour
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
    /// Flags for E1, E2 and E3, each set on its phase's first frame and never cleared.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        // This is read once at start from index 4, replacing any inspector value.
        spawnTimeBoss = InfoData.spawnTimesBosses[4];

        mobLevel1 = Resources.Load("MechanicalLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("MechanicalLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss5", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // The clock stops while Quit.endStage is true, and every phase and boss test uses it.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["E2"])
            {

                if (checks[0] == false)
                {
                    // Seeding with the full interval delays the first spawn of the phase by that
                    // interval.
                    counterMob1 = InfoData.levelData5["E1"][0];
                    counterMob2 = InfoData.levelData5["E1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData5["E1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData5["E1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["E2"] && globalTime < InfoData.timeZones["E3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData5["E2"][0];
                    counterMob2 = InfoData.levelData5["E2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData5["E2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData5["E2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["E3"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData5["E3"][0];
                    counterMob2 = InfoData.levelData5["E3"][1];
                    checks[2] = !checks[2];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData5["E3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData5["E3"][1], mobLevel2);


                // The boss time is checked only in the last phase, and spawnedBoss allows just one
                // boss.
                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // Example with frequency 1 and deltaTime 0.5: 1, 0.5, 0, then a spawn and a reset to 1. A
        // frequency of 0 spawns every frame. A counter at -1 or below is returned untouched and
        // never spawns.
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
        // Once set to true, spawnedBoss prevents Update from calling this method again.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The mob is placed at x = 20 with a random y between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
