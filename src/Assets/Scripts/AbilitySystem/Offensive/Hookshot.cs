//Hookshot.cs: Fires a hook straight ahead. The first enemy it catches is reeled in to stand right in front of you.
using UnityEngine;
using System.Collections;

public class Hookshot : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 20;
	public const int UPGRADE_COOLDOWN_REDUCTION = 7;
	public const float HOOK_SPEED = 30f;
	public const float HOOK_RANGE = 15f;
	#endregion

	private LayerMask enemyLayer;

	protected override void Init() {
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - playerScript.team)));
		// Cooldown in seconds drops by 7 per level of upgrade slot 6. A value of 1 gives 13
		// seconds and 2 gives 6.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		// The AI fires only while holding a ball, turned toward and facing its chosen enemy
		// target, with nothing blocking the view.
		if (playerScript.heldBall && targetObject != null && ai.aiLook.GetCurrentFacingTarget() == targetObject && ai.aiLook.IsFacingTarget() && !ai.aiLook.IsVisionObstructed(targetObject.transform.position)) {
			float distance = Vector3.Distance(transform.position, targetObject.transform.position);
			// Distance must be over 7 units and under the 15-unit hook range.
			if (distance > 7f && distance < HOOK_RANGE) {
				ProcessButtonPress();
			}
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.hookshotFireClip, transform.position);
		GameObject hook = new GameObject("Hookshot");
		// The hook starts at the player's x and z at height 0.5. Its direction is captured once,
		// so turning afterwards does not steer the outbound hook.
		hook.transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
		Vector3 direction = transform.forward;
		Player caught = null;
		//Out: the hook flies straight ahead until it catches an enemy or reaches its range.
		for (float distance = 0; distance < HOOK_RANGE && caught == null; distance += HOOK_SPEED * Time.deltaTime) {
			yield return null;
			hook.transform.position += direction * HOOK_SPEED * Time.deltaTime;
			Collider[] hit = Physics.OverlapSphere(hook.transform.position, 1f, enemyLayer);
			for (int i = 0; i < hit.Length; i++) {
				Player enemy = hit[i].GetComponent<Player>();
				// Dead and invulnerable enemies are skipped, and a catch ends the outbound loop at
				// its next check.
				if (enemy.alive && enemy.GetInvulnerable() <= 0) caught = enemy;
			}
		}
		SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.hookshotRetractClip, transform);
		//Back: the hook returns to a spot in front of you, reeling in whoever it caught.
		Vector3 holdPoint;
		do {
			yield return null;
			// The hold point is recomputed every frame, 1.5 units ahead of the player, so the
			// return follows the player's movement and turning.
			holdPoint = new Vector3(transform.position.x, 0.5f, transform.position.z) + transform.forward * 1.5f;
			hook.transform.position = Vector3.MoveTowards(hook.transform.position, holdPoint, HOOK_SPEED * Time.deltaTime);
			if (caught && caught.alive) {
				// The caught enemy keeps its own height and is dragged along the hook's x and z.
				// The Unity boolean check also stops this if the enemy object is gone.
				caught.transform.position = new Vector3(hook.transform.position.x, caught.transform.position.y, hook.transform.position.z);
			}
		} while (hook.transform.position != holdPoint);
		Destroy(hook);
	}
}
