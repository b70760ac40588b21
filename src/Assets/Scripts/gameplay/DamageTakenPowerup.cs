/*
 * Powerup that, once collected, gives the player a timed damage-taken modifier, with its duration
 * and potency taken from GameStats.
 */
using UnityEngine;

public class DamageTakenPowerup : Powerup
{
	
	// Use this for initialization
	void Start ()
	{
		duration = Mathf.RoundToInt(GameStats.instance.damageTakenPowerupDuration);
		modifier = GameStats.instance.damageTakenPowerupPotency;
	}
	
	public override void Pickup (Player parentObject)
	{
		// The base call must come first because it sets parentPlayer, which the next two lines
		// use.
		base.Pickup (parentObject);
		
		parentPlayer.RegisterDamageTakenModifier (modifier, duration, false, gameObject, true);
		parentPlayer.RegisterEffect (gameObject, new Vector3(0, 1, -0.5f), duration, true);
		((Behaviour)transform.Find ("AnimationCenter/CenterHalo").GetComponent ("Halo")).enabled = false;
		
	}
}
