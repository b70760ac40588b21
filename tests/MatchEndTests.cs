using UnityEngine;
using Xunit;

// A round ends by its type's rule; after the last round the end-of-match board comes up with its texts painted.
public class MatchEndTests
{
	static string Text (string name)
	{
		// Each board text is a TextMesh on the board child of that name.
		return GameStats.instance.board.transform.Find (name).GetComponent<TextMesh> ().text;
	}

	// A one-round match of that type, of two class-4 players (health 1).
	static Player[] Start (GameStats.RoundType type, int value)
	{
		Player[] players = Match.Start (2, 0, 4, 0, type, value);
		// This is set after Match.Start, which sets 3 rounds, so that the current round is the
		// last.
		GameStats.instance.numRounds = 1;
		return players;
	}

	// Player 1 locks on player 2 and kills him with one throw.
	static void Kill (Player[] players)
	{
		OffensiveAbilityTests.Face (players[0], players[1], 20);
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		// Two seconds let the throw land. Class 4 has health 1.
		EngineHost.Run (2);
		Assert.False (players[1].alive);
	}

	[Fact]
	public void After_the_last_round_the_board_shows_the_winners_and_the_scores ()
	{
		Player[] players = Match.Start (2, 0, 4, 0, GameStats.RoundType.TIMED, 1); // class 4: health 1, one minute
		GameStats.instance.numRounds = 1;
		OffensiveAbilityTests.Face (players[0], players[1], 12);
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		EngineHost.Run (3);
		Assert.False (players[1].alive);
		// Player 2 is dead, but the one-minute timed round is still running.
		Assert.False (GameStats.instance.board.gameObject.activeSelf);

		// After sixty more seconds the clock has run out and the board is up.
		EngineHost.Run (60);
		Assert.True (GameStats.instance.board.gameObject.activeSelf);
		Assert.True (GameStats.instance.board.boardCamera.activeSelf);
		Assert.Equal ("Red Team!", Text ("Winning Team V"));
		Assert.Equal ("1", Text ("Red Team Score"));
		Assert.Equal ("0", Text ("Blue Team Score"));
		Assert.Equal ("[P1]", Text ("Most Kills P"));
		Assert.Equal ("1", Text ("Most Kills V"));
		Assert.Equal ("[P2]", Text ("Most Deaths P"));
	}

	[Fact]
	public void Each_round_type_ends_by_its_rule_and_the_board_names_the_winning_team ()
	{
		// Match.Start leaves 3 rounds, so after 61 s the upgrades level loads instead of the
		// board.
		Match.Start (2, 0, 0, 0, GameStats.RoundType.TIMED, 1); // rounds remain: on to the upgrades when the clock runs out
		EngineHost.Run (61);
		Assert.Equal ("Upgrades", Application.loadedLevelName);

		// Each Start resets the engine, so every round type begins fresh.
		Player[] players = Start (GameStats.RoundType.OVERPOWER, 1); // a lead of one kill
		Kill (players);
		EngineHost.Run (2);
		Assert.Equal ("Red Team!", Text ("Winning Team V"));

		players = Start (GameStats.RoundType.STOCK, 2); // two lives: the first death is not the end
		Kill (players);
		// This waits out the respawn delay (10) and the shield (5), plus 3 s of slack.
		EngineHost.Run (GameStats.instance.respawnDelay + GameStats.instance.respawnShieldDuration + 3);
		Assert.True (GameStats.instance.inRound);
		Kill (players);
		EngineHost.Run (2);
		Assert.Equal ("Red Team!", Text ("Winning Team V"));

		players = Start (GameStats.RoundType.ZONES, 1); // blue stands in its zone for a minute
		players[1].transform.position = GameObject.Find ("Blue Team Zone").transform.position;
		// At 30 s the round is still on; by 64 s the minute in the zone has passed.
		EngineHost.Run (30);
		Assert.True (GameStats.instance.inRound);
		EngineHost.Run (34);
		Assert.Equal ("Blue Team!", Text ("Winning Team V"));
	}

	[Fact]
	public void A_cumulative_Overpower_match_red_won_counts_the_win_once_for_red_on_the_board_and_in_the_pause_menu ()
	{
		Player[] players = Start (GameStats.RoundType.OVERPOWER, 1);
		// This is set after Start, before the kill decides the round.
		GameStats.instance.cumulative = true;
		Kill (players);
		EngineHost.Run (2);
		Assert.Equal (new string[] { "Red Team!", "1", "0" }, new string[] { Text ("Winning Team V"), Text ("Red Team Score"), Text ("Blue Team Score") });
		Assert.Equal (new int[] { 1, 0 }, new int[] { GameStats.instance.GetCumulativeScore (0), GameStats.instance.GetCumulativeScore (1) }); // GameMenuUI's red, blue
	}
}
