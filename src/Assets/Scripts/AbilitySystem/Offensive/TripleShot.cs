//TripleShot.cs: Throws the ball you are holding together with two copies of it, fanned out to either side.
using UnityEngine;
using System.Collections;

public class TripleShot : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 6;
	public const float SPREAD_ANGLE = 15f;
	#endregion

	protected override void Init() {
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		// No use while this player's throws are blocked, such as after a Nova hit.
		if (playerScript.heldBall && playerScript.GetThrowBlock() <= 0) {
			UseAbility();
		}
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		if (playerScript.heldBall && targetObject != null && ai.aiLook.GetCurrentFacingTarget() == targetObject && ai.aiLook.IsFacingTarget() && !ai.aiLook.IsVisionObstructed(targetObject.transform.position) && Vector3.Distance(transform.position, targetObject.transform.position) < 15f) {
			ProcessButtonPress();
		}
	}

	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// Kept before ThrowBall so the copies can still be cloned from the thrown ball.
		Dodgeball ball = playerScript.heldBall;
		playerScript.ThrowBall();
		// side is -1 and then +1: one copy fanned 15 degrees to each side.
		for (int side = -1; side <= 1; side += 2) {
			Dodgeball extra = (Instantiate(ball.gameObject) as GameObject).GetComponent<Dodgeball>();
			// Drops the "(Clone)" suffix that Unity adds.
			extra.name = ball.name;
			extra.DisableEmitters();
			extra.Throw(playerScript);
			extra.ballVelocity = Quaternion.Euler(0, side * SPREAD_ANGLE, 0) * extra.ballVelocity;
			// Both the stored velocity and the rigidbody's get the turned direction.
			extra.rigidbody.velocity = extra.ballVelocity;
			StartCoroutine(RemoveExtraBall(extra));
		}
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
	}

	//A copy goes once it lies free on the floor: where it landed, or where the spawner brought it back after a hit.
	IEnumerator RemoveExtraBall(Dodgeball extra) {
		while (extra.moving || !extra.gameObject.activeSelf || extra.transform.parent != null) {
			yield return null;
		}
		extra.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f); //Bots told of the throw may still look at it.
		Destroy(extra.gameObject);
	}
}
