//Immortal.cs: Player can't take damage for 4 seconds.
using UnityEngine;
using System.Collections;

public class Immortal : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 4;
	
	public const float ABILITY_DURATION = 4f;

	private GameObject immortalRingPrefab;

	protected override void Init() {
		immortalRingPrefab = Resources.Load("Player Effects/Immortal Ring") as GameObject;
		// Each upgrade level cuts 4 seconds off the 25 second base, so level 1 gives 21.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0) yield break;
		// The AI only spends the ability when the incoming ball's damage is at least its current
		// health, such as 2 health against a ball dealing 3.
		if (playerScript.health <= ball.GetDamage_Innocent()) {
			ProcessButtonPress();
		}
	}
	
	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// Immortality and the ring effect are both registered with ABILITY_DURATION.
		playerScript.RegisterImmortal(ABILITY_DURATION);
		GameObject immortalRing = Instantiate(immortalRingPrefab) as GameObject;
		SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.immortalClip, transform);
		playerScript.RegisterEffect(immortalRing, Vector3.zero, ABILITY_DURATION, true);
		immortalRing.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		// The cooldown starts at COOLDOWN_TIME + 4, so the ability stays blocked during the
		// effect. It is reset to COOLDOWN_TIME once the effect time has passed.
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		yield return new WaitForSeconds(ABILITY_DURATION);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
