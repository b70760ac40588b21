//Relocate.cs: Instantly transports the player back to the starting area, prime to throw a ball at the opposition team.
using UnityEngine;
using System.Collections;

public class Relocate : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 30;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	
	private GameObject relocateParticlePrefab;
	
	private GameObject home;

	protected override void Init() {
		// Looks up the object named e.g. "Team0Home" for team 0.
		home = GameObject.Find("Team" + playerScript.team + "Home");
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
		relocateParticlePrefab = Resources.Load("Particle Effects/Refresh") as GameObject;
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}
	
	public override IEnumerator AIConsiderIncomingBall(AI ai, Dodgeball ball, float timeDistance) {
		if (silence > 0 || cooldown > 0) yield break;
		if (timeDistance < 0.25f && Random.value > 0.25f) {
			ProcessButtonPress();
		}
	}

	IEnumerator UseAbility() {
		//Reset cooldown and position player to a random spot on home court.
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		// The cooldown starts before the move; there is no active phase.
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
		// Kept so a particle can be placed at the departure point.
		Vector3 curPos = transform.position;
		// Random point within ±0.49 of the home object's scale on x and z, e.g. ±4.9 for a scale
		// of 10.
		Vector3 newPos = home.transform.position + new Vector3(home.transform.localScale.x * Random.Range(-0.49f, 0.49f), 0, home.transform.localScale.z * Random.Range(-0.49f, 0.49f));
		// Only x and z change; the player's height is kept.
		transform.position = new Vector3(newPos.x, transform.position.y, newPos.z);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.relocateClip, transform.position);
		// Both particles appear 0.5 s after the teleport.
		yield return new WaitForSeconds(0.5f);
		(Instantiate(relocateParticlePrefab) as GameObject).transform.position = curPos + Vector3.up * 2;
		(Instantiate(relocateParticlePrefab) as GameObject).transform.position = newPos + Vector3.up * 2;
	}
}
