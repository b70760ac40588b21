/*
 * Base behaviour for collectible powerups. The first collision with a Player-tagged object calls
 * Pickup, which credits that player, stops and freezes the object, and halves its size. Subclasses
 * extend Pickup to apply their effect.
 */
using UnityEngine;

public class Powerup : MonoBehaviour
{
	protected Player parentPlayer;
	public bool collected;
	protected int duration;
	protected float modifier;
	
	public virtual void Pickup (Player parentObject)
	{
		GameStats.instance.CreditPowerupTaken (parentObject.playerID);
		parentPlayer = parentObject;
		collected = true;
		collider.enabled = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
		SoundSourcer.instance.PlaySound (SoundSourcer.instance.powerupGrabClip, transform.position);
		transform.localScale *= 0.5f;
	}
	
	public void PlayerDied ()
	{
		Destroy (gameObject);
	}
	
	void OnCollisionEnter (Collision other)
	{
		// Once collected is set, later contacts from other players are ignored.
		if (!collected && other.gameObject.tag == "Player") {
			Pickup (other.gameObject.GetComponent<Player> ());
		}
	}
}
