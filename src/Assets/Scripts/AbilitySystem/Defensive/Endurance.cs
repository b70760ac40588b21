//Endurance.cs: Reduce damage by 50% for 1.5 seconds.
using UnityEngine;
using System.Collections;

public class Endurance : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 4;
	
	public const float ABILITY_DURATION = 1.5f;

	protected override void Init() {
		// Each upgrade level cuts 4 seconds off the base: level 2 gives 25 - 4*2 = 17.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}
	
	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// Halves the damage taken for the 1.5 second duration.
		playerScript.RegisterDamageTakenModifier(0.5f, ABILITY_DURATION, false, null, true);
		// The cooldown also covers the active window, so the ability can't be re-triggered while
		// the effect runs. After the wait it is reset to the full COOLDOWN_TIME.
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		yield return new WaitForSeconds(ABILITY_DURATION);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
