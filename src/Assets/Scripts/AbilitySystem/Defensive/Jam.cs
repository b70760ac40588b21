//Jam.cs: Players in the range of this ability's effect are put under jam status
using UnityEngine;
using System.Collections;

public class Jam : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 7;
	
	public const float ABILITY_DURATION = 10f;
	
	private GameObject jamObjectPrefab;

	protected override void Init() {
		jamObjectPrefab = Resources.Load("Jam") as GameObject;
		// Each upgrade level cuts 7 seconds: level 2 leaves 25 - 14 = 11.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}
	
	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		// Below 2 health the AI fires with a 10% chance, and if that roll fails the below-5 clause
		// adds another 1%. Between 2 and 5 health only the 1% roll applies.
		if ((playerScript.health < 2f && Random.value < 0.1f) || (playerScript.health < 5f && Random.value < 0.01f)) {
			ProcessButtonPress();
		}
	}
	
	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		playerScript.RegisterJam(ABILITY_DURATION);
		// RegisterEffect hands back the spawned jam object, and its position is used for the
		// sound.
		GameObject instance = playerScript.RegisterEffect(Instantiate(jamObjectPrefab) as GameObject, Vector3.zero, ABILITY_DURATION, true);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.jamClip, instance.transform.position);
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		yield return new WaitForSeconds(ABILITY_DURATION);
		// The jam lasts 10 seconds. The cooldown was set to COOLDOWN_TIME + 10, so the ability
		// stays blocked until this point.
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
		cooldown = COOLDOWN_TIME;
	}
}
