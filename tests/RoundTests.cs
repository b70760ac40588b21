using System.Linq;
using UnityEngine;
using Xunit;

// A round's own jobs beyond the ball: powerups, a bot's attack and the pause menu.
public class RoundTests
{
	// Player 1 (controller 1), locked on, throws a ball (the held one, else one at rest) at player 2 standing ahead; runs until he is hit.
	static void Hit (Player thrower, Player victim)
	{
		victim.transform.position = thrower.transform.position + thrower.transform.forward * 20;
		if (thrower.heldBall == null)
			GameObject.FindGameObjectsWithTag ("Dodgeball")[0].transform.position = thrower.transform.position + Vector3.up;
		EngineHost.Frame ();
		float health = victim.health;
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		// The loop is capped at 150 frames so that a miss ends the wait instead of hanging.
		for (int i = 0; i < 150 && victim.health == health; i++)
			EngineHost.Frame ();
	}

	[Fact]
	public void A_powerup_spawns_on_a_free_spot_and_the_player_who_walks_onto_it_takes_half_damage_for_its_duration ()
	{
		Player[] players = Match.Start (2, 0); // class 0: damage 2, health 3
		GameObject.FindGameObjectsWithTag ("Dodgeball")[0].transform.position = players[0].transform.position + Vector3.up; // player 1 takes a ball: its spot is free
		EngineHost.Run (GameStats.instance.powerupSpawnInterval);
		GameObject powerup = GameObject.FindGameObjectsWithTag ("Powerup").Single ();
		Assert.Equal ("Damage Taken Powerup", powerup.name); // Random is seeded: this draw comes up
		players[1].transform.position = powerup.transform.position + new Vector3 (2, 0, 0);
		Host.Hold (2, OuyaSDK.KeyEnum.AXIS_LSTICK_X, -1, 1); // player 2 walks onto it
		Assert.True (powerup.GetComponent<Powerup> ().collected);

		OffensiveAbilityTests.Face (players[0], players[1], 20, false);
		Hit (players[0], players[1]);
		// Damage 2 is halved: 3 - 1 = 2. After the powerup wears off, the full 2 takes him to 0.
		Assert.Equal (3 - 2 * 0.5f, players[1].health);
		EngineHost.Run (GameStats.instance.damageTakenPowerupDuration);
		Hit (players[0], players[1]);
		Assert.Equal (2 - 2, players[1].health);
	}

	[Fact]
	public void A_bot_fetches_a_ball_aims_and_hits_the_human ()
	{
		Player[] players = Match.Start (1, 1, 0, 1); // the bot's class 1 (Cloak) throws only by hand
		// This is capped at 3000 frames, stopping at the first loss of health.
		for (int i = 0; i < 60 * 50 && players[0].health == players[0].maxHealth; i++)
			EngineHost.Frame ();

		Assert.True (players[0].health < players[0].maxHealth);
		// Hits are indexed by playerID, not by the bot's place in the players array.
		Assert.Equal (1, GameStats.instance.hits[players[1].playerID]);
	}

	// The middle of the court is the strip between the barriers; a bot that looks away from its target lets go of the lock;
	// a bot left with no ball to hold or fetch stops chasing the enemy.
	[Fact]
	public void A_bot_knows_the_middle_lets_go_of_its_lock_when_it_looks_away_and_stops_chasing_with_no_ball ()
	{
		Player[] players = Match.Start (1, 1);
		AI bot = players[1].GetComponent<AI> ();
		GameObject[] balls = GameObject.FindGameObjectsWithTag ("Dodgeball");
		// x = 1 lies between the barriers and x = 3 does not.
		balls[0].transform.position = new Vector3 (1, 0, 5);
		Assert.True (AIDirector.instance.ObjectIsInMiddle (balls[0]));
		balls[0].transform.position = new Vector3 (3, 0, 5);
		Assert.False (AIDirector.instance.ObjectIsInMiddle (balls[0]));

		for (int i = 0; i < 500 && !bot.aiLook.IsLockedOn (); i++)
			EngineHost.Frame ();
		Assert.Equal ("EnemyTarget", bot.aiMove.curMoveNode.tag);
		bot.aiLook.SetLookPoint (Vector3.zero);
		// Looking at the origin, away from the target, drops the lock at once, with no frame run.
		Assert.False (bot.aiLook.IsLockedOn ());

		foreach (GameObject ball in balls)
			Object.Destroy (ball);
		EngineHost.Run (2);
		Assert.NotEqual ("EnemyTarget", bot.aiMove.curMoveNode.tag);
	}

	[Fact]
	public void The_menu_button_pauses_the_clock_O_resumes_and_Quit_returns_to_the_main_menu ()
	{
		Match.Start (2, 0);
		string clock = BallTests.Clock ();
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_MENU);
		EngineHost.Run (2);
		// The clock text must not change while the game is paused.
		Assert.Equal (clock, BallTests.Clock ());
		Assert.Contains ("Quit", Host.Screen ());
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_O);
		EngineHost.Run (2);
		Assert.NotEqual (clock, BallTests.Clock ());
		Assert.DoesNotContain ("Quit", Host.Screen ());

		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_MENU);
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_LS_Y, -1, 0.02f); // down to Quit
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A); // "Quit?"
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_LS_Y, 1, 0.02f);
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		// The fade runs on real time, so frames alone may not finish it. Five real seconds bound
		// the loop.
		System.DateTime deadline = System.DateTime.Now.AddSeconds (5); // the fade out waits on the wall clock
		while (Application.loadedLevelName != "MainMenu" && System.DateTime.Now < deadline)
			EngineHost.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
