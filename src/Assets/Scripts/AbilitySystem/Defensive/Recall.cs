//Recall.cs: Places a marker and allows the player to return back to that marker.
using UnityEngine;
using System.Collections;

public class Recall : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 30;
	public const int UPGRADE_COOLDOWN_REDUCTION = 7;
	
	/// <summary>
	/// The return beacon.
	/// </summary>
	private GameObject returnBeacon;

	/// <summary>
	/// True while a beacon is placed. While it is set, the next press teleports the player back
	/// instead of placing a new beacon.
	/// </summary>
	private bool abilityActive = false;

	protected override void Init() {
		// One beacon is created per player and hidden. It is reused by moving and toggling it
		// rather than spawning a new one each time.
		returnBeacon = Instantiate(Resources.Load("Return Beacon")) as GameObject;
		returnBeacon.SetActive(false);
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		if (abilityActive) {
			AbilityFinish();
		} else {
			UseAbility();
		}
	}

	/// <summary>
	/// When no beacon is placed, the AI drops one with a 5% chance per call.
	/// </summary>
	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0 || abilityActive) return;
		if (Random.value < 0.05f) {
			ProcessButtonPress();
		}
	}

	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0 || !abilityActive) yield break;
		// Once a beacon is down, a ball under 0.25 seconds away triggers the return with a 75%
		// chance.
		if (timeDistance < 0.25f && Random.value > 0.25f) {
			ProcessButtonPress();
		}
	}

	void UseAbility() {
		// Placing the beacon sets no cooldown; the cooldown only starts when the player returns.
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		abilityActive = true;
		returnBeacon.SetActive(true);
		returnBeacon.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.beaconPlaceClip, transform.position);
	}

	protected override void AliveState(bool alive) {
		// On death the beacon is removed, so the next press places a fresh one.
		if (!alive) {
			abilityActive = false;
			returnBeacon.SetActive(false);
		}
	}
	
	void AbilityFinish() {
		abilityActive = false;
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
		transform.position = new Vector3(returnBeacon.transform.position.x, transform.position.y, returnBeacon.transform.position.z);
		returnBeacon.SetActive(false);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.beaconBellClip, transform.position);
	}
}
