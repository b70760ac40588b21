/*
 * On Start, takes its duration, rounded to a whole number, and its potency from GameStats; on
 * pickup, registers a throw-speed modifier and an effect on the player and disables its halo.
 */
using UnityEngine;

public class ThrowSpeedPowerup : Powerup
{
	
	// Use this for initialization
	void Start ()
	{
		duration = Mathf.RoundToInt(GameStats.instance.throwSpeedPowerupDuration);
		modifier = GameStats.instance.throwSpeedPowerupPotency;
	}
	
	public override void Pickup (Player parentObject)
	{
		base.Pickup (parentObject);
		
		parentPlayer.RegisterThrowSpeedModifier (modifier, duration, false, gameObject, false);
		parentPlayer.RegisterEffect (gameObject, new Vector3(0, 1, 0.5f), duration, true);
		((Behaviour)transform.Find ("AnimationCenter/CenterHalo").GetComponent ("Halo")).enabled = false;
		
	}
}
