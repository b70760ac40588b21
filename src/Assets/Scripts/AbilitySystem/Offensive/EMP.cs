using UnityEngine;
using System.Collections;

public class EMP : OffensiveAbility
{
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 6;
	
	private GameObject empObject;
	private GameObject lobIndicator;
	
	protected override void Init()
	{
		lobIndicator = transform.Find("Visuals/LobTargetDestination").gameObject;
		
		// One pulse per player, created once and reused: shown on use and hidden again afterwards.
		empObject = Instantiate(Resources.Load("EMP")) as GameObject;
		empObject.name = "EMP";
		empObject.SetActive(false);
		empObject.GetComponent<EMPAnimation>().Init(GetComponent<Player>().team);
		
		// Each level of upgrade 6 cuts 6 seconds: level 2 gives 25 − 12 = 13.
		COOLDOWN_TIME = BASE_COOLDOWN - (UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6));
	}
	
	public override void AIConsider(AI ai)
	{
		if (silence > 0 || cooldown > 0) {
			return;	//Can't start the ability if silenced or in cooldown.
		}
		
		/*
		Things that we required:
		-AI must have the ball.
		-The current move must be seeking targets.
		-AI is currently looking at the target.
		-AI is Locked On.
		-A-OK RELEASE!
		*/
		GameObject target = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		GameObject lookTarget = ai.aiLook.GetCurrentFacingTarget();
		
		if (playerScript.heldBall && target != null && lookTarget == target && ai.aiLook.IsLockedOn())
		{
			ProcessButtonPress();
		}
	}
	
	protected override void ProcessButtonPress()
	{
		StartCoroutine(UseAbility());
	}
	
	private IEnumerator UseAbility()
	{
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		
		empObject.SetActiveRecursively(true);
		// Placed at the lob target marker at a fixed height of 0.5.
		empObject.transform.position = new Vector3(lobIndicator.transform.position.x, 0.5f, lobIndicator.transform.position.z);
		
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.empClip, empObject.transform.position);
		
		StartCoroutine(empObject.GetComponent<EMPAnimation>().StartAnimation());
		
		cooldown = COOLDOWN_TIME;
		playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
		
		//Animation has to be about 0.5 sec long.
		yield return new WaitForSeconds(0.55f);
		// The 0.55 s wait outlasts the 0.5 s growth in EMPAnimation before the pulse is hidden.
		empObject.SetActive(false);
	}
}
