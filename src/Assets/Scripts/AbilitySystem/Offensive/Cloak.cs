//Cloak.cs: Makes your current ball you are holding invisible by fading it out.
using UnityEngine;

public class Cloak : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	#endregion
	
	protected override void Init() {
		// Offensive abilities read upgrade value 6; an upgrade value of 2 gives 25 - 8 * 2 = 9
		// seconds.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		//When using ability, ball can't teleport to the player if it's already been thrown and the player still has it.
		//These are the only parameters under which the ball can be cloaked.
		if (playerScript.heldBall && playerScript.heldBall.renderer.enabled) { //Hide the ball
			UseAbility();
		} //Un-hiding the ball should never be an option.
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		// The AI cloaks only when a target is over 10 units away, with a 10% chance per call.
		if (playerScript.heldBall && playerScript.heldBall.renderer.enabled && Random.value < 0.1f && targetObject != null && Vector3.Distance(transform.position, targetObject.transform.position) > 10f) {
			ProcessButtonPress();
		}
	}

	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		playerScript.heldBall.Cloak();
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		// Played after Cloak at the held ball's position, so heldBall must still be set here.
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.cloakClip, playerScript.heldBall.transform.position);
	}
}
