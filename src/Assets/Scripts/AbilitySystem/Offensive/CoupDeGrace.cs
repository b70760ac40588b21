/*
 * Swaps the held ordinary ball for a Deathball from the spawner and throws it at once. A press
 * only works while holding a ball without a Deathball component. The AI also requires the ball to
 * be named "Dodgeball" and must face its enemy target with clear sight within 7 units.
 */
using UnityEngine;

public class CoupDeGrace : OffensiveAbility {
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	
	protected override void Init() {
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}
	
	protected override void ProcessButtonPress() {
		if (playerScript.heldBall && !playerScript.heldBall.GetComponent<Deathball>()) {
			UseAbility();
		}
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		GameObject facingObject = ai.aiLook.GetCurrentFacingTarget();
		if (playerScript.heldBall && playerScript.heldBall.name == "Dodgeball" && targetObject != null && facingObject == targetObject && ai.aiLook.IsFacingTarget() && !ai.aiLook.IsVisionObstructed(targetObject.transform.position) && Vector3.Distance(transform.position, targetObject.transform.position) < 7f) {
			ProcessButtonPress();
		}
	}
	
	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// The held ball is dropped and despawned before the Deathball takes its place in heldBall.
		playerScript.heldBall.Drop();
		playerScript.heldBall.Despawn();
		playerScript.heldBall = DodgeballSpawner.instance.GetDeathball().GetComponent<Dodgeball>();
		playerScript.heldBall.DisableEmitters();
		playerScript.heldBall.Throw(playerScript);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.throwClip, transform.position);
		// Cleared after the throw so the player holds nothing afterwards.
		playerScript.heldBall = null;
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
	}
}
