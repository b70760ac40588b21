/*
 * The offensive abilities are tested by firing them from player 1, whose class in Match.Start
 * decides the ability, at player 2. Face places the victim ahead, locks on and optionally hands
 * the thrower a ball; Fire presses the left trigger on controller 1 for one frame. Effects are
 * judged by flat distances, ball velocities and the private cooldown and silence fields, read by
 * reflection. Other test classes reuse Face and Flat.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The offensive abilities, fired by player 1 (red, controller 1) with the left trigger at player 2 (blue), and silence.
public class OffensiveAbilityTests
{
	// The victim stands that far ahead of the thrower, who locks on (R3 on his controller: within 10 of the indicator,
	// 25 ahead); with a ball, the thrower walks onto a resting one.
	public static Dodgeball Face (Player thrower, Player victim, float distance, bool ball = true)
	{
		// The victim is set along the thrower's forward direction, so the lock-on finds him
		// straight ahead.
		victim.transform.position = thrower.transform.position + thrower.transform.forward * distance;
		// ouyaPlayer is cast to the controller number Host.Press takes; one second then lets the
		// lock settle.
		Host.Press ((int)thrower.ouyaPlayer, OuyaSDK.KeyEnum.BUTTON_R3);
		EngineHost.Run (1);
		if (!ball)
			return null;
		// The first object tagged "Dodgeball" is lifted one unit above the thrower, and after one
		// frame he must be holding it; with no such object the index throws.
		Dodgeball held = GameObject.FindGameObjectsWithTag ("Dodgeball")[0].GetComponent<Dodgeball> ();
		held.transform.position = thrower.transform.position + Vector3.up;
		EngineHost.Frame ();
		Assert.Same (held, thrower.heldBall);
		return held;
	}

	static void Fire ()
	{
		// Always controller 1, so only player 1 can fire.
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_LT);
		EngineHost.Frame ();
	}

	static void AssertCooldown (Player player, int baseCooldown)
	{
		// The cooldown is accepted anywhere from three below the ability's base cooldown up to the
		// base itself.
		float cooldown = (float)typeof (OffensiveAbility).GetField ("cooldown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (player.offensiveAbility);
		Assert.InRange (cooldown, baseCooldown - 3, baseCooldown);
	}

	// What is left of the silence on the player's abilities, the lesser of the two.
	static float Silence (Player player)
	{
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
		// Both fields are private and are found by name; a rename breaks the lookup.
		return Mathf.Min ((float)typeof (OffensiveAbility).GetField ("silence", flags).GetValue (player.offensiveAbility),
			(float)typeof (DefensiveAbility).GetField ("silence", flags).GetValue (player.GetComponent<DefensiveAbility> ()));
	}

	public static float Flat (Vector3 from, Vector3 to)
	{
		// The height is dropped: from (0,5,0) to (3,0,4) measures 5.
		return Vector3.Distance (new Vector3 (from.x, 0, from.z), new Vector3 (to.x, 0, to.z));
	}

	[Fact]
	public void TripleShot_throws_the_ball_and_two_copies_fanned_out_that_go_once_they_land ()
	{
		Player[] players = Match.Start (2, 0, 0);
		Dodgeball ball = Face (players[0], players[1], 12);
		Fire ();

		// Every live object with a moving Dodgeball other than the thrown one; exactly two are
		// expected.
		Dodgeball[] copies = EngineHost.Objects.Select (o => o.GetComponent<Dodgeball> ()).Where (b => b != null && b.moving && b != ball).ToArray ();
		Assert.True (ball.moving);
		Assert.Null (players[0].heldBall);
		Assert.Equal (2, copies.Length);
		Vector3 middle = new Vector3 (ball.ballVelocity.x, 0, ball.ballVelocity.z);
		foreach (Dodgeball copy in copies)
			Assert.InRange (Vector3.Angle (middle, new Vector3 (copy.ballVelocity.x, 0, copy.ballVelocity.z)), TripleShot.SPREAD_ANGLE - 3, TripleShot.SPREAD_ANGLE + 3);
		// More than twice the spread minus 5 degrees between the copies puts them on opposite
		// sides of the middle.
		Assert.True (Vector3.Angle (copies[0].ballVelocity, copies[1].ballVelocity) > 2 * TripleShot.SPREAD_ANGLE - 5);
		AssertCooldown (players[0], TripleShot.BASE_COOLDOWN);
		EngineHost.Run (4);
		// Destroyed Unity objects compare equal to null, so after 4 s both copies must be gone.
		Assert.True (copies.All (c => c == null));
	}

	[Fact]
	public void PowerThrow_charges_while_throws_are_blocked_then_launches_at_double_speed_and_damage ()
	{
		Player[] players = Match.Start (2, 0, 4); // class 4: damage 3, throw speed 25
		Dodgeball ball = Face (players[0], players[1], 12);
		Fire ();
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.2f);

		// While charging, throws are blocked and the ball stays in the hand, unmoving.
		Assert.True (players[0].GetThrowBlock () > 0);
		Assert.Same (ball, players[0].heldBall);
		Assert.False (ball.moving);
		EngineHost.Run (PowerThrow.CHARGE_TIME);
		Assert.True (ball.moving);
		Assert.Null (players[0].heldBall);
		// Class 4 throws at 25; doubled to 50, the squared speed is 2500.
		Assert.Equal (50 * 50, ball.expectedVelocitySquared, 1);
		// Class 4's damage of 3, doubled, is 6.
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
		// For the first half second the stunned victim barely moves (under 0.05) despite the full
		// push.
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

		// Knocked from 4 to beyond 5.5.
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
		// Pushing forward moves the rewired victim back along z by more than 2; once the duration
		// is over, the same push moves him forward.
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

		// Pulled from 10 to within 2.5.
		Assert.True (Flat (players[0].transform.position, players[1].transform.position) < 2.5f);
		AssertCooldown (players[0], Hookshot.BASE_COOLDOWN);
	}

	[Fact]
	public void Cloak_hides_the_held_ball_so_a_bot_who_would_catch_it_is_not_warned_and_is_hit ()
	{
		// The same setup runs twice; only the cloak changes whether the bot catches the ball or
		// takes the hit.
		foreach (bool cloak in new[] { false, true }) {
			Player[] players = Match.Start (1, 1, 1, 2); // class 1: Cloak, damage 3; the bot's class 2: Catch, health 2
			Player bot = players[1];
			bot.StopMovement (); // stands where the ball comes down
			Dodgeball ball = Face (players[0], bot, 20);
			if (cloak)
				Fire ();
			Assert.Equal (!cloak, ball.renderer.enabled);
			Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
			BallTests.RunUntil (() => bot.heldBall != null || !bot.alive);

			Assert.Equal (!cloak, bot.heldBall == ball);
			// Damage 3 against health 2: without the catch, the bot dies.
			Assert.Equal (!cloak, bot.alive);
		}
	}

	[Fact]
	public void CoupDeGrace_throws_a_Deathball_in_place_of_the_held_ball_for_triple_damage ()
	{
		Player[] players = Match.Start (2, 0, 2); // class 2: Coup de Grace, damage 1, health 2
		Dodgeball ball = Face (players[0], players[1], 20);
		Fire ();

		Assert.Null (players[0].heldBall);
		Assert.False (ball.gameObject.activeSelf);
		Assert.True (GameObject.Find ("Deathball").GetComponent<Dodgeball> ().moving);
		BallTests.RunUntil (() => players[1].health < 2);
		// The Deathball deals three times class 2's damage of 1, so health goes 2 - 3 = -1.
		Assert.Equal (2 - 3 * 1, players[1].health);
		AssertCooldown (players[0], CoupDeGrace.BASE_COOLDOWN);
	}

	[Fact]
	public void HomingBeacon_lands_on_the_enemy_and_its_pulse_turns_a_thrown_ball_toward_him ()
	{
		Player[] players = Match.Start (2, 0, 3); // class 3: Homing Beacon
		Player victim = players[1];
		Dodgeball ball = Face (players[0], victim, 10);
		Fire ();
		EngineHost.Run (1);
		HomingBeaconObject beacon = EngineHost.Objects.Select (o => o.GetComponent<HomingBeaconObject> ()).Single (b => b != null);
		Assert.Same (victim.transform, beacon.transform.parent);

		// Vector3.Cross(up, forward) is the thrower's right; the victim moves 3 units that way,
		// and his beacon moves with him.
		Vector3 aside = Vector3.Cross (Vector3.up, players[0].transform.forward) * 3; // off the ball's path, the beacon with him
		victim.transform.position += aside;
		Fire ();
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		Vector3 thrown = new Vector3 (ball.ballVelocity.x, 0, ball.ballVelocity.z);
		EngineHost.Run (0.8f);
		Vector3 turned = new Vector3 (ball.ballVelocity.x, 0, ball.ballVelocity.z);
		Assert.True (Vector3.Angle (thrown, turned) > 8);
		// A positive dot product means the ball's turn points toward the side the victim moved to.
		Assert.True (Vector3.Dot (turned - thrown, aside) > 0);
	}

	[Fact]
	public void EMP_silences_the_enemies_within_its_reach_at_the_target_indicator ()
	{
		// The spots go 0, 4, 1, 5, so players[1] and players[3] are both blue; only players[1]
		// stands at the target 20 ahead.
		Player[] players = Match.Start (4, 0, 5); // class 5: EMP; players 1 and 3 are blue
		Face (players[0], players[1], 20, false);
		Fire ();
		EngineHost.Run (0.5f);

		Assert.InRange (Silence (players[1]), 2, EMPAnimation.SILENCE_DURATION);
		Assert.Equal (0, Silence (players[3]));
		AssertCooldown (players[0], EMP.BASE_COOLDOWN);
	}

	[Fact]
	public void A_silenced_player_can_use_neither_ability_until_the_silence_ends ()
	{
		Player[] players = Match.Start (2, 0, 1); // class 1: Shrink on A, Cloak on the left trigger
		Transform robot = players[0].transform.Find ("Robot");
		Dodgeball ball = Face (players[0], players[1], 20);
		// Silenced for one second: neither Shrink on A nor Cloak on the trigger takes effect, so
		// the scale stays 1 and the ball stays visible.
		players[0].RegisterSilence (1);
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		Fire ();
		EngineHost.Run (1);
		Assert.Equal (1, robot.localScale.x);
		Assert.True (ball.renderer.enabled);

		// After the silence runs out, the same presses shrink the robot and hide the ball.
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		Fire ();
		EngineHost.Run (0.5f);
		Assert.True (robot.localScale.x < 0.9f);
		Assert.False (ball.renderer.enabled);
	}
}
