//Refresh.cs: Instantly recharges stamina fully and replenishes 2 health.
using UnityEngine;

public class Refresh : DefensiveAbility {

	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 35;
	public const int UPGRADE_COOLDOWN_REDUCTION = 6;

	private GameObject refreshParticlePrefab;

	protected override void Init() {
		refreshParticlePrefab = Resources.Load("Particle Effects/Refresh") as GameObject;
		// Each upgrade level cuts 6 seconds: level 2 gives 35 - 12 = 23.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		UseAbility();
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		// The AI only considers this when at least 1.5 health is missing. It then uses the same
		// health-based odds as Jam: 10% below 2 health and 1% below 5.
		if (playerScript.health + 1.5f <= playerScript.maxHealth) {
			if ((playerScript.health < 2f && Random.value < 0.1f) || (playerScript.health < 5f && Random.value < 0.01f)) {
				ProcessButtonPress();
			}
		}
	}

	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// There is no active duration, so the full cooldown starts at once. Stamina is refilled by
		// the full maxSprint and 2 health is added.
		cooldown = COOLDOWN_TIME;
		playerScript.RegenerateStamina(playerScript.maxSprint);
		playerScript.ModifyHealth(2f);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.refreshClip, transform.position);
		(Instantiate(refreshParticlePrefab) as GameObject).transform.position = transform.position + Vector3.up * 2;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
