/*
 * The main menu is driven the way a console drives it: button presses and stick pushes go through
 * Host, and each test boots a fresh console with Boot. Do turns a compact key script into timed
 * inputs, waiting after each one. Field reads MainMenuUI's fields by reflection, so tests can
 * check the menu state numbers and the per-player arrays along with the text on screen. Tests that
 * need the full game call OuyaSDK.UnlockGame after booting.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

// The main menu's jobs, driven as the host drives them: OUYA controller presses and stick pushes read by MainMenuInput.
public class MenuTests
{
	/// <summary>
	/// The button names Do understands; any name that is neither a stick direction nor a key here
	/// throws KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<string, OuyaSDK.KeyEnum> BUTTONS = new Dictionary<string, OuyaSDK.KeyEnum> {
		{ "o", OuyaSDK.KeyEnum.BUTTON_O }, { "a", OuyaSDK.KeyEnum.BUTTON_A }, { "u", OuyaSDK.KeyEnum.BUTTON_U },
		{ "lb", OuyaSDK.KeyEnum.BUTTON_L1 }, { "rb", OuyaSDK.KeyEnum.BUTTON_R1 }, { "y", OuyaSDK.KeyEnum.BUTTON_Y } };

	/// <summary>
	/// Set by Boot, and null until then (xUnit makes a new instance for each test), so Field only
	/// works after Boot.
	/// </summary>
	MainMenuUI menu;

	// A console just switched on, left until the intro has played.
	void Boot ()
	{
		Harness.Reset ();
		Host.Boot ();
		// Six seconds covers the intro: the intro test sees the home screen by 1.5 + 4.5 seconds.
		EngineHost.Run (6);
		menu = GameObject.Find ("UI").GetComponent<MainMenuUI> ();
	}

	// "down1 o2*3/2": a stick push (up/down/left/right) or a button (o/a/u/lb/rb/y) of controller 1-4, *times, each
	// followed by /seconds (default 0.5) for the menu's animations.
	internal static void Do (string keys)
	{
		// Tokens are split on single spaces; an empty token from a double space would fail at
		// Substring.
		foreach (string key in keys.Split (' ')) {
			// For "o2*3/2": wait = ["o2*3", "2"] and times = ["o2", "3"], so the name is "o", the
			// controller is 2, and it repeats 3 times, waiting 2 seconds after each.
			string[] wait = key.Split ('/'), times = wait[0].Split ('*');
			string name = times[0].Substring (0, times[0].Length - 1);
			// The controller is the last character read as one digit.
			int player = times[0][times[0].Length - 1] - '0';
			for (int i = 0; i < (times.Length > 1 ? int.Parse (times[1]) : 1); i++) {
				// A stick direction is a full push held for 0.02 s; up and right are +1, down and
				// left are -1.
				if (name == "up" || name == "down")
					Host.Hold (player, OuyaSDK.KeyEnum.AXIS_LS_Y, name == "up" ? 1 : -1, 0.02f);
				else if (name == "left" || name == "right")
					Host.Hold (player, OuyaSDK.KeyEnum.AXIS_LS_X, name == "right" ? 1 : -1, 0.02f);
				else
					Host.Press (player, BUTTONS[name]);
				// The invariant culture makes "0.5" parse the same on any machine locale; the wait
				// follows every repetition.
				EngineHost.Run (wait.Length > 1 ? float.Parse (wait[1], CultureInfo.InvariantCulture) : 0.5f);
			}
		}
	}

	T Field<T> (string name)
	{
		// Reads an instance field, public or not, by exact name; a wrong name yields a null
		// FieldInfo and throws, and T must match the field's type or the cast throws.
		return (T)typeof (MainMenuUI).GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (menu);
	}

	[Fact]
	public void The_intro_drops_the_player_counts_in_then_the_home_screen_slides_in ()
	{
		Harness.Reset ();
		Host.Boot ();
		// At 1.5 s the intro shows the player counts but not yet the home screen.
		EngineHost.Run (1.5f);
		Assert.Contains ("2-Player", Host.Screen ());
		Assert.DoesNotContain ("How To Play", Host.Screen ());
		EngineHost.Run (4.5f);
		Assert.Contains ("How To Play", Host.Screen ());
		Assert.Contains ("Credits/About", Host.Screen ());
		Assert.Contains ("Purchase!", Host.Screen ());
		Assert.Contains ("Overscan: 0.0%", Host.Screen ());
	}

	[Fact]
	public void How_to_play_turns_through_its_four_pages_and_back_home ()
	{
		Boot ();
		Do ("up1 up1 left1 o1/3");
		// menuState 1 is How To Play; 0 is the home screen.
		Assert.Equal (1, Field<int> ("menuState"));
		foreach (string title in new string[] { "Hero Battle", "The HUD", "The Controls", "Dodgeball!" }) {
			Do ("right1/1");
			Assert.Contains (title, Host.Screen ());
		}
		Do ("a1/5");
		Assert.Equal (0, Field<int> ("menuState"));
		Assert.Contains ("How To Play", Host.Screen ());
	}

	[Fact]
	public void Overscan_is_slid_saved_and_kept_after_a_restart ()
	{
		Boot ();
		Do ("up1*3 o1/2");
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 1);
		// With the trigger held a second, the lb presses leave 0.048 saved under "Overscan".
		Do ("lb1 lb1 a1/5");
		Assert.Equal (0.048f, PlayerPrefs.GetFloat ("Overscan"), 3);

		// Booting again without Harness.Reset keeps the same prefs file, so the saved value must
		// survive the restart.
		Host.Boot ();
		EngineHost.Run (6);
		Assert.Contains ("Overscan: 4.8%", Host.Screen ());
		// The UI camera's viewport begins at 0.024, half the saved 0.048.
		Assert.Equal (0.024f, GameObject.Find ("UICamera").camera.rect.x, 3);
	}

	[Fact]
	public void Credits_and_the_purchase_screen_open_and_lead_back_home_with_the_game_still_locked ()
	{
		Boot ();
		Do ("up1*3 right1 o1/2");
		// State 7 is Credits and state 10 the purchase screen.
		Assert.Equal (7, Field<int> ("menuState"));
		Assert.Contains ("Created By", Host.Screen ());
		Do ("a1/5 down1 down1 o1/2");
		Assert.Equal (10, Field<int> ("menuState"));
		Assert.Contains ("$1.99", Host.Screen ());
		Do ("o1 a1/5");
		Assert.Equal (0, Field<int> ("menuState"));
		Assert.Contains ("Purchase!", Host.Screen ());
		// Opening the purchase screen and pressing O leaves the game locked.
		Assert.False (OuyaSDK.IsGameUnlocked ());
	}

	[Fact]
	public void The_locked_game_refuses_3_and_4_players_class_6_advanced_options_a_third_bot_and_map_2 ()
	{
		Boot ();
		Do ("up1 o1/1");
		Assert.Contains ("players in the free version", Host.Screen ());
		Do ("up1 o1/1");
		// The refused player count leaves numPlayers at 0.
		Assert.Equal (0, Field<int> ("numPlayers"));
		Do ("down1*3 o1/5 o1/2 down1 o1/1");
		Assert.Contains ("first 5 classes", Host.Screen ());
		Assert.Equal (2, Field<int[]> ("playerState")[0]);
		Do ("up1 o1/2 down1 down1 o1/4 down1*4 o1/3 o1/1");
		Assert.Contains ("Advanced options cannot be", Host.Screen ());
		Assert.Equal (12, Field<int[]> ("playerState")[0]);
		Do ("a1/3 down1 o1/4 left1 o1/3 right1 o1/2 down1 down1 o1/2 down1 down1 o1/1");
		Assert.Contains ("bots in the free version", Host.Screen ());
		Assert.Equal (2, Field<int> ("numBots"));
		Do ("left1 o1/3 right1 o1/1");
		Assert.Contains ("first map in the free version", Host.Screen ());
		// No "Game Stats" object exists, so no match was started.
		Assert.Null (GameObject.Find ("Game Stats"));
	}

	[Fact]
	public void One_player_picks_a_class_sets_the_controls_readies_and_unreadies ()
	{
		Boot ();
		Do ("down1 o1/5 o1/2 right1 o1/3");
		Assert.Equal (1, Field<int> ("numPlayers"));
		Assert.Equal (1, Field<int[]> ("playerClass")[0]);
		Do ("down1 o1/2 o1 down1 o1 down1 o1");
		Assert.True (Field<bool[]> ("playerAutoLookAhead")[0]);
		Assert.True (Field<bool[]> ("playerLockonDirectionOverride")[0]);
		Assert.Equal (Targeting.DistanceControlType.TEAM_BASED, Field<Targeting.DistanceControlType[]> ("targetDistanceControl")[0]);
		Assert.Contains ("Team Based", Host.Screen ());
		Do ("a1/3 down1 o1/4");
		Assert.Equal (3, Field<int> ("menuState"));
		Do ("a1/4");
		Assert.Equal (2, Field<int> ("menuState"));
		Assert.Equal (1, Field<int[]> ("playerState")[0]);
	}

	[Fact]
	public void Two_players_claim_screens_ready_in_turn_and_take_opposite_teams ()
	{
		Boot ();
		Do ("o1/4 left1 o1/1 right2 o2/3");
		// Unclaimed screens hold -1.
		Assert.Equal (new int[] { 0, 1, -1, -1 }, Field<int[]> ("playerScreen"));
		Do ("o2/2 right2 right2 o2/3 down2 down2 o2/1");
		Assert.Equal (2, Field<int[]> ("playerClass")[1]);
		// The range [0..2] copies the first two entries into a new array for the comparison.
		Assert.Equal (new int[] { 1, 4 }, Field<int[]> ("playerState")[0..2]);
		Do ("a2/2");
		Assert.Equal (1, Field<int[]> ("playerState")[1]);
		Do ("o2/1 down1 down1 o1/4");
		Assert.Equal (3, Field<int> ("menuState"));
		Do ("down1*5 o1/4 left1 o1/1 right2 o2/3");
		Assert.Equal (6, Field<int> ("menuState"));
		Assert.Equal (new int[] { 0, 1 }, Field<int[]> ("playerTeam")[0..2]);
		Assert.Contains ("Select Map", Host.Screen ());
	}

	[Fact]
	public void Leaving_the_teams_frees_the_spots_taken ()
	{
		Boot ();
		Do ("o1/4 left1 o1/1 right2 o2/3 down1 down1 o1/1 down2 down2 o2/4 down1*5 o1/4 left1 o1/1 a2/3");
		Assert.Equal (3, Field<int> ("menuState"));
		// new bool[8] is all false: every spot taken has been freed.
		Assert.Equal (new bool[8], Field<bool[]> ("teamSpotTaken"));
	}

	[Fact]
	public void A_team_spot_claimed_under_another_cursor_sends_it_to_the_nearest_free_spot_of_that_team ()
	{
		Boot ();
		OuyaSDK.UnlockGame ();
		Do ("up1 up1 o1/4 left1 up1 o1/1 right2 up2 o2/1 left3 down3 o3/1 right4 down4 o4/3");
		Do ("down1 down1 o1/1 down2 down2 o2/1 down3 down3 o3/1 down4 down4 o4/4 down1*5 o1/4");
		Do ("left3 down3 o3/1 left4 down4 o4/1 left2 left1 o1/1"); // 3 and 4 take spots 1 and 2; 1 takes spot 0 under 2's cursor
		// Player 2's cursor (index 1) is sent to claim button 3, the red spot left free once spots
		// 0-2 are taken.
		Assert.Same (Field<UIButton[]> ("teamClaimSpotButton")[3], Field<UIObject[]> ("currentCursorTarget")[1]);
	}

	[Fact]
	public void A_match_set_up_by_one_player_reaches_GameStats_and_loads_Environment1 ()
	{
		Boot ();
		Do ("down1 o1/5 down1 down1 o1/4 up1");
		foreach (string type in new string[] { "Timed", "Overpower", "Stock", "Zones" }) {
			Do (type == "Timed" ? "o1" : "right1 o1");
			Assert.Contains ("Round Type: " + type, Host.Screen ());
		}
		Do ("left1 o1 down1 o1 right1 rb1 lb1 right1 a1 down1 o1 left1 left1 rb1 a1 down1 o1 down1 o1 o1 o1");
		Do ("down1 down1 o1/4 left1 o1/3 o1/1");
		Assert.Contains ("Invalid Teams", Host.Screen ());
		Assert.Equal (6, Field<int> ("menuState"));
		Do ("right1 o1/2 down1 o1/1 right1 o1/1 down1 o1/2 o1/2");
		Assert.Equal (1, Field<int> ("numBots"));
		Do ("left1 o1/3 o1/3");

		GameStats stats = GameStats.instance;
		Assert.Equal ("Environment1", Application.loadedLevelName);
		Assert.Equal (GameStats.RoundType.STOCK, stats.roundType);
		// Boxed values of mixed types compared in one array: rounds, round value, live upgrades,
		// cumulative and map.
		Assert.Equal (new object[] { 5, 11, true, true, 1 }, new object[] { stats.numRounds, stats.roundDuration, stats.liveUpgrades, stats.cumulative, stats.map });
		Assert.Equal (new int[] { 0, 0, 1, 4, 1 }, new int[] { stats.playerTeam[0], stats.playerID[0], stats.botTeam[0], stats.botID[0], stats.botStats[0, 5] });
		// The float settings match the Default advanced-options profile that Match.Start also
		// copies.
		Assert.Equal (new float[] { 1, 1.5f, 10 }, new float[] { stats.moveSpeedMultiplier, stats.sprintSpeedMultiplier, stats.respawnDelay }); // the Default profile
	}

	[Fact]
	public void A_Zones_round_value_is_named_in_minutes_as_it_is_slid ()
	{
		Boot ();
		Do ("down1 o1/5 down1 down1 o1/4 up1 right1*3 o1 down1 down1 o1 right1 a1");
		Assert.Contains ("Round Type: Zones", Host.Screen ());
		Assert.Contains ("4 Minutes", Host.Screen ());
	}

	[Fact]
	public void Advanced_options_clamp_a_knob_step_and_save_and_load_a_profile ()
	{
		Boot ();
		OuyaSDK.UnlockGame ();
		Do ("down1 o1/5 down1 down1 o1/4 down1*4 o1/3 o1/1 rb1*3");
		// After three rb steps the move speed multiplier reads 3.
		Assert.Equal (3f, Field<float> ("curMoveSpeedMultiplier"), 3);
		Do ("left1 a1");
		Assert.Contains ("Move Speed Multiplier: 2.9", Host.Screen ());
		Do ("u1/2 down1 o1/2 o1/2");
		// The profile saves each knob under "Profile1:" followed by the field's name.
		Assert.Equal (2.9f, PlayerPrefs.GetFloat ("Profile1:curMoveSpeedMultiplier"), 3);
		Do ("a1/2 lb1");
		// lb moves the live value to 1.9, away from the saved 2.9, so the load that follows must
		// restore it.
		Assert.Equal (1.9f, Field<float> ("curMoveSpeedMultiplier"), 3);
		Do ("u1/2 o1/2 o1/2");
		Assert.Equal (2.9f, Field<float> ("curMoveSpeedMultiplier"), 3);
		Assert.Contains ("Move Speed Multiplier: 2.9", Host.Screen ());
	}

	[Fact]
	public void Advanced_options_reset_sprint_speed_to_its_default_turn_the_page_under_the_profile_manager_and_show_the_move_speed_upgrade_amount ()
	{
		Boot ();
		OuyaSDK.UnlockGame ();
		Do ("down1 o1/5 down1 down1 o1/4 down1*4 o1/3 down1 down1 y1");
		// Y put the sprint speed multiplier back to its default of 1.5.
		Assert.Equal (1.5f, Field<float> ("curSprintSpeedMultiplier"), 3);
		Do ("u1/2");
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.02f);
		Do ("a1/3 right1 down1 o1 right1"); // back on page 2, from Sprint Upgrade Cost to Mv. Spd. Upgrade Amount
		Assert.Contains ("Mv. Spd. Upgrade Amount: 2", Host.Screen ());
		Assert.Contains ("Mv. Spd. Max Upgrades: 3", Host.Screen ());
	}
}
