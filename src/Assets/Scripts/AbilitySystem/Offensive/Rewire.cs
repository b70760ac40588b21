//Rewire.cs: Rewires the enemies around your target indicator: their movement controls are reversed for 5 seconds.
using UnityEngine;

public class Rewire : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 7;
	public const float RADIUS = 4f;
	public const float ABILITY_DURATION = 5f;
	#endregion

	private Transform lobIndicator;
	private LayerMask enemyLayer;

	protected override void Init() {
		// The area is centred on the LobTargetDestination child under "Visuals", not on the
		// player.
		lobIndicator = transform.Find("Visuals/LobTargetDestination");
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - playerScript.team)));
		// Cooldown is 25 seconds minus 7 per upgrade value of slot 6. A value of 1 gives 18
		// seconds.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		UseAbility();
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		GameObject targetObject = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		// The AI fires only when locked onto its facing target and that target is within 4 units
		// of the indicator.
		if (targetObject != null && ai.aiLook.GetCurrentFacingTarget() == targetObject && ai.aiLook.IsLockedOn() && Vector3.Distance(lobIndicator.position, targetObject.transform.position) < RADIUS) {
			ProcessButtonPress();
		}
	}

	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		Collider[] hit = Physics.OverlapSphere(lobIndicator.position, RADIUS, enemyLayer);
		for (int i = 0; i < hit.Length; i++) {
			Player enemy = hit[i].GetComponent<Player>();
			// Enemies that already carry a RewireObject are skipped, so a second Rewire neither
			// stacks nor restarts the 5 seconds. Dead and invulnerable enemies are skipped too.
			if (enemy.alive && enemy.GetInvulnerable() <= 0 && !enemy.GetComponent<RewireObject>()) {
				enemy.gameObject.AddComponent<RewireObject>().Init(ABILITY_DURATION);
			}
		}
	}
}
