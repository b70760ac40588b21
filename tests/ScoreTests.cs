using UnityEngine;
using Xunit;

// The team scores: red is team 0 wherever a score is read, and a round's win is counted once.
public class ScoreTests
{
	[Fact]
	public void A_cumulative_Overpower_match_red_won_scores_red_1_blue_0_on_the_board_and_in_the_pause_menu ()
	{
		Player[] players = Match.Start (2, 0, 4, 0, GameStats.RoundType.OVERPOWER, 1); // class 4: health 1
		GameStats.instance.numRounds = 1;
		GameStats.instance.cumulative = true;
		OffensiveAbilityTests.Face (players[0], players[1], 12);
		Host.Hold (1, OuyaSDK.KeyEnum.AXIS_RT, 1, 0.1f);
		EngineHost.Run (5);

		Assert.Equal ("Red Team!", GameStats.instance.board.transform.Find ("Winning Team V").GetComponent<TextMesh> ().text);
		Assert.Equal ("1", GameStats.instance.board.transform.Find ("Red Team Score").GetComponent<TextMesh> ().text);
		Assert.Equal ("0", GameStats.instance.board.transform.Find ("Blue Team Score").GetComponent<TextMesh> ().text);
		Assert.Equal (new int[] { 1, 0 }, new int[] { GameStats.instance.GetCumulativeScore (0), GameStats.instance.GetCumulativeScore (1) }); // GameMenuUI's red, blue
	}
}
