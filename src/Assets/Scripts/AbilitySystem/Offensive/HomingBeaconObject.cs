//HomingBeaconObject.cs: The beacon sent by the Homing Beacon ability. It flies ahead and latches onto the first enemy it reaches;
//once signalled it pulls its team's thrown balls toward itself (HomingPulse) for a few seconds, then breaks.
using UnityEngine;

public class HomingBeaconObject : MonoBehaviour
{
	public const float SPEED = 15f;
	public const float RANGE = 15f;
	public const float LIFETIME = 10f;
	public const float PULSE_DURATION = 4f;
	
	private Player owner;
	private Player attachedPlayer;
	private LayerMask enemyLayer;
	private float distanceTraveled;
	private float lifetime;
	private bool signalled;
	
	public void InitHomingBeaconObject(Player player)
	{
		owner = player;
		// Mask bit of the other team's layer; owner.team must be 0 or 1.
		enemyLayer.value = (int)Mathf.Pow(2, LayerMask.NameToLayer("Team" + (1 - owner.team)));
		lifetime = LIFETIME;
	}
	
	void Update()
	{
		if (Time.timeScale == 0) return;
		
		// The countdown runs before latching too, and Signal resets it to PULSE_DURATION, so the
		// pulse always gets its full 4 seconds.
		if ((lifetime -= Time.deltaTime) <= 0)
		{
			DestroyBeacon();
			return;
		}
		
		// After 15 units without a hit the beacon stops and waits in place until its lifetime
		// ends.
		if (attachedPlayer == null && distanceTraveled < RANGE)
		{
			transform.position += transform.forward * SPEED * Time.deltaTime;
			distanceTraveled += SPEED * Time.deltaTime;
			
			Collider[] hit = Physics.OverlapSphere(transform.position, 1f, enemyLayer);
			for (int i = 0; i < hit.Length; i++)
			{
				Player enemy = hit[i].GetComponent<Player>();
				if (enemy.alive)
				{
					attachedPlayer = enemy;
					// Parenting makes the beacon follow the latched enemy.
					transform.parent = enemy.transform;
					enemy.GetComponent<PlayerUI>().SetStatus_Homing(true);
					
					//Bots can't pull the trigger: their beacon signals as soon as it latches on.
					if (owner.isAI) Signal();
					break;
				}
			}
		}
	}
	
	public void Signal()
	{
		// Prevents a second HomingPulse and a second lifetime reset.
		if (signalled) return;
		
		signalled = true;
		lifetime = PULSE_DURATION;
		gameObject.AddComponent<HomingPulse>().Init(owner.team);
		SoundSourcer.instance.PlaySmartSound(SoundSourcer.instance.homingBeaconPowerOnClip, transform);
	}
	
	//Broadcast by the player the beacon has latched onto.
	void AliveState(bool alive)
	{
		if (!alive) DestroyBeacon();
	}
	
	void DestroyBeacon()
	{
		if (attachedPlayer) attachedPlayer.GetComponent<PlayerUI>().SetStatus_Homing(false);
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.homingBeaconDestroyClip, transform.position);
		Destroy(gameObject);
	}
}
