//Reflect.cs: Reflect enemy balls. Can be blocked, but most of the time it reflects balls right back at your opponents.
using UnityEngine;
using System.Collections;

public class Reflect : DefensiveAbility {
	/// <summary>
	/// Base cooldown in seconds.
	/// </summary>
	public const int BASE_COOLDOWN = 30;
	public const int UPGRADE_COOLDOWN_REDUCTION = 5;
	
	public const float ABILITY_DURATION = 7f;
	
	/// <summary>
	/// The reflect wall.
	/// </summary>
	private GameObject reflectWall;

	protected override void Init() {
		// A single wall is created per player and moved and reactivated on each use.
		reflectWall = Instantiate(Resources.Load("Reflect")) as GameObject;
		reflectWall.SetActive(false);
		// The wall needs its owner so GetPlayerAndTriggerHit can report it.
		reflectWall.GetComponent<ReflectEffect>().playerScript = playerScript;
		COOLDOWN_TIME = BASE_COOLDOWN - UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 5);
	}

	protected override void ProcessButtonPress() {
		StartCoroutine(UseAbility());
	}

	IEnumerator UseAbility() {
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		playerUI.DrainDefensiveBar(ABILITY_DURATION);
		cooldown = COOLDOWN_TIME + ABILITY_DURATION;

		reflectWall.transform.position = transform.position + transform.forward * 2;
		// Placed 2 units ahead of the player, then fixed at height 1 whatever the player's height.
		reflectWall.transform.position = new Vector3(reflectWall.transform.position.x, 1, reflectWall.transform.position.z);
		reflectWall.transform.eulerAngles = transform.eulerAngles;
		reflectWall.SetActive(true);
		reflectWall.animation.Play("Reflect Surface");

		// The leave animation starts 0.5 s early, so the wall is up for 6.5 + 0.5 = 7 s in total.
		yield return new WaitForSeconds(ABILITY_DURATION - 0.5f);
		reflectWall.animation.Play("Reflect Leave");
		yield return new WaitForSeconds(0.5f);
		reflectWall.SetActive(false);
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateDefensiveCooldown(COOLDOWN_TIME);
	}
}
