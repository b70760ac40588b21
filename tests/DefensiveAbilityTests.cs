/*
 * Each test starts a match with a class index as Match.Start's third argument, fires a defensive
 * ability by pressing A on one controller through Host, and then checks its effect on health,
 * stamina, scale, position, lock-on or move speed after running game time through EngineHost.
 * Timings come from the abilities' own constants, such as Refresh.BASE_COOLDOWN,
 * Shrink.ABILITY_DURATION and Jam.ABILITY_DURATION. The tests lean on OffensiveAbilityTests.Face
 * and Flat and on BallTests.Throw.
 */
using UnityEngine;
using Xunit;

// The ten classes' defensive abilities, used with A; player 1 (red, controller 1) throws at player 2 (blue, controller 2).
public class DefensiveAbilityTests
{
	[Fact]
	public void Refresh_gives_back_two_health_and_all_the_stamina ()
	{
		Player[] players = Match.Start (2, 0, 0); // class 0: damage 2, health 3
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player2, OuyaSDK.KeyEnum.BUTTON_A, 1); // A also sprints: the first Refresh goes for nothing, then the stamina runs out
		OffensiveAbilityTests.Face (players[0], players[1], 12);
		// Player 1 throws while player 2 is still holding A, so one hit of two damage takes him
		// from 3 to 1.
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		// Held for one Refresh cooldown, A keeps sprinting until the stamina is nearly gone.
		EngineHost.Run (Refresh.BASE_COOLDOWN);
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player2, OuyaSDK.KeyEnum.BUTTON_A, 0);
		// One frame so that the release of A takes effect before the checks.
		EngineHost.Frame ();
		Assert.Equal (1, players[1].health);
		Assert.True (players[1].sprint < 0.1f);

		// 1 + 2 brings health back to 3, and the sprint must end within 0.1 of its maximum.
		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_A);
		Assert.Equal (3, players[1].health);
		Assert.InRange (players[1].sprint, players[1].maxSprint - 0.1f, players[1].maxSprint);
	}

	[Fact]
	public void Shrink_halves_the_robot_and_its_hitbox_for_ten_seconds ()
	{
		Player player = Match.Start (2, 0, 1)[0];
		Transform robot = player.transform.Find ("Robot");
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		// Checked 1.2 s after the press.
		EngineHost.Run (1.2f);

		// A scale of 0.5 and a capsule radius of 0.25, half of the 0.5 it returns to once the
		// duration has run out.
		Assert.Equal (0.5f, robot.localScale.x, 3);
		Assert.Equal (0.25f, ((CapsuleCollider)player.collider).radius, 3);
		EngineHost.Run (Shrink.ABILITY_DURATION);
		Assert.Equal (1, robot.localScale.x, 3);
		Assert.Equal (0.5f, ((CapsuleCollider)player.collider).radius, 3);
	}

	[Fact]
	public void Sidestep_dashes_the_player_five_units_the_way_he_faces_in_a_fifth_of_a_second ()
	{
		Player player = Match.Start (2, 0, 3)[0];
		Vector3 start = player.transform.position;
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		// The 0.05 s is a margin past the dash's duration.
		EngineHost.Run (Sidestep.ABILITY_DURATION + 0.05f);

		Vector3 step = player.transform.position - start;
		// 4.5 to 5.2 allows some slack around the five units.
		Assert.InRange (OffensiveAbilityTests.Flat (start, player.transform.position), 4.5f, 5.2f);
		// The step's height is dropped, so only the flat direction is compared with his facing,
		// within 5 degrees.
		Assert.True (Vector3.Angle (player.transform.forward, new Vector3 (step.x, 0, step.z)) < 5);
	}

	[Fact]
	public void Recall_leaves_a_beacon_on_the_first_press_and_brings_the_player_back_to_it_on_the_second ()
	{
		Player player = Match.Start (2, 0, 4)[0];
		Vector3 start = player.transform.position;
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		// Pulling the stick down for two seconds must take him more than three units from the
		// beacon before the second press.
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, -1, 2);
		Assert.True (OffensiveAbilityTests.Flat (start, player.transform.position) > 3);

		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		Assert.True (OffensiveAbilityTests.Flat (start, player.transform.position) < 0.1f);
	}

	[Fact]
	public void Jam_breaks_the_enemys_lock_on_and_keeps_him_from_locking_on_for_ten_seconds ()
	{
		Player[] players = Match.Start (2, 0, 5);
		OffensiveAbilityTests.Face (players[0], players[1], 20, false);
		// A lock-on must already be in place before Jam can be seen to break it.
		Assert.True (players[0].targeting.IsLockedOn ());
		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_A);
		EngineHost.Run (0.1f);
		Assert.False (players[0].targeting.IsLockedOn ());

		// A fresh R3 press during the jam must fail; after Jam.ABILITY_DURATION more, a new press
		// locks on again.
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_R3);
		Assert.False (players[0].targeting.IsLockedOn ());
		EngineHost.Run (Jam.ABILITY_DURATION);
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_R3);
		Assert.True (players[0].targeting.IsLockedOn ());
	}

	[Fact]
	public void Immortal_leaves_the_player_alive_and_whole_after_a_lethal_hit ()
	{
		Player[] players = Match.Start (2, 0, 6); // class 6: damage 3, health 5; a Deathball deals three times that
		OffensiveAbilityTests.Face (players[0], players[1], 20, false);
		// Immortal is switched on before the deathball is even fetched, so it is active when the
		// ball lands.
		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_A);
		GameObject deathball = DodgeballSpawner.instance.GetDeathball ();
		deathball.transform.position = players[0].transform.position + Vector3.up;
		// One frame for player 1 to pick up the deathball placed above him.
		EngineHost.Frame ();
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		EngineHost.Run (2);

		Assert.True (players[1].alive);
		// Health must stay at 5, and no hit is credited.
		Assert.Equal (5, players[1].health);
		Assert.Equal (0, GameStats.instance.hits[players[0].playerID]);
	}

	[Fact]
	public void Relocate_jumps_the_player_to_a_spot_in_his_home_zone ()
	{
		Player player = Match.Start (2, 0, 7)[0];
		player.transform.position = new Vector3 (8, 0, -8); // deep in the blue half
		// No extra time is run after the press before the home zone is checked.
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);

		// Team0Home: x -14..-4, z -11..11
		Assert.InRange (player.transform.position.x, -14, -4);
		Assert.InRange (player.transform.position.z, -11, 11);
	}

	[Fact]
	public void Reflect_puts_up_a_wall_that_turns_the_ball_back_onto_its_thrower ()
	{
		Player[] players = Match.Start (2, 0, 8); // class 8: damage 2, health 2
		OffensiveAbilityTests.Face (players[0], players[1], 20);
		// The unit direction from player 2 back toward player 1.
		Vector3 back = (players[0].transform.position - players[1].transform.position).normalized;
		// X is set directly and Y is held for a second through Host, so the right stick points
		// back at the thrower; X is then cleared.
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player2, OuyaSDK.KeyEnum.AXIS_RSTICK_X, back.x);
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_RSTICK_Y, back.z, 1);
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player2, OuyaSDK.KeyEnum.AXIS_RSTICK_X, 0);
		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_A);
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		EngineHost.Run (2);

		// The wall sends the ball back: player 2 keeps his health of 2, player 1 dies, and player
		// 2 is credited the kill.
		Assert.Equal (2, players[1].health);
		Assert.False (players[0].alive);
		Assert.Equal (1, GameStats.instance.kills[players[1].playerID]);
	}

	[Fact]
	public void Purge_clears_a_frostballs_slow ()
	{
		Player[] players = Match.Start (2, 0, 9); // class 9: move speed 3
		GameObject frostball = (GameObject)Object.Instantiate (DodgeballSpawner.instance.frostballPrefab);
		frostball.name = "Frostball"; // as the spawner names them
		BallTests.Throw (players[0], players[1], frostball.GetComponent<Dodgeball> ());
		EngineHost.Run (1.5f);
		// 1.5 s after the throw, the speed must be 3 * 0.6 = 1.8.
		Assert.Equal (3 * 0.6f, players[1].GetMoveSpeed (), 3);

		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_A);
		EngineHost.Run (0.1f);
		// A tenth of a second after Purge, the full speed of 3 is back.
		Assert.Equal (3, players[1].GetMoveSpeed (), 3);
	}
}
