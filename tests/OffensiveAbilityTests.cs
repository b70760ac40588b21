using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The six new offensive abilities, fired by player 1 (red, controller 1) with the left trigger at player 2 (blue).
public class OffensiveAbilityTests
{
	// Player 2 stands that far ahead of player 1, who locks on (R3: within 10 of the indicator, 25 ahead); with a ball,
	// player 1 walks onto a resting one.
	public static Dodgeball Face (Player thrower, Player victim, float distance, bool ball = true)
	{
		victim.transform.position = thrower.transform.position + thrower.transform.forward * distance;
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_R3);
		EngineHost.Run (1);
		if (!ball)
			return null;
		Dodgeball held = GameObject.FindGameObjectsWithTag ("Dodgeball")[0].GetComponent<Dodgeball> ();
		held.transform.position = thrower.transform.position + Vector3.up;
		EngineHost.Frame ();
		Assert.Same (held, thrower.heldBall);
		return held;
	}

	static void Fire ()
	{
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_LT);
		EngineHost.Frame ();
	}

	static void AssertCooldown (Player player, int baseCooldown)
	{
		float cooldown = (float)typeof (OffensiveAbility).GetField ("cooldown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (player.offensiveAbility);
		Assert.InRange (cooldown, baseCooldown - 3, baseCooldown);
	}

	static float Flat (Vector3 from, Vector3 to)
	{
		return Vector3.Distance (new Vector3 (from.x, 0, from.z), new Vector3 (to.x, 0, to.z));
	}

	[Fact]
	public void TripleShot_throws_the_ball_and_two_copies_fanned_out_that_go_once_they_land ()
	{
		Player[] players = Match.Start (2, 0, 0);
		Dodgeball ball = Face (players[0], players[1], 12);
		Fire ();

		Dodgeball[] copies = EngineHost.Objects.Select (o => o.GetComponent<Dodgeball> ()).Where (b => b != null && b.moving && b != ball).ToArray ();
		Assert.True (ball.moving);
		Assert.Null (players[0].heldBall);
		Assert.Equal (2, copies.Length);
		Vector3 middle = new Vector3 (ball.ballVelocity.x, 0, ball.ballVelocity.z);
		foreach (Dodgeball copy in copies)
			Assert.InRange (Vector3.Angle (middle, new Vector3 (copy.ballVelocity.x, 0, copy.ballVelocity.z)), TripleShot.SPREAD_ANGLE - 3, TripleShot.SPREAD_ANGLE + 3);
		Assert.True (Vector3.Angle (copies[0].ballVelocity, copies[1].ballVelocity) > 2 * TripleShot.SPREAD_ANGLE - 5);
		AssertCooldown (players[0], TripleShot.BASE_COOLDOWN);
		EngineHost.Run (4);
		Assert.True (copies.All (c => c == null));
	}

	[Fact]
	public void PowerThrow_charges_while_throws_are_blocked_then_launches_at_double_speed_and_damage ()
	{
		Player[] players = Match.Start (2, 0, 4); // class 4: damage 3, throw speed 25
		Dodgeball ball = Face (players[0], players[1], 12);
		Fire ();
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.2f);

		Assert.True (players[0].GetThrowBlock () > 0);
		Assert.Same (ball, players[0].heldBall);
		Assert.False (ball.moving);
		EngineHost.Run (PowerThrow.CHARGE_TIME);
		Assert.True (ball.moving);
		Assert.Null (players[0].heldBall);
		Assert.Equal (50 * 50, ball.expectedVelocitySquared, 1);
		Assert.Equal (6, ball.GetDamage_Innocent ());
		AssertCooldown (players[0], PowerThrow.BASE_COOLDOWN);
	}

	[Fact]
	public void StunMissle_stuns_the_enemy_at_the_target_indicator ()
	{
		Player[] players = Match.Start (2, 0, 6);
		Face (players[0], players[1], 20, false);
		Fire ();
		EngineHost.Run (1.2f);
		AssertCooldown (players[0], StunMissle.BASE_COOLDOWN);

		Vector3 before = players[1].transform.position;
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 1, 0.5f);
		Assert.True (Flat (before, players[1].transform.position) < 0.05f);
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 1, 1.5f);
		Assert.True (Flat (before, players[1].transform.position) > 1);
	}

	[Fact]
	public void Nova_knocks_nearby_enemies_away_and_blocks_their_throws ()
	{
		Player[] players = Match.Start (2, 0, 7);
		Face (players[0], players[1], 4, false);
		Fire ();
		EngineHost.Run (1);

		Assert.True (Flat (players[0].transform.position, players[1].transform.position) > 5.5f);
		Assert.InRange (players[1].GetThrowBlock (), 0.5f, Nova.THROW_BLOCK_DURATION);
		AssertCooldown (players[0], Nova.BASE_COOLDOWN);
	}

	[Fact]
	public void Rewire_reverses_the_enemys_movement_for_five_seconds ()
	{
		Player[] players = Match.Start (2, 0, 8);
		Face (players[0], players[1], 20, false);
		Fire ();
		AssertCooldown (players[0], Rewire.BASE_COOLDOWN);

		float z = players[1].transform.position.z;
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 1, 1);
		Assert.True (players[1].transform.position.z < z - 2);
		EngineHost.Run (Rewire.ABILITY_DURATION);
		z = players[1].transform.position.z;
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 1, 1);
		Assert.True (players[1].transform.position.z > z + 2);
	}

	[Fact]
	public void Hookshot_pulls_the_enemy_ahead_to_stand_in_front ()
	{
		Player[] players = Match.Start (2, 0, 9);
		Face (players[0], players[1], 10, false);
		Fire ();
		EngineHost.Run (1.5f);

		Assert.True (Flat (players[0].transform.position, players[1].transform.position) < 2.5f);
		AssertCooldown (players[0], Hookshot.BASE_COOLDOWN);
	}
}
