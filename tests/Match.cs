/*
 * Match.Start builds a round without going through the menu. It resets the engine and makes any
 * exception the engine reports rethrow in the test. It wires the scene builder and the resource
 * loader, then fills a "Game Stats" object field by field with settings and per-player arrays. It
 * calls StartGame and steps frames until every player object exists and is alive. Humans and bots
 * are dealt alternately to red and blue spots, and the result lists humans first, then bots, in
 * the order they were dealt.
 */
using System.Runtime.ExceptionServices;
using UnityEngine;

// A round started without the menu, the way MainMenuUI.StartGame starts it: a "Game Stats" object filled with
// the menu's default settings and the chosen players, then GameStats.StartGame().
static class Match
{
	// damage, throw speed, sprint, move speed, health of the 10 classes (MainMenuUI's CLASS_* constants)
	static readonly int[,] CLASSES = { { 2, 20, 3, 4, 3 }, { 3, 20, 1, 3, 4 }, { 1, 25, 3, 5, 2 }, { 2, 15, 6, 4, 2 }, { 3, 25, 2, 3, 1 },
		{ 3, 20, 1, 5, 1 }, { 3, 15, 2, 3, 5 }, { 2, 25, 1, 4, 3 }, { 2, 20, 4, 4, 2 }, { 3, 20, 1, 3, 4 } };

