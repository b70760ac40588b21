//PowerThrow.cs: Charges up the ball you are holding, then launches it at double speed for double damage.
using UnityEngine;
using System.Collections;

public class PowerThrow : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 20;
	public const int UPGRADE_COOLDOWN_REDUCTION = 6;
	public const float CHARGE_TIME = 1.0f;
	public const float SPEED_MULTIPLIER = 2.0f;
	public const float DAMAGE_MULTIPLIER = 2.0f;
	#endregion

	//Time left on the charge. It runs beside the throw block, so Purge and Retain change it the same way.
	private float charge;

	protected override void Init() {
		// Cooldown is 20 seconds minus 6 per upgrade value of slot 6. A value of 2 gives 8
		// seconds.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		// Without a held ball the press does nothing at all: no credit and no cooldown.
		if (playerScript.heldBall) {
			StartCoroutine(UseAbility());
		}
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		// The AI charges only with a ball, facing its chosen target with a clear view and within
		// 15 units.
		if (playerScript.heldBall && targetObject != null && ai.aiLook.GetCurrentFacingTarget() == targetObject && !ai.aiLook.IsVisionObstructed(targetObject.transform.position) && Vector3.Distance(transform.position, targetObject.transform.position) < 15f) {
			ProcessButtonPress();
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		charge = CHARGE_TIME;
		playerScript.RegisterThrowBlock(CHARGE_TIME);
		// Cooldown is set to cover the 1-second charge plus the full cooldown, so the base
		// Update's check blocks a second press while charging. It is reset to the plain cooldown
		// after the launch.
		cooldown = COOLDOWN_TIME + CHARGE_TIME;
		playerUI.DrainOffensiveBar(CHARGE_TIME);
		SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.powerThrowChargeClip, transform);
		// The charge ticks down once per frame. For example, RetainThrow(0.5) with 0.6 seconds
		// left leaves 0.3, and PurgeThrow makes the next check pass at once.
		while (charge > 0) {
			yield return null;
			charge -= Time.deltaTime;
		}
		// The ball may have been lost or the player killed during the charge. In that case nothing
		// is thrown, but the cooldown below still starts.
		if (playerScript.heldBall && playerScript.alive) {
			playerScript.heldBall.RegisterSpeedModifier(SPEED_MULTIPLIER, true);
			playerScript.heldBall.RegisterDamageModifier(DAMAGE_MULTIPLIER, true);
			playerScript.heldBall.Throw(playerScript);
			SoundSourcer.instance.PlaySound(SoundSourcer.instance.powerThrowLaunchClip, transform.position);
			// The reference is cleared because the ball has left the player's hands.
			playerScript.heldBall = null;
		}
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
	}

	void PurgeThrow() {
		charge = 0;
	}

	void RetainThrow(float multiplier) {
		charge *= multiplier;
	}
}
