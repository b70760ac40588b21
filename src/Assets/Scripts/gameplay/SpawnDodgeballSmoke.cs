/*
 * Spawn moves this smoke to a point and starts emitting; two seconds later Update stops emission
 * and hands the object back through ReturnSmoke to the spawner found in Start.
 */
using UnityEngine;

public class SpawnDodgeballSmoke : MonoBehaviour {

	private bool displaying;
	private float timePassed;

	private DodgeballSpawner spawner;

	void Start() {
		spawner = GameObject.Find("DodgeballSpawner").GetComponent<DodgeballSpawner>();
	}

	void Update() {
		if (displaying) {
			timePassed += Time.deltaTime;
			if (timePassed > 2f) {
				particleEmitter.emit = false;
				displaying = false;
				spawner.ReturnSmoke(gameObject);
			}
		}
	}

	public void Spawn(Vector3 point) {
		transform.position = point;
		particleEmitter.emit = true;
		timePassed = 0;
		displaying = true;
	}
}
