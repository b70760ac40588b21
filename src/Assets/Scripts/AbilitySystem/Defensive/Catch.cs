/*
 * Implements a one-second catching window. A press credits the use, flags the player as catching
 * for ABILITY_DURATION and drains the bar, then switches to the normal cooldown. The AI calls it
 * for each incoming ball and also changes its movement based on what it is holding.
 */
using UnityEngine;
using System.Collections;

public class Catch : DefensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 5;
	public const float ABILITY_DURATION = 1.0f;
	#endregion

	protected override void Init() {
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0) yield break;
		if (timeDistance < ABILITY_DURATION) {
			ProcessButtonPress();
			// With no ball in hand, or a Deathball incoming while holding a different ball, the AI
			// still queues an AvoidBall move. Otherwise it drops its current move and picks a new
			// one.
			if (playerScript.heldBall == null || (playerScript.heldBall.name != "Deathball" && ball.name == "Deathball")) {
				ai.aiMove.InsertNewMoveNode(new AIMove.MoveNode(5, ball.gameObject, "AvoidBall", true, timeDistance, true), true);
			} else {
				ai.aiMove.PopCurrentMoveNode();
				ai.aiMove.AcquireNewMoveNode();
			}
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		playerScript.RegisterCatching(ABILITY_DURATION);
		yield return new WaitForSeconds(ABILITY_DURATION);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