	// Humans, then bots, take the teams in turn: red spots 0-3 (x = -12.5), blue spots 4-7 (x = 12.5). Human i
	// plays on controller i+1. Runs until the start clock releases the players; returns them in that order.
	public static Player[] Start (int humans, int bots, int humanClass = 0, int botClass = 0,
		GameStats.RoundType roundType = GameStats.RoundType.TIMED, int roundValue = 3, bool liveUpgrades = false)
	{
		Harness.Reset ();
		// ExceptionDispatchInfo rethrows with the original stack trace, so an exception raised
		// during a frame fails the running test at its real source.
		EngineHost.OnException = delegate (System.Exception e) { ExceptionDispatchInfo.Capture (e).Throw (); };
		EngineHost.BuildScene = Scenes.Build;
		EngineHost.LoadResource = Prefabs.Load;
		Object.Instantiate (Scenes.BackgroundPrefab ()).name = "Dodgeball Background Texture"; // the menu's, cloned into the blanket

		GameObject gameStats = new GameObject ("Game Stats");
		// Marked to be kept across level loads, like the menu's own Game Stats object.
		Object.DontDestroyOnLoad (gameStats);
		GameStats stats = gameStats.AddComponent<GameStats> ();
		stats.map = 1;
		stats.liveUpgrades = liveUpgrades;
		stats.numRounds = 3;
		stats.roundType = roundType;
		stats.roundDuration = roundValue;
		// the Default advanced-options profile (MainMenuUI.LoadAdvancedOptionsProfile)
		stats.moveSpeedMultiplier = 1; stats.throwSpeedMultiplier = 1; stats.sprintSpeedMultiplier = 1.5f; stats.sprintRegenMultiplier = 1;
		stats.respawnDelay = 10; stats.respawnShieldDuration = 5; stats.powerupSpawnInterval = 20; stats.powerupSpawns = 2;
		stats.forceMultiplier = 1;
		stats.damageDealtPowerupDuration = 10; stats.damageDealtPowerupPotency = 1.5f;
		stats.damageTakenPowerupDuration = 10; stats.damageTakenPowerupPotency = 0.5f;
		stats.moveSpeedPowerupDuration = 10; stats.moveSpeedPowerupPotency = 1;
		stats.throwSpeedPowerupDuration = 10; stats.throwSpeedPowerupPotency = 5;
		stats.hitCredit = 1; stats.killCredit = 1;
		stats.damageUpgradeCost = 5; stats.throwSpeedUpgradeCost = 4; stats.sprintUpgradeCost = 2; stats.moveSpeedUpgradeCost = 3;
		stats.healthUpgradeCost = 2; stats.offensiveAbilityUpgradeCost = 3; stats.defensiveAbilityUpgradeCost = 3;
		stats.frostballSlowMultiplier = 0.6f; stats.frostballSlowDuration = 7; stats.deathballDamageMultiplier = 3;
		stats.damageUpgradeAmount = 1; stats.throwSpeedUpgradeAmount = 5; stats.sprintUpgradeAmount = 1;
		stats.moveSpeedUpgradeAmount = 1; stats.healthUpgradeAmount = 1;
		stats.damageMaxUpgrades = 2; stats.throwSpeedMaxUpgrades = 3; stats.sprintMaxUpgrades = 4;
		stats.moveSpeedMaxUpgrades = 3; stats.healthMaxUpgrades = 4;
		// Eight entries, one per team spot 0-7; other tests index them by a player's playerID,
		// such as hits[playerID].
		stats.kills = new int[8];
		stats.hits = new int[8];
		stats.points = new int[8];

		// spots[k] alternates teams: k = 0, 1, 2, 3 gives spots 0, 4, 1, 5. With 2 humans and 1
		// bot, the humans take 0 (red) and 4 (blue) and the bot takes 1 (red).
		int[] spots = new int[humans + bots];
		for (int k = 0; k < spots.Length; k++)
			spots[k] = k % 2 * 4 + k / 2;
		stats.numPlayers = humans;
		// Each row has 7 columns: 0-4 copy the class's five stats from CLASSES, and 5 and 6 both
		// hold the class number; the upgrade rows are left at zero.
		stats.playerStats = new int[humans, 7];
		stats.playerUpgrades = new int[humans, 7];
		stats.playerTeam = new int[humans];
		stats.playerID = new int[humans];
		stats.playerScreen = new int[humans];
		stats.ouyaPlayer = new int[humans];
		stats.playerAutoLookAhead = new bool[humans];
		stats.playerLockonDirectionOverride = new bool[humans];
		stats.targetDistanceControl = new Targeting.DistanceControlType[humans];
		stats.playerClassIcons = new Texture[humans];
		for (int i = 0; i < humans; i++) {
			for (int s = 0; s < 5; s++)
				stats.playerStats[i, s] = CLASSES[humanClass, s];
			stats.playerStats[i, 5] = stats.playerStats[i, 6] = humanClass;
			stats.playerID[i] = spots[i];
			// The team follows the spot: spots below 4 are red (0), the rest blue (1).
			stats.playerTeam[i] = spots[i] < 4 ? 0 : 1;
			// The screen and the ouyaPlayer value are both the human's index i.
			stats.playerScreen[i] = stats.ouyaPlayer[i] = i;
		}
		stats.numBots = bots;
		stats.botStats = new int[bots, 7];
		stats.botUpgrades = new int[bots, 7];
		stats.botTeam = new int[bots];
		stats.botID = new int[bots];
		for (int i = 0; i < bots; i++) {
			for (int s = 0; s < 5; s++)
				stats.botStats[i, s] = CLASSES[botClass, s];
			stats.botStats[i, 5] = stats.botStats[i, 6] = botClass;
			stats.botID[i] = spots[humans + i];
			stats.botTeam[i] = spots[humans + i] < 4 ? 0 : 1;
		}
		stats.StartGame ();

		Player[] players = new Player[spots.Length];
		// Stops once every slot holds a live player, or after 1000 frames; players appear over
		// several frames, so the array is filled again on each pass.
		for (int frame = 0; frame < 1000 && !System.Array.TrueForAll (players, p => p != null && p.alive); frame++) {
			EngineHost.Frame ();
			for (int k = 0; k < spots.Length; k++)
				if (stats.UIs[spots[k]] != null)
					players[k] = stats.UIs[spots[k]].GetComponent<Player> ();
		}
		// If 1000 frames pass first, entries may still be null or not yet alive.
		return players;
	}
}
