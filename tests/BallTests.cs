/*
 * Plays whole rounds frame by frame through EngineHost and checks the ball from outside: the
 * opening layout, a hit and its credit, a catch, the frost slow, a death with its respawn, and
 * ragdoll reassembly. Every test but the last begins with Match.Start; the last resets through
 * Harness and loads real prefabs itself. The static helpers Throw, RunUntil and Clock are shared,
 * and DefensiveAbilityTests also calls Throw.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The ball's jobs in a round started as the menu starts it; player 1 (red, controller 1) throws at player 2 (blue).
public class BallTests
{
	// Player 2 stands a little ahead of player 1, who locks on (R3), walks onto a resting ball and pulls the right trigger.
	public static Dodgeball Throw (Player thrower, Player victim, Dodgeball ball = null)
	{
		// The victim is put 12 units along the thrower's forward, so the R3 lock-on has him
		// straight ahead.
		victim.transform.position = thrower.transform.position + thrower.transform.forward * 12;
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_R3);
		EngineHost.Run (1);
		// With no ball given, the first object tagged "Dodgeball" is used; if there is none, the
		// [0] index throws.
		ball = ball ?? GameObject.FindGameObjectsWithTag ("Dodgeball")[0].GetComponent<Dodgeball> ();
		// One unit above the thrower; the single frame after it lets him pick the ball up, and
		// Assert.Same checks it is this very ball.
		ball.transform.position = thrower.transform.position + Vector3.up;
		EngineHost.Frame ();
		Assert.Same (ball, thrower.heldBall);
		// The trigger is held fully for a tenth of a second; the ball must then be in flight.
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		Assert.True (ball.moving);
		return ball;
	}

	public static void RunUntil (System.Func<bool> done)
	{
		// Capped at 150 frames, three seconds at 50 frames a second; it does not fail on a
		// timeout, so the assertions after it do.
		for (int i = 0; i < 150 && !done (); i++)
			EngineHost.Frame ();
	}

	public static string Clock ()
	{
		// The first visible text shaped like minutes:seconds, such as "2:05" but not "12"; First
		// throws if none is on show.
		return UIText.visibleTexts.Select (t => t.text).First (t => Regex.IsMatch (t, @"^\d+:\d\d$"));
	}

	[Fact]
	public void A_round_starts_with_the_players_at_their_spots_the_balls_out_and_the_players_released_by_the_clock ()
	{
		Player[] players = Match.Start (1, 1);

		Assert.True (players.All (p => p.alive));
		Assert.True (Vector3.Distance (new Vector3 (-12.5f, 0, 12), players[0].transform.position) < 0.2f);
		Assert.True (Vector3.Distance (new Vector3 (12.5f, 0, 12), players[1].transform.position) < 0.2f);
		// One ball for each child of the spawn-locations object.
		Assert.Equal (GameObject.Find ("Initial Ball Spawn Locations").transform.Cast<Transform> ().Count (), GameObject.FindGameObjectsWithTag ("Dodgeball").Length);
		string clock = Clock ();
		// After three seconds the clock text must have changed, and player 2 must have left his
		// spot by more than one unit.
		EngineHost.Run (3);
		Assert.NotEqual (clock, Clock ());
		Assert.True (Vector3.Distance (players[1].transform.position, new Vector3 (12.5f, 0, 12)) > 1);
	}

	[Fact]
	public void A_thrown_ball_hits_the_enemy_is_credited_and_comes_back ()
	{
		Player[] players = Match.Start (2, 0);
		Dodgeball ball = Throw (players[0], players[1]);
		RunUntil (() => players[1].health < 3);

		// Written as 3 - 2: a starting health of three, less one hit of two damage.
		Assert.Equal (3 - 2, players[1].health);
		Assert.Equal (1, GameStats.instance.hits[players[0].playerID]);
		Assert.False (ball.gameObject.activeSelf);
		// The half second is a margin past the respawn delay; the ball must then be back, at
		// exactly x = 0.
		EngineHost.Run (DodgeballSpawner.RESPAWN_DELAY + 0.5f);
		Assert.True (ball.gameObject.activeSelf);
		Assert.Equal (0, ball.transform.position.x);
	}

	[Fact]
	public void A_player_who_is_catching_catches_the_ball_unhurt ()
	{
		Player[] players = Match.Start (2, 0);
		Dodgeball ball = Throw (players[0], players[1]);
		// Catching is registered right after the throw, while the ball is still in flight.
		players[1].RegisterCatching (1);
		RunUntil (() => players[1].heldBall != null);

		Assert.Same (ball, players[1].heldBall);
		Assert.False (ball.moving);
		Assert.Equal (3, players[1].health);
		Assert.Equal (0, GameStats.instance.hits[players[0].playerID]);
	}

	[Fact]
	public void A_frostball_slows_its_victim_to_six_tenths_for_seven_seconds ()
	{
		Player[] players = Match.Start (2, 0);
		// A base move speed of 4; the slow must bring it to 4 * 0.6 = 2.4, checked to three
		// decimals.
		Assert.Equal (4, players[1].GetMoveSpeed ());
		GameObject frostball = (GameObject)Object.Instantiate (DodgeballSpawner.instance.frostballPrefab);
		frostball.name = "Frostball"; // as the spawner names them
		Throw (players[0], players[1], frostball.GetComponent<Dodgeball> ());
		RunUntil (() => players[1].health < 3);

		// Slowed at 0.5 s and at 6.5 s after the hit, and back to 4 at 7.5 s, so the slow ends
		// between those two checks.
		EngineHost.Run (0.5f);
		Assert.Equal (4 * 0.6f, players[1].GetMoveSpeed (), 3);
		EngineHost.Run (6);
		Assert.Equal (4 * 0.6f, players[1].GetMoveSpeed (), 3);
		EngineHost.Run (1);
		Assert.Equal (4, players[1].GetMoveSpeed ());
	}

	[Fact]
	public void A_killed_player_falls_apart_and_respawns_whole_behind_the_respawn_shield ()
	{
		Player[] players = Match.Start (2, 0, 4); // class 4: damage 3, health 1
		Player victim = players[1];
		Robot5Ragdoll ragdoll = victim.transform.Find ("Robot").GetComponent<Robot5Ragdoll> ();
		victim.RegisterStun (2); // a stun that runs out while he lies dead leaves him still
		Throw (players[0], victim);
		RunUntil (() => !victim.alive);
		Vector3 dead = victim.transform.position;
		// Two controllers' stick is held for 1.5 s, but the dead robot must stay within 0.05 of
		// where it fell.
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_X, 1, 1.5f);
		Assert.True (OffensiveAbilityTests.Flat (dead, victim.transform.position) < 0.05f);

		Assert.True (victim.health <= 0);
		Assert.Equal (1, GameStats.instance.kills[players[0].playerID]);
		// While dead, the visuals are hidden and the ragdoll roller is unparented with its
		// collider on.
		Assert.False (victim.transform.Find ("Visuals").gameObject.activeSelf);
		Assert.Null (ragdoll.ragdollRoller.transform.parent);
		Assert.True (ragdoll.ragdollRoller.collider.enabled);

		// The 2.5 s is a margin past the respawn delay.
		EngineHost.Run (GameStats.instance.respawnDelay + 2.5f);
		Assert.True (victim.alive);
		Assert.Equal (victim.maxHealth, victim.health);
		Assert.True (victim.transform.Find ("Visuals").gameObject.activeSelf);
		Assert.NotNull (ragdoll.ragdollRoller.transform.parent);
		Assert.True (victim.GetInvulnerable () > 0);
		// "(Clone)" is the suffix Instantiate gives the copy's name; the shield must be gone once
		// its duration has passed.
		Assert.NotNull (GameObject.Find ("Respawn Shield(Clone)"));
		EngineHost.Run (GameStats.instance.respawnShieldDuration);
		Assert.Equal (0, victim.GetInvulnerable ());
		Assert.Null (GameObject.Find ("Respawn Shield(Clone)"));
	}

	[Fact]
	public void A_robot_put_back_together_hangs_its_arms_on_the_shoulder_joints_and_its_head_on_the_neck ()
	{
		Harness.Reset ();
		// Real prefabs are needed here: with blank placeholders, Transform.Find would make the
		// asked-for joints on demand, and the parent names would prove nothing.
		EngineHost.LoadResource = Prefabs.Load;
		Robot5Ragdoll five = ((GameObject)Object.Instantiate (Resources.Load ("Robots/Robot 5"))).GetComponent<Robot5Ragdoll> ();
		Robot6Ragdoll six = ((GameObject)Object.Instantiate (Resources.Load ("Robots/Robot 6"))).GetComponent<Robot6Ragdoll> ();
		// Each robot is taken apart and put back together before its joints are checked.
		five.DisconnectRagdoll ();
		five.ConnectRagdoll ();
		six.DisconnectRagdoll ();
		six.ConnectRagdoll ();

		Assert.Equal ("Left Shoulder Joint", five.ragdollLeftArm.transform.parent.name);
		Assert.Equal ("Right Shoulder Joint", five.ragdollRightArm.transform.parent.name);
		Assert.Same (six.ragdollNeck.transform, six.ragdollHead.transform.parent);
	}
}
