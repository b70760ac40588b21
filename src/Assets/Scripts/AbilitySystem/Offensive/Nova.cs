//Nova.cs: A burst of light around you knocks nearby enemies back and leaves them unable to throw for 2 seconds.
using UnityEngine;

public class Nova : OffensiveAbility {
	#region Constants and readonly vars
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	public const float RADIUS = 6f;
	public const float THROW_BLOCK_DURATION = 2f;
	#endregion

	private LayerMask enemyLayer;

	protected override void Init() {
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - playerScript.team)));
		// Cooldown is 25 seconds minus 8 per upgrade value of slot 6. A value of 1 gives 17
		// seconds.
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6);
	}

	protected override void ProcessButtonPress() {
		UseAbility();
	}

	public override void AIConsider(AI ai) {
		if (silence > 0 || cooldown > 0) return;
		// The AI uses Nova only when an enemy is within 4.5 units (three quarters of the radius),
		// and then with a 50% chance on each call.
		if (Physics.OverlapSphere(transform.position, RADIUS * 0.75f, enemyLayer).Length > 0 && Random.value < 0.5f) {
			ProcessButtonPress();
		}
	}

	void UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.NovaClip, transform.position);
		Collider[] hit = Physics.OverlapSphere(transform.position, RADIUS, enemyLayer);
		for (int i = 0; i < hit.Length; i++) {
			Player enemy = hit[i].GetComponent<Player>();
			if (enemy.alive && enemy.GetInvulnerable() <= 0) {
				Vector3 direction = enemy.transform.position - transform.position;
				// The vertical part is removed so the push is horizontal. An enemy standing
				// exactly on the caster gets a zero direction and no push.
				direction.y = 0;
				// Push strength equals the caster's current throw speed, so anything that raises
				// throw speed also pushes harder.
				enemy.GetComponent<CharacterControllerPhysics>().AddForce(direction.normalized * playerScript.GetThrowSpeed());
				enemy.RegisterThrowBlock(THROW_BLOCK_DURATION);
			}
		}
	}
}
