using UnityEngine;
using Xunit;

// The last round of a match ends: the end-of-match board comes up with its texts painted.
public class MatchEndTests
{
	static string Text (string name)
	{
		return GameStats.instance.board.transform.Find (name).GetComponent<TextMesh> ().text;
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
		Assert.False (GameStats.instance.board.gameObject.activeSelf);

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
}
