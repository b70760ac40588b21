//StunMissle.cs: Fires a missile at your target indicator. Its shock wave stuns every enemy around it.
using UnityEngine;
using System.Collections;

public class StunMissle : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	public const float MISSILE_SPEED = 20f;
	public const float WAVE_RADIUS = 3f;
	public const float STUN_DURATION = 1.5f;
	#endregion

	/// <summary>
	/// The aim point; only its x and z are read at launch.
	/// </summary>
	private Transform lobIndicator;
	private LayerMask enemyLayer;

	protected override void Init() {
		lobIndicator = transform.Find("Visuals/LobTargetDestination");
		// One-bit mask of the other team's layer, so overlap tests see only enemies: team 0 gets 2
		// to the power of the Team1 layer.
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - playerScript.team)));
		// Each upgrade step cuts 8 seconds: value 1 gives 25 - 8 = 17, value 2 gives 9.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		// A coroutine, since the flight spans many frames; no held-ball check is made here, only
		// AIConsider asks for one.
		StartCoroutine(UseAbility());
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		if (playerScript.heldBall && targetObject != null && ai.aiLook.GetCurrentFacingTarget() == targetObject && ai.aiLook.IsLockedOn() && !ai.aiLook.IsVisionObstructed(targetObject.transform.position)) {
			ProcessButtonPress();
		}
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		// Start and target share height 0.5, so the flight stays level and MoveTowards can reach
		// the target exactly, which ends the loop.
		Vector3 target = new Vector3(lobIndicator.position.x, 0.5f, lobIndicator.position.z);
		GameObject missile = new GameObject("Stun Missile");
		missile.transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.throwClip, transform.position);
		//The missile flies until it reaches the indicator or meets an enemy on the way.
		while (missile.transform.position != target && Physics.OverlapSphere(missile.transform.position, 1f, enemyLayer).Length == 0) {
			// The loop test runs before the first move, so an enemy within 1 unit of the thrower
			// sets the wave off at once.
			yield return null;
			// MoveTowards never overshoots; at 0.02 s a frame the missile covers 0.4 units.
			missile.transform.position = Vector3.MoveTowards(missile.transform.position, target, MISSILE_SPEED * Time.deltaTime);
		}
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.stunMissileWaveClip, missile.transform.position);
		Collider[] hit = Physics.OverlapSphere(missile.transform.position, WAVE_RADIUS, enemyLayer);
		for (int i = 0; i < hit.Length; i++) {
			Player enemy = hit[i].GetComponent<Player>();
			if (enemy.alive) enemy.RegisterStun(STUN_DURATION);
		}
		// The missile has no components, only a position, so nothing else needs cleaning up.
		Destroy(missile);
	}
}
