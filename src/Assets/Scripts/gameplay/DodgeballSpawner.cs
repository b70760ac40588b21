//DodgeballSpawner.cs: Lays the balls out at the start of a round, brings back the balls that hit (in a puff of smoke) at open spawn locations, and hands out Deathballs.
using UnityEngine;
using System.Collections;

public class DodgeballSpawner : MonoBehaviour {
	public static DodgeballSpawner instance;

	public const float RESPAWN_DELAY = 2f;

	public GameObject dodgeballPrefab;
	public GameObject frostballPrefab;
	public GameObject deathballPrefab;
	public GameObject smokePrefab;

	private GameObject spawnLocations;
	private LayerMask mask;
	private ArrayList openSpawnLocations = new ArrayList();
	private Collider[] hits;
	private ArrayList idleSmoke = new ArrayList();
	private ArrayList idleDeathballs = new ArrayList();

	void Start() {
		// Each layer adds 2^index. Layers 0 and 9 would give 1 + 512 = 513.
		mask = mask.value + (int)(Mathf.Pow(2, LayerMask.NameToLayer("Default")) + Mathf.Pow(2, LayerMask.NameToLayer("Dodgeball")) + Mathf.Pow(2, LayerMask.NameToLayer("Team0")) + Mathf.Pow(2, LayerMask.NameToLayer("Team1"))
			+ Mathf.Pow(2, LayerMask.NameToLayer("LitDodgeball")) + Mathf.Pow(2, LayerMask.NameToLayer("Powerups")));

		spawnLocations = GameObject.Find("Initial Ball Spawn Locations");
		// instance is only set in Start, so callers before then don't see this spawner.
		instance = this;
	}

	//One ball at every spawn location: a Frostball one time in four, else a Dodgeball.
	public void SpawnInitialBalls() {
		foreach (Transform spawn in spawnLocations.transform) {
			GameObject spawnedBall;
			// The integer Range excludes 4, so this is one draw in four.
			if (Random.Range(0, 4) == 0) {
				spawnedBall = Instantiate(frostballPrefab) as GameObject;
				// The name is set explicitly: Instantiate appends "(Clone)", and Dodgeball tests
				// the name for "Frostball".
				spawnedBall.name = "Frostball";
			} else {
				spawnedBall = Instantiate(dodgeballPrefab) as GameObject;
				spawnedBall.name = "Dodgeball";
			}
			spawnedBall.transform.position = spawn.position;
		}
	}

	public GameObject GetDeathball() {
		GameObject deathball;
		if (idleDeathballs.Count > 0) {
			deathball = (GameObject)idleDeathballs[0];
			idleDeathballs.RemoveAt(0);
			deathball.SetActive(true);
		} else {
			deathball = Instantiate(deathballPrefab) as GameObject;
			deathball.name = "Deathball";
		}
		return deathball;
	}

	//The ball vanishes in smoke; a Deathball waits for the next Coup de Grace, any other ball comes back at an open spawn location.
	public void Despawn(Dodgeball ball) {
		// Smoke is placed before the ball is deactivated, at its last position.
		GetSmoke().Spawn(ball.transform.position);
		ball.gameObject.SetActive(false);
		if (ball.GetComponent<Deathball>()) {
			idleDeathballs.Add(ball.gameObject);
		} else {
			StartCoroutine(RespawnBall(ball.gameObject));
		}
	}

	IEnumerator RespawnBall(GameObject ball) {
		// Always waits at least RESPAWN_DELAY, then retries every RESPAWN_DELAY while no location
		// is free. The ball stays inactive meanwhile.
		do {
			yield return new WaitForSeconds(RESPAWN_DELAY);
			FindOpenSpawnLocations();
		} while (openSpawnLocations.Count == 0);

		ball.transform.position = (Vector3)openSpawnLocations[Random.Range(0, openSpawnLocations.Count)];
		ball.SetActive(true);
		GetSmoke().Spawn(ball.transform.position);
	}

	void FindOpenSpawnLocations() {
		openSpawnLocations.Clear();
		foreach (Transform spawn in spawnLocations.transform) {
			// Only Powerup, Dodgeball and Player tags block a spot. Other masked colliders, such
			// as the floor, don't.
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
	}

	/// <summary>
	/// Reuses smoke handed back through ReturnSmoke, else makes a new one.
	/// </summary>
	SpawnDodgeballSmoke GetSmoke() {
		GameObject smoke;
		if (idleSmoke.Count > 0) {
			smoke = (GameObject)idleSmoke[0];
			idleSmoke.RemoveAt(0);
		} else {
			smoke = Instantiate(smokePrefab) as GameObject;
		}
		return smoke.GetComponent<SpawnDodgeballSmoke>();
	}

	public void ReturnSmoke(GameObject smoke) {
		idleSmoke.Add(smoke);
	}
}
