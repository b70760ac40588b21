using UnityEngine;
using Xunit;

// A human moves with the left stick and sprints with A (controller 1, player 1: class 0, move speed 4, sprint 3).
public class MovementTests
{
	/// <summary>
	/// Walk measures only the z distance, so it assumes the player walks along z.
	/// </summary>
	static float Walk (Player player, float seconds)
	{
		float z = player.transform.position.z;
		EngineHost.Run (seconds);
		return player.transform.position.z - z;
	}

	[Fact]
	public void The_left_stick_moves_a_player_at_his_move_speed ()
	{
		Player player = Match.Start (2, 0)[0];
		float x = player.transform.position.x;
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 1);

		// Move speed 4 for one second gives 4. The lower bound leaves room for the start of the
		// walk.
		Assert.InRange (Walk (player, 1), 3.6f, 4.1f);
		Assert.Equal (x, player.transform.position.x, 2);
		OuyaExampleCommon.SetInput (OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, 0);
		// One frame lets the released stick be read before the standing still is measured.
		EngineHost.Frame ();
		Assert.Equal (0, Walk (player, 1), 2);
	}

	[Fact]
	public void A_sprints_half_as_fast_again_while_stamina_lasts ()
	{
		Player player = Match.Start (2, 0)[0];
		Host.Command ("set 1 AXIS_LS_Y 1"); // as a script holds two controls at once
		Host.Command ("set 1 BUTTON_A 1");

		// Sprinting is 4 × 1.5 = 6 per second.
		Assert.InRange (Walk (player, 1), 5.5f, 6.1f);
		EngineHost.Run (4);
		Assert.True (player.sprint < 0.1f);
		// Once stamina is spent, the speed falls back to about the walking 4.
		Assert.InRange (Walk (player, 1), 3.6f, 4.6f);
	}
}
