/*
 * Powerup that, once collected, gives the player a timed move-speed modifier, with its duration
 * and potency taken from GameStats.
 */
using UnityEngine;

public class MoveSpeedPowerup : Powerup
{
	
	// Use this for initialization
	void Start ()
	{
		duration = Mathf.RoundToInt(GameStats.instance.moveSpeedPowerupDuration);
		modifier = GameStats.instance.moveSpeedPowerupPotency;
	}
	
	public override void Pickup (Player parentObject)
	{
		// The base call must come first because it sets parentPlayer, which the next two lines
		// use.
		base.Pickup (parentObject);
		
		parentPlayer.RegisterMoveSpeedModifier (modifier, duration, gameObject, false);
		parentPlayer.RegisterEffect (gameObject, new Vector3(-0.5f, 1, 0), duration, true);
		((Behaviour)transform.Find ("AnimationCenter/CenterHalo").GetComponent ("Halo")).enabled = false;
		
	}
}
