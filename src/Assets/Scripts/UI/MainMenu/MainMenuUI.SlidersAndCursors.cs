/*
 * Turns menu input into option and cursor changes. UpdateSliderKnobValue steps one advanced match
 * option by its ID and keeps it in range. It then syncs the shared advancedOptionsSlider and that
 * option's label, and reports whether the label changed so the caller can decide on a sound. The
 * cursor methods re-parent a cursor under a target UI object, place its two balls and record the
 * target in currentCursorTarget, while CursorScale resizes those balls. The rest check menu state
 * (team balance, claimed spots, node buttons) or, in ClearScreen, reposition the setup widgets.
 */
using UnityEngine;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener
{
	/**
	 * Steps the selected advanced option and refreshes its label.
	 * @return if true, we also need to play a sound.
	 */
	bool UpdateSliderKnobValue(int sliderID, bool decrease, bool jump)
	{
		// Stays false for IDs the switch does not list, so an unknown ID changes no value, slider
		// or label and asks for no sound.
		bool playSound = false;
		// Each case follows one pattern: add a step of 0.1 or 1 (times 10 when jump is true) and
		// clamp it to the option's range. It then sets the slider to (value - min) / (max - min)
		// so it lies in 0..1, rebuilds the label and compares it with the old one. The IDs are not
		// contiguous: 33 and 46 to 53 have no case here.
		switch (sliderID)
		{
		//SERVER OPTIONS
		case 29:
			// Example: at 2.5 with jump and increase, 2.5 + 0.1 * 10 = 3.5 is clamped to 3.0, and
			// the slider then reads (3.0 - 0.1) / 2.9 = 1. At 1.0 it reads 0.9 / 2.9, about 0.31.
			curMoveSpeedMultiplier = Mathf.Clamp( curMoveSpeedMultiplier + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0.1f, 3.0f );
			advancedOptionsSlider.value = (curMoveSpeedMultiplier - 0.1f) / 2.9f;
			string previousString = moveSpeedMultiplierBoxText.text;
			// The "#.#" format drops a leading zero, so 0.5 shows as ".5". It also rounds to one
			// decimal, which keeps float drift from repeated 0.1 steps out of the label.
			string newString = "Move Speed Multiplier: " + curMoveSpeedMultiplier.ToString("#.#");
			moveSpeedMultiplierBoxText.text = newString;
			// When the value already sits at a bound, the clamp leaves it unchanged, the label
			// text matches the old one and no sound is requested.
			playSound = previousString != newString;
			break;
		case 30:
			curThrowSpeedMultiplier = Mathf.Clamp( curThrowSpeedMultiplier + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0.1f, 3.0f );
			advancedOptionsSlider.value = (curThrowSpeedMultiplier - 0.1f) / 2.9f;
			// previousString and newString are declared in the first case and reused here. A
			// switch shares one scope across its cases, but the first case's assignments do not
			// run on this path, so each case must assign both before reading them.
			previousString = throwSpeedMultiplierBoxText.text;
			newString = "Throw Speed Multiplier: " + curThrowSpeedMultiplier.ToString("#.#");
			throwSpeedMultiplierBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 31:
			curSprintSpeedMultiplier = Mathf.Clamp( curSprintSpeedMultiplier + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0.1f, 3.0f );
			advancedOptionsSlider.value = (curSprintSpeedMultiplier - 0.1f) / 2.9f;
			previousString = sprintSpeedMultiplierBoxText.text;
			newString = "Sprint Speed Multiplier: " + curSprintSpeedMultiplier.ToString("#.#");
			sprintSpeedMultiplierBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 32:
			// This range starts at 0, so the slider is value / 10 with no offset. "0.#" keeps the
			// leading zero: 0 shows as "0" and 0.5 as "0.5".
			curSprintRegenMultiplier = Mathf.Clamp( curSprintRegenMultiplier + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0f, 10f );
			advancedOptionsSlider.value = curSprintRegenMultiplier / 10;
			previousString = sprintRegenMultiplierBoxText.text;
			newString = "Sprint Regen Multiplier: " + curSprintRegenMultiplier.ToString("0.#");
			sprintRegenMultiplierBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 34:
			// Whole-number options step by 1, or 10 with jump. Example: 25 + 10 = 35 clamps to 30
			// and the slider reads (30 - 1) / 29 = 1; from 1, a decrease stays at 1 and requests
			// no sound.
			curRespawnDelay = Mathf.Clamp( curRespawnDelay + (decrease ? -1 : 1) * (jump?10:1), 1f, 30f );
			advancedOptionsSlider.value = (curRespawnDelay - 1f) / 29f;
			previousString = respawnDelayBoxText.text;
			newString = "Respawn Delay: " + curRespawnDelay.ToString("#0");
			respawnDelayBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 35:
			curRespawnShieldDuration = Mathf.Clamp( curRespawnShieldDuration + (decrease ? -1 : 1) * (jump?10:1), 0f, 30f );
			advancedOptionsSlider.value = (curRespawnShieldDuration) / 30f;
			previousString = respawnShieldDurationBoxText.text;
			newString = "Respawn Shield Duration: " + curRespawnShieldDuration.ToString("#0");
			respawnShieldDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 36:
			// The upper bound is the constant MAX_POWERUP_SPAWN_INTERVAL, but the slider divides
			// by a literal 298 above the minimum of 2. The knob therefore reaches 1 only when that
			// constant is 300, so changing one means changing the other.
			curPowerupSpawnInterval = Mathf.Clamp( curPowerupSpawnInterval + (decrease ? -1 : 1) * (jump?10:1), 2f, MAX_POWERUP_SPAWN_INTERVAL);
			advancedOptionsSlider.value = (curPowerupSpawnInterval - 2f) / 298f;
			previousString = powerupSpawnIntervalBoxText.text;
			newString = "Powerup Spawn Interval: " + curPowerupSpawnInterval.ToString("#0");
			powerupSpawnIntervalBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 37:
			// Range 0 to 4 with whole steps, so a jump of 10 always lands on a bound; for example,
			// 1 + 10 clamps to 4.
			curPowerupSpawns = Mathf.Clamp( curPowerupSpawns + (decrease ? -1 : 1) * (jump?10:1), 0, 4f);
			advancedOptionsSlider.value = curPowerupSpawns / 4;
			previousString = powerupSpawnsBoxText.text;
			newString = "Powerup Spawns: " + curPowerupSpawns.ToString("#0");
			powerupSpawnsBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 71:
			// Cases are matched by value, not by order, so 71 placed between 37 and 38 behaves
			// like any other case.
			curForceMultiplier = Mathf.Clamp( curForceMultiplier + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0f, 5f );
			advancedOptionsSlider.value = curForceMultiplier / 5;
			previousString = forceMultiplierBoxText.text;
			newString = "Force Multiplier: " + curForceMultiplier.ToString("0.#");
			forceMultiplierBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 38:
			curDamageDealtPowerupDuration = Mathf.Clamp( curDamageDealtPowerupDuration + (decrease ? -1f : 1f) * (jump?10:1), 1f, 60f );
			advancedOptionsSlider.value = (curDamageDealtPowerupDuration - 1f) / 59f;
			previousString = damageDealtPowerupDurationBoxText.text;
			newString = "Damage Powerup Duration: " + curDamageDealtPowerupDuration.ToString("#0");
			damageDealtPowerupDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 39:
			curDamageDealtPowerupPotency = Mathf.Clamp( curDamageDealtPowerupPotency + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0f, 10f );
			advancedOptionsSlider.value = (curDamageDealtPowerupPotency) / 10f;
			previousString = damageDealtPowerupPotencyBoxText.text;
			newString = "Damage Powerup Potency: " + curDamageDealtPowerupPotency.ToString("0.#");
			damageDealtPowerupPotencyBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 40:
			curDamageTakenPowerupDuration = Mathf.Clamp( curDamageTakenPowerupDuration + (decrease ? -1f : 1f) * (jump?10:1), 1f, 60f );
			advancedOptionsSlider.value = (curDamageTakenPowerupDuration - 1f) / 59f;
			previousString = damageTakenPowerupDurationBoxText.text;
			newString = "Endurance Powerup Duration: " + curDamageTakenPowerupDuration.ToString("#0");
			damageTakenPowerupDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 41:
			curDamageTakenPowerupPotency = Mathf.Clamp( curDamageTakenPowerupPotency + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0f, 10f );
			advancedOptionsSlider.value = (curDamageTakenPowerupPotency) / 10f;
			previousString = damageTakenPowerupPotencyBoxText.text;
			newString = "Endurance Powerup Potency: " + curDamageTakenPowerupPotency.ToString("0.#");
			damageTakenPowerupPotencyBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 42:
			curMoveSpeedPowerupDuration = Mathf.Clamp( curMoveSpeedPowerupDuration + (decrease ? -1 : 1) * (jump?10:1), 1f, 60f );
			advancedOptionsSlider.value = (curMoveSpeedPowerupDuration - 1f) / 59f;
			previousString = moveSpeedPowerupDurationBoxText.text;
			newString = "Mv. Spd. Powerup Duration: " + curMoveSpeedPowerupDuration.ToString("#0");
			moveSpeedPowerupDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 43:
			curMoveSpeedPowerupPotency = Mathf.Clamp( curMoveSpeedPowerupPotency + (decrease ? -1 : 1) * (jump?10:1), 1f, 10f );
			advancedOptionsSlider.value = (curMoveSpeedPowerupPotency - 1f) / 9f;
			previousString = moveSpeedPowerupPotencyBoxText.text;
			newString = "Mv. Spd. Powerup Potency: " + curMoveSpeedPowerupPotency.ToString("#0");
			moveSpeedPowerupPotencyBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 44:
			curThrowSpeedPowerupDuration = Mathf.Clamp( curThrowSpeedPowerupDuration + (decrease ? -1 : 1) * (jump?10:1), 1f, 60f );
			advancedOptionsSlider.value = (curThrowSpeedPowerupDuration - 1f) / 59f;
			previousString = throwSpeedPowerupDurationBoxText.text;
			newString = "Thr. Spd. Powerup Duration: " + curThrowSpeedPowerupDuration.ToString("#0");
			throwSpeedPowerupDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 45:
			curThrowSpeedPowerupPotency = Mathf.Clamp( curThrowSpeedPowerupPotency + (decrease ? -1 : 1) * (jump?10:1), 1f, 60f );
			advancedOptionsSlider.value = (curThrowSpeedPowerupPotency - 1f) / 59f;
			previousString = throwSpeedPowerupPotencyBoxText.text;
			newString = "Thr. Spd. Powerup Potency: " + curThrowSpeedPowerupPotency.ToString("#0");
			throwSpeedPowerupPotencyBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 72:
			curHitCredit = Mathf.Clamp( curHitCredit + (decrease ? -1 : 1) * (jump?10:1), 0f, 20.0f);
			advancedOptionsSlider.value = curHitCredit / 20;
			previousString = hitCreditBoxText.text;
			newString = "Hit Credit: " + curHitCredit.ToString("#0");
			hitCreditBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 73:
			curKillCredit = Mathf.Clamp( curKillCredit + (decrease ? -1 : 1) * (jump?10:1), 0f, 20.0f );
			advancedOptionsSlider.value = curKillCredit / 20;
			previousString = killCreditBoxText.text;
			newString = "Kill Credit: " + curKillCredit.ToString("#0");
			killCreditBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 54:
			curDamageUpgradeCost = Mathf.Clamp( curDamageUpgradeCost + (decrease ? -1f : 1f) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curDamageUpgradeCost - 1f) / 49f;
			previousString = damageUpgradeCostBoxText.text;
			newString = "Damage Upgrade Cost: " + curDamageUpgradeCost.ToString("#0");
			damageUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 55:
			curThrowSpeedUpgradeCost = Mathf.Clamp( curThrowSpeedUpgradeCost + (decrease ? -1f : 1f) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curThrowSpeedUpgradeCost - 1f) / 49f;
			previousString = throwSpeedUpgradeCostBoxText.text;
			newString = "Thr. Spd. Upgrade Cost: " + curThrowSpeedUpgradeCost.ToString("#0");
			throwSpeedUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 56:
			curSprintUpgradeCost = Mathf.Clamp( curSprintUpgradeCost + (decrease ? -1f : 1f) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curSprintUpgradeCost - 1f) / 49f;
			previousString = sprintUpgradeCostBoxText.text;
			newString = "Sprint Upgrade Cost: " + curSprintUpgradeCost.ToString("#0");
			sprintUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 57:
			curMoveSpeedUpgradeCost = Mathf.Clamp( curMoveSpeedUpgradeCost + (decrease ? -1f : 1f) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curMoveSpeedUpgradeCost - 1f) / 49f;
			previousString = moveSpeedUpgradeCostBoxText.text;
			newString = "Mv. Spd. Upgrade Cost: " + curMoveSpeedUpgradeCost.ToString("#0");
			moveSpeedUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 58:
			curHealthUpgradeCost = Mathf.Clamp( curHealthUpgradeCost + (decrease ? -1 : 1) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curHealthUpgradeCost - 1f) / 49f;
			previousString = healthUpgradeCostBoxText.text;
			newString = "Health Upgrade Cost: " + curHealthUpgradeCost.ToString("#0");
			healthUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 59:
			curOffensiveAbilityUpgradeCost = Mathf.Clamp( curOffensiveAbilityUpgradeCost + (decrease ? -1 : 1) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curOffensiveAbilityUpgradeCost - 1f) / 49f;
			previousString = offensiveAbilityUpgradeCostBoxText.text;
			newString = "Off. Abil. Upgrade Cost: " + curOffensiveAbilityUpgradeCost.ToString("#0");
			offensiveAbilityUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 60:
			curDefensiveAbilityUpgradeCost = Mathf.Clamp( curDefensiveAbilityUpgradeCost + (decrease ? -1 : 1) * (jump?10:1), 1, 50 );
			advancedOptionsSlider.value = (curDefensiveAbilityUpgradeCost - 1f) / 49f;
			previousString = defensiveAbilityUpgradeCostBoxText.text;
			newString = "Def. Abil. Upgrade Cost: " + curDefensiveAbilityUpgradeCost.ToString("#0");
			defensiveAbilityUpgradeCostBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 74:
			// The range is 0 to 1, so a jump step of 1.0 goes straight to an end; for example, 0.3
			// + 1.0 clamps to 1 and 0.3 - 1.0 clamps to 0.
			curFrostballSlowAmount = Mathf.Clamp( curFrostballSlowAmount + (decrease ? -0.1f : 0.1f) * (jump?10:1), 0f, 1 );
			advancedOptionsSlider.value = (curFrostballSlowAmount) / 1f;
			previousString = frostballSlowAmountBoxText.text;
			newString = "Frostball Slow Multiplier: " + curFrostballSlowAmount.ToString("0.#");
			frostballSlowAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 75:
			curFrostballSlowDuration = Mathf.Clamp( curFrostballSlowDuration + (decrease ? -1 : 1) * (jump?10:1), 1, 60 );
			advancedOptionsSlider.value = (curFrostballSlowDuration - 1f) / 59f;
			previousString = frostballSlowDurationBoxText.text;
			newString = "Frostball Slow Duration: " + curFrostballSlowDuration.ToString("#0");
			frostballSlowDurationBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 76:
			// Steps are whole numbers even though the label uses "0.#", so a value that starts
			// whole is shown as a whole number such as 4.
			curDeathballDamageMultiplier = Mathf.Clamp( curDeathballDamageMultiplier + (decrease ? -1 : 1) * (jump?10:1), 1, 10 );
			advancedOptionsSlider.value = (curDeathballDamageMultiplier - 1f) / 9f;
			previousString = deathballDamageMultiplierBoxText.text;
			newString = "Deathball Damage Multiplier: " + curDeathballDamageMultiplier.ToString("0.#");
			deathballDamageMultiplierBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 61:
			curDamageUpgradeAmount = Mathf.Clamp( curDamageUpgradeAmount + (decrease ? -1 : 1) * (jump?10:1), 1f, 10f );
			advancedOptionsSlider.value = (curDamageUpgradeAmount - 1f) / 9f;
			previousString = damageUpgradeAmountBoxText.text;
			newString = "Damage Upgrade Amount: " + curDamageUpgradeAmount.ToString("#0");
			damageUpgradeAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 62:
			curThrowSpeedUpgradeAmount = Mathf.Clamp( curThrowSpeedUpgradeAmount + (decrease ? -1 : 1) * (jump?10:1), 1, 30 );
			advancedOptionsSlider.value = (curThrowSpeedUpgradeAmount - 1f) / 29f;
			previousString = throwSpeedUpgradeAmountBoxText.text;
			newString = "Thr. Spd. Upgrade Amount: " + curThrowSpeedUpgradeAmount.ToString("#0");
			throwSpeedUpgradeAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 63:
			curSprintUpgradeAmount = Mathf.Clamp( curSprintUpgradeAmount + (decrease ? -1 : 1) * (jump?10:1), 1, 30 );
			advancedOptionsSlider.value = (curSprintUpgradeAmount - 1f) / 29f;
			previousString = sprintUpgradeAmountBoxText.text;
			newString = "Sprint Upgrade Amount: " + curSprintUpgradeAmount.ToString("#0");
			sprintUpgradeAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 64:
			curMoveSpeedUpgradeAmount = Mathf.Clamp( curMoveSpeedUpgradeAmount + (decrease ? -1 : 1) * (jump?10:1), 1, 10 );
			advancedOptionsSlider.value = (curMoveSpeedUpgradeAmount - 1f) / 9f;
			previousString = moveSpeedUpgradeAmountBoxText.text;
			newString = "Mv. Spd. Upgrade Amount: " + curMoveSpeedUpgradeAmount.ToString("#0");
			moveSpeedUpgradeAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 65:
			curHealthUpgradeAmount = Mathf.Clamp( curHealthUpgradeAmount + (decrease ? -1 : 1) * (jump?10:1), 1, 5 );
			advancedOptionsSlider.value = (curHealthUpgradeAmount - 1f) / 4f;
			previousString = healthUpgradeAmountBoxText.text;
			newString = "Health Upgrade Amount: " + curHealthUpgradeAmount.ToString("#0");
			healthUpgradeAmountBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 66:
			// Max-upgrade options allow 0, so their slider is value / 50 with no offset; 25 reads
			// 0.5.
			curDamageMaxUpgrades = Mathf.Clamp( curDamageMaxUpgrades + (decrease ? -1 : 1) * (jump?10:1), 0f, 50f );
			advancedOptionsSlider.value = (curDamageMaxUpgrades) / 50f;
			previousString = damageMaxUpgradesBoxText.text;
			newString = "Damage Max Upgrades: " + curDamageMaxUpgrades.ToString("#0");
			damageMaxUpgradesBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 67:
			curThrowSpeedMaxUpgrades = Mathf.Clamp( curThrowSpeedMaxUpgrades + (decrease ? -1 : 1) * (jump?10:1), 0, 50 );
			advancedOptionsSlider.value = (curThrowSpeedMaxUpgrades) / 50f;
			previousString = throwSpeedMaxUpgradesBoxText.text;
			newString = "Thr. Spd. Max Upgrades: " + curThrowSpeedMaxUpgrades.ToString("#0");
			throwSpeedMaxUpgradesBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 68:
			curSprintMaxUpgrades = Mathf.Clamp( curSprintMaxUpgrades + (decrease ? -1 : 1) * (jump?10:1), 0, 50 );
			advancedOptionsSlider.value = (curSprintMaxUpgrades) / 50f;
			previousString = sprintMaxUpgradesBoxText.text;
			newString = "Sprint Max Upgrades: " + curSprintMaxUpgrades.ToString("#0");
			sprintMaxUpgradesBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 69:
			curMoveSpeedMaxUpgrades = Mathf.Clamp( curMoveSpeedMaxUpgrades + (decrease ? -1 : 1) * (jump?10:1), 0, 50 );
			advancedOptionsSlider.value = (curMoveSpeedMaxUpgrades) / 50f;
			previousString = moveSpeedMaxUpgradesBoxText.text;
			newString = "Mv. Spd. Max Upgrades: " + curMoveSpeedMaxUpgrades.ToString("#0");
			moveSpeedMaxUpgradesBoxText.text = newString;
			playSound = previousString != newString;
			break;
		case 70:
			curHealthMaxUpgrades = Mathf.Clamp( curHealthMaxUpgrades + (decrease ? -1 : 1) * (jump?10:1), 0, 50 );
			advancedOptionsSlider.value = (curHealthMaxUpgrades) / 50f;
			previousString = healthMaxUpgradesBoxText.text;
			newString = "Helath Max Upgrades: " + curHealthMaxUpgrades.ToString("#0");
			healthMaxUpgradesBoxText.text = newString;
			playSound = previousString != newString;
			break;
		}
		// Only signals that the visible value moved; playing any sound is left to the caller.
		return playSound;
	}

	/**
	 * Ensure that team match can be played
	 */
	bool IsValidTeams()
	{
		// Both flags must end true: a team match needs at least one human or bot on each side.
		bool team1 = false;
		bool team2 = false;
		for (int x = 0; x < 4; x++)
		{
			// IDs 0 to 3 count for the first team and 4 to 7 for the second; any value outside 0
			// to 7 counts for neither.
			if (playerID[x] >= 0 && playerID[x] < 4)
				team1 = true;
			else if (playerID[x] >= 4 && playerID[x] < 8)
				team2 = true;
		}
		// Bots are checked the same way, so a side made only of bots still counts. Example:
		// players {0, -1, -1, -1} with bots {5, -1, -1, -1} give true, while players {0, 1, 2, 3}
		// with no bot ID in 4..7 give false.
		for (int x = 0; x < 4; x++)
		{
			if (botID[x] >= 0 && botID[x] < 4)
				team1 = true;
			else if (botID[x] >= 4 && botID[x] < 8)
				team2 = true;
		}
		
		return team1 && team2;
	}
	
	/// <summary>
	/// Works like CursorPosition, except the cursor sits at the target's local origin instead of
	/// being offset by half its width and height, so the balls straddle that origin.
	/// </summary>
	void CursorPositionSlider(int cursorIndex, UIObject cursorTarget, bool positionCenter, bool controllerOffset)
	{
		// The parent is set first because the localPosition written next is measured in the new
		// parent's space. Setting the parent afterwards would keep the old world position and
		// discard the local one.
		cursor[cursorIndex].transform.parent = cursorTarget.client.transform;
		// With controllerOffset, cursors 0 to 3 shift by -1.5, -0.5, 0.5 and 1.5 times Ball 1's x
		// scale, spreading four cursors evenly about the center; z is fixed at -5.
		cursor[cursorIndex].transform.localPosition = new Vector3(0, 0, -5) + (controllerOffset ? new Vector3(cursor[cursorIndex].transform.Find("Ball 1").localScale.x * (cursorIndex - 1.5f), 0, 0) : Vector3.zero);
		// Stored per cursor index in currentCursorTarget, which both positioning methods update.
		currentCursorTarget[cursorIndex] = cursorTarget;
		GameObject ball = cursor[cursorIndex].transform.Find("Ball 1").gameObject;
		// The balls go just outside the target's edges. With width 100 and ball scale 10, Ball 1
		// sits at -50 - 6 = -56 and Ball 2 at 56. positionCenter puts both at the cursor's origin
		// instead.
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(-cursorTarget.width * 0.5f - ball.transform.localScale.x * 0.6f, 0, 0);
		ball = cursor[cursorIndex].transform.Find("Ball 2").gameObject;
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(cursorTarget.width * 0.5f + ball.transform.localScale.x * 0.6f, 0, 0);
	}

	/**
	 * @param positionCenter if true, the cursor will be in the center of the target and not on either side of the target.
	 */
	void CursorPosition(int cursorIndex, UIObject cursorTarget, bool positionCenter = false, bool controllerOffset = false)
	{
		cursor[cursorIndex].transform.parent = cursorTarget.client.transform;
		// The base offset of half the width right and half the height down puts the cursor in the
		// middle of a target whose local origin is its top-left corner. For example, a 200 by 40
		// target gives (100, -20, -5) before any controller offset.
		cursor[cursorIndex].transform.localPosition = new Vector3(cursorTarget.width * 0.5f, -cursorTarget.height * 0.5f, -5) + (controllerOffset ? new Vector3(cursor[cursorIndex].transform.Find("Ball 1").localScale.x * (cursorIndex - 1.5f), 0, 0) : Vector3.zero);
		currentCursorTarget[cursorIndex] = cursorTarget;
		GameObject ball = cursor[cursorIndex].transform.Find("Ball 1").gameObject;
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(-cursorTarget.width * 0.5f - ball.transform.localScale.x * 0.6f, 0, 0);
		ball = cursor[cursorIndex].transform.Find("Ball 2").gameObject;
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(cursorTarget.width * 0.5f + ball.transform.localScale.x * 0.6f, 0, 0);
	}
	
	void CursorScale(GameObject cursorCenter, float scale)
	{
		// x takes the values 1 and 2 to match the child objects named "Ball 1" and "Ball 2".
		for (int x = 1; x < 3; x++)
		{
			// The ratio scale / current x scale must be taken before localScale is overwritten
			// below, or it would always be 1. Example: going from 0.5 to 1.0 passes a multiplier
			// of 2 to the particle values.
			GameObject ball = cursorCenter.transform.Find("Ball " + x).gameObject;
			//multiply all our current values by the ScaleMultiplier
			ball.GetComponent<ParticleHandler>().ChangeValuesScaleMultiplier(scale / ball.transform.localScale.x);
			//update the scale of the current particle
			ball.transform.localScale = Vector3.one * scale;
		}
	}

	//Returns true if the specified spot is taken
	bool CheckSpotTaken(UIObject claimButton)
	{
		// Only the four claim screen buttons map to a spot, by their index in claimScreenButton,
		// and the matching spotTaken entry is returned.
		for (int x = 0; x < 4; x++)
		{
			if (claimButton == claimScreenButton[x])
			{
				return spotTaken[x];
			}
		}
		//index == 4, always taken
        return true;
	}

	/**
	 * @return true if this object is a node - THIS DOES NOT INCLUDE GAME NODES FROM THE CLAIM SCREEN
	 */
	bool IsNode(UIObject node)
	{
		// Compares against the five claim node buttons only; any other UIObject gives false.
		if (node == leftClaimNodeButton || node == rightClaimNodeButton || node == topClaimNodeButton || node == bottomClaimNodeButton || node == centerClaimNodeButton)
			return true;
		return false;
	}

	public void HackStartGame()
	{
	}

	/// <summary>
	/// Moves the map, team, round type, player count, bot and player widgets to the same (1, 1)
	/// spot through positionFromTopLeft.
	/// </summary>
	public void ClearScreen()
	{
		map1.positionFromTopLeft(1, 1);
		map2.positionFromTopLeft(1, 1);
		teamSelectionBox.positionFromTopLeft(1, 1);
		mapSelectionBox.positionFromTopLeft(1, 1);
		roundTypeBox.positionFromTopLeft (1, 1);
		numPlayersBox.positionFromTopLeft(1, 1);
		// Bot boxes are moved for all four slots, player boxes only for indexes below numPlayers;
		// the loop still stops at 4 if numPlayers is larger.
		for (int x = 0; x < 4; x++)
		{
			botSideBox[x].positionFromTopLeft(1, 1);
			botClassBox[x].positionFromTopLeft(1, 1);
			if (x < numPlayers)
			{
				playerSideBox[x].positionFromTopLeft(1, 1);
				// Only the background for each player's chosen class, playerClass[x], is moved;
				// that player's other class icons keep their positions.
				classIconBackground[x, playerClass[x]].positionFromTopLeft(1, 1);
			}
		}
	}
}
