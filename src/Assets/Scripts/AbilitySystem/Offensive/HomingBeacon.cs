using UnityEngine;

public class HomingBeacon : OffensiveAbility
{
	public const int BASE_COOLDOWN = 25;
	public const int UPGRADE_COOLDOWN_REDUCTION = 8;
	
	private GameObject homingBeaconPrefab;
	private HomingBeaconObject sentBeacon;
	private bool launched; //Players can only have one beacon out at a time.
	private bool retrigger = true;	//While OuyaSDK axis being pressed and we're allowed to retrigger beacon.
	
	protected override void Init()
	{
		homingBeaconPrefab = Resources.Load("Homing Beacon") as GameObject;
		
		// Upgrade level lowers the cooldown by 8 per level, so level 0 gives 25, level 1 gives 17,
		// and level 2 gives 9.
		COOLDOWN_TIME = BASE_COOLDOWN - (UPGRADE_COOLDOWN_REDUCTION * GameStats.instance.GetUpgradeValue(playerScript.playerID, 6));
	}
	
	protected override void Update()
	{
		base.Update();
		
		//If beacon is dead, check if was launched, set cooldown accordingly.
		if (sentBeacon == null) {
			if (launched) {
				launched = false;
				
				// The cooldown starts only once the launched beacon has been destroyed, not at
				// launch.
				cooldown = COOLDOWN_TIME;
				playerUI.ActivateOffensiveCooldown(COOLDOWN_TIME);
			}
		}
		else if (launched && OuyaExampleCommon.GetAxis( OuyaSDK.KeyEnum.BUTTON_LT, playerScript.ouyaPlayer) > 0.5f) {
			if (retrigger) {
				//Signal to beacon!
				sentBeacon.Signal();
				// Signal is sent once per trigger pull; holding the trigger past 0.5 sends nothing
				// more until it is released.
				retrigger = false;
			}
		} else {
			// Re-arm the signal once the trigger is released.
			retrigger = true;
		}
	}
	
	protected override void ProcessButtonPress()
	{
		if (!launched) {
			UseAbility();
		}
	}
	
	public override void AIConsider(AI ai)
	{
		/*
		Things that we required:
		-The current move must be seeking targets.
		-AI is currently looking at the target.
		-AI is Locked On.
		-Target is close "enough"
		-A-OK RELEASE!
		*/
		if (silence > 0 || cooldown > 0) {
			return;	//Can't start the ability if silenced or in cooldown.
		}
		
		GameObject target = ai.aiMove.GetObjectOfMoveNodeWithTag("EnemyTarget");
		GameObject lookTarget = ai.aiLook.GetCurrentFacingTarget();
		
		if (target != null && lookTarget == target && ai.aiLook.IsLockedOn() && !ai.aiLook.IsVisionObstructed(target.transform.position) && Vector3.Distance(transform.position, target.transform.position) < 12.0f)
		{
			ProcessButtonPress();
		}
	}
	
	private void UseAbility()
	{
		launched = true;
		retrigger = false;	//If important - the button must be released before it can be retriggered.
		
		GameStats.instance.CreditAbilityUsed(playerScript.playerID);
		
		sentBeacon = (Instantiate(homingBeaconPrefab) as GameObject).GetComponent<HomingBeaconObject>();
		// Spawn one unit in front of the player at a fixed height of 0.5.
		sentBeacon.transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z) + transform.forward;
		sentBeacon.transform.LookAt(sentBeacon.transform.position + transform.forward);
		
		sentBeacon.InitHomingBeaconObject(playerScript);
		
		//Homing beacon start sound.
		SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.homingBeaconLaunchClip, sentBeacon.transform);
	}
}
