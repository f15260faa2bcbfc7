/*
 * Spawns two Ether mob types on repeating countdowns, plus one boss, across four phases bounded by
 * G2, G3 and G4 in InfoData.timeZones. Start caches the prefabs and the seventh boss time. Update
 * advances the clock while Quit.endStage is false. An if/else chain covers the first three phases,
 * and a trailing independent block takes over after G4. Each block seeds both counters from
 * InfoData.levelData7 once, then ticks them through CounterSpawner, which calls SpawnMob at zero.
 * The boss can spawn in either of the last two phases, but only once.
 */
using UnityEngine;

public class SpawnObjectsLevel7 : MonoBehaviour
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
    /// There are three flags for four phases. checks[0] guards G1 first and is cleared later so
    /// that it can guard G4.
    /// </summary>
    private bool[] checks = new bool[3];

    void Start()
    {
        spawnTimeBoss = InfoData.spawnTimesBosses[6];

        mobLevel1 = Resources.Load("EtherLevel1", typeof(GameObject)) as GameObject;
        mobLevel2 = Resources.Load("EtherLevel2", typeof(GameObject)) as GameObject;

        boss = Resources.Load("Boss7", typeof(GameObject)) as GameObject;
    }

    void Update()
    {
        if (!Quit.endStage)
        {
            // The clock runs only while the stage is active, and every phase and boss comparison
            // reads it.
            globalTime += Time.deltaTime;

            if (globalTime < InfoData.timeZones["G2"])
            {

                if (checks[0] == false)
                {
                    // Starting at the full interval delays the first G1 spawns by one interval.
                    counterMob1 = InfoData.levelData7["G1"][0];
                    counterMob2 = InfoData.levelData7["G1"][1];
                    checks[0] = !checks[0];
                }


                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData7["G1"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData7["G1"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["G2"] && globalTime < InfoData.timeZones["G3"])
            {

                if (checks[1] == false)
                {
                    counterMob1 = InfoData.levelData7["G2"][0];
                    counterMob2 = InfoData.levelData7["G2"][1];
                    checks[1] = !checks[1];
                }

                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData7["G2"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData7["G2"][1], mobLevel2);


            }
            else if (globalTime > InfoData.timeZones["G3"] && globalTime < InfoData.timeZones["G4"])
            {

                if (checks[2] == false)
                {
                    counterMob1 = InfoData.levelData7["G3"][0];
                    counterMob2 = InfoData.levelData7["G3"][1];
                    checks[2] = !checks[2];
                    // Clearing this flag lets the G4 block load its own intervals once. G1 cannot
                    // match again, because the clock only grows.
                    checks[0] = false;
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData7["G3"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData7["G3"][1], mobLevel2);


                // The boss appears during G3 if its time comes before G4. Otherwise the final
                // block handles it.
                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }

            // This is a separate if rather than part of the chain. The chain's last branch stops
            // at G4, so this block carries the phase after it.
            if (globalTime > InfoData.timeZones["G4"])
            {

                // The reload depends on the G3 entry having cleared checks[0]. If that entry never
                // ran, the counters carry on with their previous countdown.
                if (checks[0] == false)
                {
                    counterMob1 = InfoData.levelData7["G4"][0];
                    counterMob2 = InfoData.levelData7["G4"][1];
                    checks[0] = !checks[0];
                }
                counterMob1 = CounterSpawner(counterMob1, InfoData.levelData7["G4"][0], mobLevel1);
                counterMob2 = CounterSpawner(counterMob2, InfoData.levelData7["G4"][1], mobLevel2);


                if (globalTime > spawnTimeBoss && spawnedBoss == false)
                {
                    SpawnBoss();
                }
            }
        }

    }
    float CounterSpawner(float counter, float frequency, GameObject spawnWho)
    {
        // With frequency 0.5 and deltaTime 0.25 the counter goes 0.5, 0.25, 0, then a spawn and a
        // reset to 0.5. A frequency of 0 spawns every frame. A counter at or below -1 never
        // changes.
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
        // The flag is set only here, and setting it stops both boss checks in Update.
        spawnedBoss = !spawnedBoss;
        ResetPosition.boss = true;
    }

    public static void SpawnMob(GameObject entity)
    {
        // The x position is fixed at 20 and the height is random between -20 and 0.
        Instantiate(entity, new Vector3(20, Random.Range(0, ymin), 0), new Quaternion(0, 0, 0, 0));
    }
}
