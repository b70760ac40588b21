/*
 * Implements a short forward dash. A press sets the dash state and cooldown, and the overridden
 * Update moves the rigidbody along a sine curve each frame for 0.2 seconds. The AI version turns
 * toward its current move target first.
 */
using UnityEngine;
using System.Collections;

public class Sidestep : DefensiveAbility {

	#region Constant readonly vars
	public const int BASE_COOLDOWN = 20;
	public const int UPGRADE_COOLDOWN_REDUCTION = 5;

	public const float ABILITY_DURATION = 0.2f;
	#endregion

	protected override void Init() {
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	protected override void Update() {
		base.Update();
		if (Time.timeScale == 0) return;
		if (abilityActive) {
			UpdateAbility();
		}
	}

	bool abilityActive = false;
	float abilityTimer = 0;
	float targetDistance;
	float distanceTraveled;
	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0) yield break;
		if (timeDistance >= 0.5f) {
			ai.aiLook.SetLookDirection(ai.aiMove.curMoveNode.MOVE_vector3);
			yield return new WaitForSeconds(0.25f);
			// The wait gives the turn time to happen, because the dash always goes along
			// transform.forward.
			if (cooldown == 0) {
				ProcessButtonPress();
			}
		} else if (timeDistance >= 0.25f) {
			ai.aiLook.SetLookDirection(ai.aiMove.curMoveNode.MOVE_vector3);
			yield return new WaitForSeconds(0.1f);
			if (cooldown == 0 && Random.value > 0.5f) {
				ProcessButtonPress();
			}
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// Unlike the timed abilities, the cooldown starts at the press; only the UI cooldown waits
		// for the dash to end.
		cooldown = COOLDOWN_TIME;
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		abilityActive = true;
		abilityTimer = 0f;
		distanceTraveled = 0f;
		targetDistance = 5f;
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.dashClip, transform.position);
		yield return new WaitForSeconds(ABILITY_DURATION);
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}

	void UpdateAbility() {
		if ((abilityTimer += Time.deltaTime) > ABILITY_DURATION) {
			abilityTimer = ABILITY_DURATION;
		}
		// The distance follows sin(t * 2.5π) * 5. At t = 0.1 that is about 3.54, and at t = 0.2
		// the argument is π/2, which gives the full 5 units. Each frame moves only the change
		// since the previous frame.
		float newDistance = Mathf.Sin(abilityTimer * Mathf.PI * 2.5f) * targetDistance;
		rigidbody.MovePosition(transform.position + transform.forward * (newDistance - distanceTraveled));
		distanceTraveled = newDistance;
		if (abilityTimer >= ABILITY_DURATION) {
			abilityActive = false;
		}
	}
}
