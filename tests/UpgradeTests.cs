/*
 * Plays matches through the simulated controller and engine host, and checks how upgrades change
 * points, stats and screens. Live upgrades are bought in a round through a panel opened with Y,
 * and take effect only at the next respawn. Between-round upgrades are bought on the Upgrades
 * scene, where each controller drives the panel of the slot mapped to it. The final test follows
 * the board after the last round back to MainMenu, and then starts a fresh match. Most tests share
 * the Throw helper, which creates a hit and a kill to earn points.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Upgrades bought in a round (live) and between rounds (the Upgrades screen), and the way back to the menu after the match.
public class UpgradeTests
{
	// The thrower locks on to the victim put 12 ahead, walks onto a resting ball and throws.
	static void Throw (Player thrower, Player victim)
	{
		// Puts the victim 12 units ahead of the thrower. The trigger is then held for 0.1 seconds,
		// and two seconds are run so the ball can land.
		OffensiveAbilityTests.Face (thrower, victim, 12);
		Host.Hold ((int)thrower.ouyaPlayer, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		EngineHost.Run (2);
	}

	/// <summary>
	/// Reads a private instance field of the UpgradesUI on the "UI" object by reflection. A wrong
	/// name makes GetField return null, so the call throws.
	/// </summary>
	static T Field<T> (string name)
	{
		return (T)typeof (UpgradesUI).GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (GameObject.Find ("UI").GetComponent<UpgradesUI> ());
	}

	static int[] Stats (Player p)
	{
		return new int[] { p.damage, (int)p.throwSpeed, (int)p.sprint, (int)p.moveSpeed, p.maxHealth };
	}

	[Fact]
	public void In_a_round_Y_opens_the_panel_O_buys_with_the_points_earned_and_the_stat_comes_with_the_next_respawn ()
	{
		Player[] players = Match.Start (2, 0, 4, liveUpgrades: true); // class 4: damage 3, health 1
		GameStats stats = GameStats.instance;
		Player red = players[0], blue = players[1];
		Throw (red, blue); // a hit and a kill: 2 points
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_Y);
		EngineHost.Run (1);
		Assert.Contains ("Credits: 2", Host.Screen ());
		Assert.Contains ("Cost: 5", Host.Screen ());
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_O); // Damage costs 5: refused
		// The refused buy leaves the 2 points and class 4's damage of 3 unchanged.
		Assert.Equal (new int[] { 2, 3 }, new int[] { stats.points[0], stats.playerStats[0, 0] });
		// Five downs and one up land on Health. Buying it spends all 2 points and raises the stat
		// to 2, but maxHealth stays at 1 until the next respawn.
		MenuTests.Do ("down1*5/0.1 up1/0.1 o1"); // Health costs 2
		Assert.Equal (new int[] { 0, 2, 1 }, new int[] { stats.points[0], stats.playerStats[0, 4], red.maxHealth });
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_Y);
		EngineHost.Run (1);
		Assert.DoesNotContain ("Credits:", Host.Screen ());

		EngineHost.Run (stats.respawnDelay);
		Throw (blue, red);
		Assert.False (red.alive);
		// The extra 2.5 seconds leave room for the respawn. The respawned player gets the upgraded
		// maxHealth and starts at full health.
		EngineHost.Run (stats.respawnDelay + 2.5f);
		Assert.True (red.alive);
		Assert.Equal (new int[] { 2, 2 }, new int[] { red.maxHealth, (int)red.health });
	}

	[Fact]
	public void A_blue_player_whose_ID_is_not_his_index_buys_a_shorter_defensive_cooldown_in_a_round ()
	{
		// Points are indexed by playerID, here 4. Upgrades are indexed by playerIndex, here 1.
		Match.Start (2, 0, 4, liveUpgrades: true); // player 2: blue, playerID 4, playerIndex 1
		GameStats stats = GameStats.instance;
		// Giving exactly the cost means a successful buy leaves 0.
		stats.points[4] = (int)stats.defensiveAbilityUpgradeCost;
		Host.Press (2, OuyaSDK.KeyEnum.BUTTON_Y);
		EngineHost.Run (1);
		MenuTests.Do ("down2*5/0.1 o2");
		Assert.Equal (new int[] { 0, 1 }, new int[] { stats.points[4], stats.playerUpgrades[1, 5] });
		Assert.Contains ((Recall.BASE_COOLDOWN - Recall.UPGRADE_COOLDOWN_REDUCTION) + "", Host.Screen ());
	}

	[Fact]
	public void Between_rounds_a_human_buys_a_locked_ability_is_refused_the_bot_upgrades_itself_and_the_next_round_has_the_new_stats ()
	{
		Player[] players = Match.Start (2, 1, 4, 0, GameStats.RoundType.TIMED, 1); // red and blue humans, a red bot; one minute
		GameStats stats = GameStats.instance;
		int[] botBefore = Stats (players[2]);
		Throw (players[0], players[1]);
		// The one-minute round ends inside these 61 seconds, which loads the Upgrades scene.
		EngineHost.Run (61);
		Assert.Equal ("Upgrades", Application.loadedLevelName);
		int botPoints = stats.points[1];
		MenuTests.Do ("down1*4 o1"); // Health, cost 2
		Assert.Equal (new int[] { 0, 2 }, new int[] { stats.points[0], stats.playerStats[0, 4] });
		MenuTests.Do ("down1*3 o1/1"); // New Def. Ability
		Assert.Contains ("You cannot replace your abilities", Host.Screen ());

		// Both humans reach Ready, and the next round loads within 10 seconds.
		MenuTests.Do ("right1 o1 up2 left2 o2/10"); // both on Ready
		Player human = stats.UIs[0].playerScript, bot = stats.UIs[1].playerScript;
		Assert.Equal ("Environment1", Application.loadedLevelName);
		Assert.True (human.alive && bot.alive);
		Assert.Equal (2, human.maxHealth);
		Assert.NotEqual (botBefore, Stats (bot));
		Assert.Equal (new int[] { stats.botStats[0, 0], stats.botStats[0, 1], stats.botStats[0, 2], stats.botStats[0, 3], stats.botStats[0, 4] }, Stats (bot));
		// The bot paid for its own upgrades out of its points.
		Assert.True (stats.points[1] < botPoints);
	}

	[Fact]
	public void Between_rounds_each_controller_drives_its_own_panel_when_the_controllers_are_not_in_slot_order_and_one_in_no_slot_drives_none ()
	{
		Match.Start (2, 0, 4, 0, GameStats.RoundType.TIMED, 1);
		GameStats stats = GameStats.instance;
		stats.ouyaPlayer = new int[] { 1, 0 }; // controller 2 plays slot 0, controller 1 slot 1
		EngineHost.Run (61);
		// Points are keyed by playerID, 0 and 4, so both slots can afford Health.
		stats.points[0] = stats.points[4] = 2;
		MenuTests.Do ("down2*4 o2 down3 o3"); // Health, cost 2; controller 3 plays no slot
		// Only slot 0, which is driven by controller 2, got the upgrade. Controller 3 changed
		// nothing.
		Assert.Equal (new int[] { 1, 0 }, new int[] { stats.playerUpgrades[0, 4], stats.playerUpgrades[1, 4] });
	}

	[Fact]
	public void Between_rounds_a_right_anchored_player_choosing_a_new_ability_sees_the_other_buttons_leave_off_the_right_of_his_panel ()
	{
		Match.Start (2, 0, 4, 0, GameStats.RoundType.TIMED, 1); // player 2's panel is anchored right
		OuyaSDK.UnlockGame ();
		EngineHost.Run (61);
		GameStats.instance.points[4] = 4;
		MenuTests.Do ("down2*7 o2/1"); // New Def. Ability
		UIButton[,] upgrade = Field<UIButton[,]> ("upgradeButton"), ability = Field<UIButton[,]> ("defensiveAbilityButton");
		// A button counts as off the panel when its x is at least the panel width.
		float width = Field<UIButton[]> ("parentWindow")[1].width;
		for (int i = 0; i < 7; i++)
			Assert.True (upgrade[1, i].localPosition.x >= width, "upgrade button " + i);
		MenuTests.Do ("o2/1"); // keeps his own ability
		for (int i = 0; i < 10; i++)
			Assert.True (i == 4 || ability[1, i].localPosition.x >= width, "ability button " + i);
	}

	[Fact]
	public void After_the_last_round_A_on_the_board_returns_to_the_menu_where_a_new_match_starts ()
	{
		Match.Start (2, 0, 4, 0, GameStats.RoundType.TIMED, 1);
		GameStats first = GameStats.instance;
		first.numRounds = 1;
		// Runs up to 5000 frames until the end-of-match board is shown.
		for (int frame = 0; frame < 5000 && !first.board.gameObject.activeSelf; frame++)
			EngineHost.Frame ();
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A); // too soon: the board stays
		EngineHost.Run (3);
		// A press this early does not start quitting.
		Assert.False (first.quitting);
		Host.Press (1, OuyaSDK.KeyEnum.BUTTON_A);
		System.DateTime until = System.DateTime.Now.AddSeconds (5); // the fade waits on the wall clock
		while (Application.loadedLevelName != "MainMenu" && System.DateTime.Now < until)
			EngineHost.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);

		EngineHost.Run (6);
		// Unity's overloaded == treats the destroyed GameStats as null once the menu has loaded.
		Assert.True (first == null);
		// Sets up one red player against a blue bot, then starts the match.
		MenuTests.Do ("down1 o1/5 down1 down1 o1/4 down1*5 o1/4 left1 o1/3 right1 o1/2 left1 o1/3 o1/8"); // 1 player, red, a blue bot
		Assert.Equal ("Environment1", Application.loadedLevelName);
		Assert.Equal (new int[] { 1, 1 }, new int[] { GameStats.instance.numPlayers, GameStats.instance.numBots });
		Assert.True (GameStats.instance.UIs[0].playerScript.alive);
	}
}
