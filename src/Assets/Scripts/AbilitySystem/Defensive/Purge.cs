//Purge.cs: Removes all negative status effects from your player.

using UnityEngine;

public class Purge : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 20;
	public const int UPGRADE_COOLDOWN_REDUCTION = 6;
	
	private GameObject purgeParticlePrefab;

	protected override void Init() {
		purgeParticlePrefab = Resources.Load("Particle Effects/Purge") as GameObject;
		// Each upgrade level cuts 6 seconds: level 1 gives 20 - 6 = 14.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		UseAbility();
	}

	/// <summary>
	/// Purge has no active duration. The full cooldown and its UI start right away, and the purge,
	/// sound and particle all happen in the same frame.
	/// </summary>
	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME;
		playerScript.Purge();
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.purgeClip, transform.position);
		(Instantiate(purgeParticlePrefab) as GameObject).transform.position = transform.position + Vector3.up * 2;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
