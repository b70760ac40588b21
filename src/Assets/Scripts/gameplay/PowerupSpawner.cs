/*
 * Spawns random powerups at free spawn points on a timer. Start reads the interval and the
 * per-interval count from GameStats and builds a layer mask. FixedUpdate accumulates physics time.
 * Each time that time passes the interval, it gathers the spawn points that have no powerup, ball
 * or player within one unit. It then places up to numSpawns powerups at distinct, randomly chosen
 * points and reports each one to AIDirector.
 */
using UnityEngine;
using System.Collections;

public class PowerupSpawner : MonoBehaviour {
    public static PowerupSpawner instance;

    private int spawnInterval;
    private int numSpawns;

    public GameObject damageDealtPowerup;
    public GameObject damageTakenPowerup;
    public GameObject throwSpeedPowerup;
    public GameObject moveSpeedPowerup;

    private GameObject spawnLocations;
    private LayerMask mask;
    private ArrayList openSpawnLocations = new ArrayList();
    private Collider[] hits;
    private float timePassed;

    // Use this for initialization
    void Start() {
        // Each term is 2 raised to a layer index, so the sum sets one bit per named layer; for
        // example, Default is layer 0 and contributes 1.
        mask = mask.value + (int)(Mathf.Pow(2, LayerMask.NameToLayer("Default")) + Mathf.Pow(2, LayerMask.NameToLayer("Dodgeball")) + Mathf.Pow(2, LayerMask.NameToLayer("Team0")) + Mathf.Pow(2, LayerMask.NameToLayer("Team1"))
                                                        + Mathf.Pow(2, LayerMask.NameToLayer("LitDodgeball")) + Mathf.Pow(2, LayerMask.NameToLayer("Powerups"))); //Powerups ignores the collision, but is not ignored itself by mask, since it has to know whether it overlaps with players

        spawnLocations = GameObject.Find("Initial Ball Spawn Locations");
        instance = this;
        timePassed = 0;

        spawnInterval = Mathf.RoundToInt(GameStats.instance.powerupSpawnInterval);
        numSpawns = Mathf.RoundToInt(GameStats.instance.powerupSpawns);
    }


    void FixedUpdate() {
        // A spawn count of zero turns spawning off, and the timer does not advance.
        if (numSpawns == 0) { return; }
        timePassed += Time.fixedDeltaTime;

        if (timePassed > spawnInterval) {
            // Subtracting the interval keeps the leftover time, so the schedule doesn't drift:
            // with an interval of 10 and 10.02 elapsed, the next count starts at 0.02. With an
            // interval of 0, this fires on every physics step.
            timePassed = timePassed - spawnInterval;
            openSpawnLocations.Clear();

            //Find all valid and open spawn locations
            foreach (Transform spawn in spawnLocations.transform) {
                // Checks a sphere of radius 1 around the point, against the masked layers only.
                hits = Physics.OverlapSphere(spawn.position, 1f, (int)mask);

                bool free = true;
                for (int i = 0; i < hits.Length; i++) {
                    if (hits[i].tag == "Powerup" || hits[i].tag == "Dodgeball" || hits[i].tag == "Player") {
                        free = false;
                        break;
                    }
                }
                if (free == true) {
                    openSpawnLocations.Add(spawn.position);
                }
            }

            //Spawn random powerup at open locations
            for (int i = 0; i < numSpawns; i++) {
                // When there are fewer open points than numSpawns, the extra spawns are skipped
                // for this interval.
                if (openSpawnLocations.Count > 0) {
                    int randNum = Random.Range(0, openSpawnLocations.Count);
                    SpawnRandomPowerup((Vector3)openSpawnLocations[randNum]);
                    // Removing the chosen point stops two powerups from landing on the same spot.
                    openSpawnLocations.RemoveAt(randNum);
                }
            }
        }

    }

    void SpawnRandomPowerup(Vector3 pos) {
        GameObject spawnedPowerup = null;

        // The integer Range excludes its upper bound, so it picks 0 to 3 with equal chance, one
        // value for each case below.
        switch (Random.Range(0, 4)) {
            case 0:
                spawnedPowerup = Instantiate(damageDealtPowerup) as GameObject;
                spawnedPowerup.name = "Damage Dealt Powerup";

                break;

            case 1:
                spawnedPowerup = Instantiate(damageTakenPowerup) as GameObject;
                spawnedPowerup.name = "Damage Taken Powerup";
                break;


            case 2:
                spawnedPowerup = Instantiate(throwSpeedPowerup) as GameObject;
                spawnedPowerup.name = "Throw Speed Powerup";

                break;

            case 3:
                spawnedPowerup = Instantiate(moveSpeedPowerup) as GameObject;
                spawnedPowerup.name = "Move Speed Powerup";

                break;
        }
        spawnedPowerup.transform.position = pos;

        // AIDirector is given the Powerup component of the new object.
        AIDirector.instance.DisseminatePowerupSpawned(spawnedPowerup.GetComponent<Powerup>());
    }
}
