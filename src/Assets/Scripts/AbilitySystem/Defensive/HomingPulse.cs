/*
 * Each unpaused frame, bends every moving dodgeball thrown by the team given to Init toward this
 * object once the ball is within 5 units. It does this both by rotating the ball's stored velocity
 * and by pushing its rigidbody.
 */
using UnityEngine;

public class HomingPulse : MonoBehaviour {
	GameObject[] balls;
	Dodgeball dodgeball;

	float dist;
	Vector3 newPos;

	int homingTeam;

	public void Init(int homingForTeam) {
		homingTeam = homingForTeam;
	}

	void Update() {
		if (Time.timeScale == 0) return;
		balls = GameObject.FindGameObjectsWithTag("Dodgeball");
		for (int a = 0; a < balls.Length; a++) {
			dodgeball = balls[a].GetComponent<Dodgeball>();
			if (dodgeball.moving && dodgeball.player.team == homingTeam) {
				dist = Vector3.Distance(balls[a].transform.position, transform.position);
				if (dist <= 5) {
					// The pull grows as the ball gets closer. At 3 units the ball turns up to 360
					// degrees per second and gets a force of (5-3)^2*30 = 120.
					float deflectionAmount = 180f * (5 - dist);
					Vector3 targetDirection = transform.position - dodgeball.transform.position;
					targetDirection.y = dodgeball.ballVelocity.y;
					dodgeball.ballVelocity = Vector3.RotateTowards(dodgeball.ballVelocity, targetDirection, deflectionAmount * Mathf.Deg2Rad * Time.deltaTime, 0f);
					balls[a].rigidbody.AddForce((transform.position - balls[a].transform.position).normalized * Mathf.Pow(5 - dist, 2f) * 30f);
				}
			}
		}
	}
}
