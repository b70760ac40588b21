//Dodgeball.cs: The ball. It lies lit on the floor until a player picks it up, flies in a lob onto the thrower's target indicator, hits the first enemy it meets and then goes back to the spawner.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dodgeball : MonoBehaviour {

	public Player player;
	public bool moving;
	public Vector3 ballVelocity;
	/// <summary>
	/// Square of the throw speed from the last Throw.
	/// </summary>
	public float expectedVelocitySquared;
	public GameObject childObject;

	private float damage;
	/// <summary>
	/// Multipliers and additives gathered for the next throw only; Throw applies and then resets
	/// them.
	/// </summary>
	private float damageMultiplier = 1;
	private float damageAdditive;
	private float speedMultiplier = 1;
	private float speedAdditive;
	/// <summary>
	/// Static, so shared by all balls: counts the Frostball slows still running on each victim.
	/// </summary>
	private static Dictionary<PlayerUI, int> frosts = new Dictionary<PlayerUI, int>(); //Frostball slows still running, per victim

	/// <summary>
	/// A ball the spawner reactivates comes back at rest and lit.
	/// </summary>
	void OnEnable() {
		Rest();
	}

	void FixedUpdate() {
		if (moving) {
			Bounds body = childObject.collider.bounds;
			// Lands only while falling and once the collider's bottom is within 0.01 of height 0.
			if (ballVelocity.y < 0 && body.center.y - body.size.y * 0.5f < 0.01f) {
				SoundSourcer.instance.PlaySound(SoundSourcer.instance.dodgeballKnockClip, transform.position);
				Rest();
				return;
			}
			// Gravity is added by hand, since useGravity is off in flight; setting the velocity
			// each step keeps the planned lob.
			ballVelocity += Physics.gravity * Time.fixedDeltaTime;
			rigidbody.velocity = ballVelocity;
		}
	}

	void OnCollisionEnter(Collision other) {
		if (!moving) {
			return;
		}
		Player victim = other.gameObject.GetComponent<Player>();
		// Hit decides the outcome; if the victim then holds this ball, it was caught, so its
		// flight stops and it shows again.
		if (victim && victim.Hit(this) && victim.heldBall == this) { //Caught
			moving = false;
			renderer.enabled = true;
		}
	}

	void OnTriggerEnter(Collider other) {
		ReflectEffect wall = other.GetComponent<ReflectEffect>();
		// Only a wall of a team other than the current owner's reflects; the owner passes to the
		// wall's player, and the whole velocity, vertical part included, reverses.
		if (moving && wall && wall.playerScript.team != player.team) {
			player = wall.GetPlayerAndTriggerHit();
			ballVelocity = -ballVelocity;
			rigidbody.velocity = ballVelocity;
			AIDirector.instance.DisseminateThrownBall(this);
		}
	}

	public void Throw(Player thrower) {
		// A ball not in the thrower's hand starts 1 unit above him.
		if (transform.parent != thrower.transform) { //Not in his hand (Coup de Grace's Deathball, Triple Shot's copies)
			transform.position = thrower.transform.position + Vector3.up;
		}
		player = thrower;
		transform.parent = null;
		gameObject.layer = LayerMask.NameToLayer("Dodgeball");
		childObject.collider.enabled = true;
		rigidbody.useGravity = false;

		// E.g. throwSpeed 20, a ×1.5 modifier, +2 additive and a global multiplier of 1 give 20 ×
		// 1.5 + 2 = 32.
		float speed = (thrower.throwSpeed * speedMultiplier + speedAdditive) * GameStats.instance.throwSpeedMultiplier;
		damage = (thrower.damage * damageMultiplier + damageAdditive) * (GetComponent<Deathball>() ? GameStats.instance.deathballDamageMultiplier : 1);
		damageMultiplier = speedMultiplier = 1;
		damageAdditive = speedAdditive = 0;

		Vector3 target = thrower.GetComponent<Targeting>().lobIndicatorTransform.position;
		Vector3 flat = new Vector3(target.x - transform.position.x, 0, target.z - transform.position.z);
		// At least one physics step, so a target under the ball gives no division by zero.
		float flightTime = Mathf.Max(flat.magnitude / speed, Time.fixedDeltaTime);
		// Horizontal speed covers the flat distance in flightTime; the vertical part solves dy =
		// vy·t + ½g·t². E.g. 10 units at speed 20 give t = 0.5; with dy = -1 and g = -9.81, vy =
		// -2 + 2.45 = 0.45.
		ballVelocity = flat / flightTime + Vector3.up * ((target.y - transform.position.y) / flightTime - 0.5f * Physics.gravity.y * flightTime);
		expectedVelocitySquared = speed * speed;
		rigidbody.velocity = ballVelocity;
		moving = true;

		AIDirector.instance.DisseminateThrownBall(this);
	}

	/// <summary>
	/// The ball leaves the hand and rests where it is.
	/// </summary>
	public void Drop() {
		transform.parent = null;
		childObject.collider.enabled = true;
		Rest();
	}

	/// <summary>
	/// Unparented before the spawner deactivates it, so it is not switched off with the holder.
	/// </summary>
	public void Despawn() {
		transform.parent = null;
		DodgeballSpawner.instance.Despawn(this);
	}

	public void DisableEmitters() {
		foreach (ParticleHandler emitter in GetComponents<ParticleHandler>()) {
			emitter.TurnOff();
		}
	}

	public void Cloak() {
		renderer.enabled = false;
	}

	/// <summary>
	/// Percent modifiers multiply, flat ones add; both apply at the next Throw as base × product +
	/// sum, e.g. ×1.5 then ×2 gives ×3.
	/// </summary>
	public void RegisterDamageModifier(float modifier, bool percent) {
		if (percent) {
			damageMultiplier *= modifier;
		} else {
			damageAdditive += modifier;
		}
	}

	public void RegisterSpeedModifier(float modifier, bool percent) {
		if (percent) {
			speedMultiplier *= modifier;
		} else {
			speedAdditive += modifier;
		}
	}

	//A hit that lands: sounds.
	public float GetDamage() {
		SoundSourcer.instance.PlaySound(SoundSourcer.instance.dodgeballHitClip, transform.position);
		return damage;
	}

	//Only looks ahead.
	public float GetDamage_Innocent() {
		return damage;
	}

	public void GetHitEffects(Player victim) {
		// Keyed on the object's name, which the spawner sets; Triple Shot copies keep it, so they
		// frost too.
		if (name == "Frostball") {
			victim.RegisterMoveSpeedModifier(GameStats.instance.frostballSlowMultiplier, GameStats.instance.frostballSlowDuration);
			victim.playerUI.SetStatus_Frost(true);
			int count;
			// TryGetValue leaves count at 0 for a first slow.
			frosts.TryGetValue(victim.playerUI, out count);
			frosts[victim.playerUI] = count + 1;
			// Run on the victim, so the thaw still happens after this ball is deactivated, which
			// would stop its own coroutines.
			victim.StartCoroutine(Thaw(victim.playerUI, GameStats.instance.frostballSlowDuration));
		}
	}

	IEnumerator Thaw(PlayerUI victimUI, float duration) {
		yield return new WaitForSeconds(duration);
		// A second hit during a slow keeps the status on until both have run out.
		if (--frosts[victimUI] == 0) { //The last slow on him has run out
			victimUI.SetStatus_Frost(false);
		}
	}

	//Lying lit on the floor for anyone to pick up.
	void Rest() {
		moving = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = true;
		renderer.enabled = true;
		// Thrown balls use layer Dodgeball; a resting one is LitDodgeball.
		gameObject.layer = LayerMask.NameToLayer("LitDodgeball");
		foreach (ParticleHandler emitter in GetComponents<ParticleHandler>()) {
			emitter.TurnOn();
		}
	}
}
