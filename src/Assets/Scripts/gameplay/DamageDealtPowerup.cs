/*
 * Powerup that, once collected, gives the player a timed damage-dealt modifier, with its duration
 * and potency taken from GameStats.
 */
using UnityEngine;

public class DamageDealtPowerup : Powerup
{
	
	// Use this for initialization
	void Start ()
	{
		duration = Mathf.RoundToInt(GameStats.instance.damageDealtPowerupDuration);
		modifier = GameStats.instance.damageDealtPowerupPotency;
	}
	
	public override void Pickup (Player parentObject)
	{
		// The base call must come first because it sets parentPlayer, which the next two lines
		// use.
		base.Pickup (parentObject);
		
		parentPlayer.RegisterDamageDealtModifier (modifier, duration, false, gameObject, true);
		parentPlayer.RegisterEffect (gameObject, new Vector3(0.5f, 1, 0), duration, true);
		((Behaviour)transform.Find ("AnimationCenter/CenterLight").GetComponent ("Halo")).enabled = false;
		
	}
}
