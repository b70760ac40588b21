//Shrink.cs: Reduce hitbox for 10 seconds
using UnityEngine;
using System.Collections;

public class Shrink : DefensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 35;
	public const int UPGRADE_COOLDOWN_REDUCTION = 7;
	public const float ABILITY_DURATION = 10f;
	#endregion
	
	protected override void Init() {
		// Each upgrade level cuts 7 seconds: level 1 gives 35 - 7 = 28.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		// Apart from incoming balls, the AI shrinks at random with a 1% chance per call.
		if (Random.value < 0.01f) {
			ProcessButtonPress();
		}
	}

	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0) yield break;
		// A ball at least 1 second away always triggers it, and one 0.5 to 1 second away does so
		// half the time. Closer balls never trigger it.
		if (timeDistance >= 1.0f) {
			ProcessButtonPress();
		} else if (timeDistance >= 0.5f && Random.value > 0.5f) {
			ProcessButtonPress();
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// Scales the player by 0.5 for the 10 second duration.
		playerScript.RegisterScaleSizeModifier(0.5f, ABILITY_DURATION);
		// The cooldown includes that window, so the ability can't be reused while the player is
		// shrunk.
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		yield return new WaitForSeconds(ABILITY_DURATION);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
