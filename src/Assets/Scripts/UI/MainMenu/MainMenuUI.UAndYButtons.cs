/*
 * Handles the U and Y gamepad buttons on the main menu, and restores advanced match options to
 * built-in or saved values. U opens the advanced options profile manager from the advanced options
 * screen, but only once OuyaSDK reports the game as unlocked. Y resets the single option under the
 * player's cursor to its default, rewrites that option's label, plays a sound only if the label
 * changed, and then updates the slider. SetDefaultValueForAdvancedOption resets one option by ID
 * and positions advancedOptionsSlider directly. LoadAdvancedOptionsProfile fills the option fields
 * either from fixed defaults or from PlayerPrefs keys prefixed with the profile name. The same
 * default numbers are written in four places, so changing one default means editing all four.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
	
	/// <summary>
	/// Handles U for one controller. It acts only while that controller's player is in the advanced
	/// options player state; in every other player state the call ends with no effect and no sound.
	/// </summary>
	public void UButtonPressed(int controller) {	
		// single-player-like controls when in the main menu
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE) {
			// In these menu-wide states there is a single cursor, so input from any pad is
			// processed as player 0. For example, pad 3 pressing U on the home screen reads
			// playerIgnoreInput[0] and playerState[0]. The remap must come before the ignore check
			// below, or that check would consult the wrong player's flag.
			controller = 0;
		}
	
		// not in the right state	
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller]) {
			return;
		}
		
		if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS) { // advanced options
			// A locked game cannot reach the profile manager: a toast explains why and the blocked
			// sound plays, and the early return keeps the forward sound from also playing.
			if (!OuyaSDK.IsGameUnlocked()) {
				SetToast(TOAST_ADVANCED_OPTIONS);
				soundSourcer.PlayBlocked();
				return;
			}
			
			// The forward sound plays after the transition, so it accompanies only the successful
			// path and never the blocked one above.
			EnterAdvancedOptionsProfileManager(controller);
			
			soundSourcer.PlayForward();
		}
	}
	
	/// <summary>
	/// Handles Y, which resets the option under the player's cursor to its default. It uses the
	/// same controller remap and input gating as U, but it makes no unlock check.
	/// </summary>
	public void YButtonPressed(int controller) {	
		// single-player-like controls when in the main menu
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE) {
			// Same remap as in UButtonPressed. Keep the state list identical in both methods so
			// that U and Y agree on which screens share one cursor.
			controller = 0;
		}
	
		// not in the right state	
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller]) {
			return;
		}
		
		// Y only acts in the advanced options player state. The cursor target's switchID tells
		// which option row is selected.
		if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS) { // advanced options
			// A switchID with no matching case changes no field, label or sound, but the slider
			// update after the switch still runs.
			switch (currentCursorTarget[controller].userData.switchID) {
				case 29:
					// This default must match case 29 of SetDefaultValueForAdvancedOption, the
					// Default profile, and the GetFloat fallback in LoadAdvancedOptionsProfile.
					curMoveSpeedMultiplier = 1.0f;
					
					// Concatenating a float calls float.ToString with the current culture. 1.0f
					// prints as "1", so the label becomes "Move Speed Multiplier: 1".
					var moveSpeedMultiplierBoxTextText = "Move Speed Multiplier: " + curMoveSpeedMultiplier;
					// The text is compared before it is assigned, so the sound below marks a
					// visible change. Pressing Y on an option already at its default leaves the
					// text equal and plays nothing. Because the comparison is on text rather than
					// on the float, two values that print alike also count as unchanged.
					var moveSpeedMultiplierBoxTextChanged = moveSpeedMultiplierBoxText.text != moveSpeedMultiplierBoxTextText;
					
					moveSpeedMultiplierBoxText.text = moveSpeedMultiplierBoxTextText;
					
					if (moveSpeedMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 30:
					// Throw speed resets to the same 1.0f as move speed, giving "Throw Speed
					// Multiplier: 1".
					curThrowSpeedMultiplier = 1.0f;
					
					var throwSpeedMultiplierBoxTextText = "Throw Speed Multiplier: " + curThrowSpeedMultiplier;
					var throwSpeedMultiplierBoxTextChanged = throwSpeedMultiplierBoxText.text != throwSpeedMultiplierBoxTextText;
					
					throwSpeedMultiplierBoxText.text = throwSpeedMultiplierBoxTextText;
					
					if (throwSpeedMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 31:
					// Sprint is the only speed multiplier here whose default is not 1. Under a
					// culture that uses a period as the decimal separator, the label reads "Sprint
					// Speed Multiplier: 1.5".
					curSprintSpeedMultiplier = 1.5f;
					
					var sprintSpeedMultiplierBoxTextText = "Sprint Speed Multiplier: " + curSprintSpeedMultiplier;
					var sprintSpeedMultiplierBoxTextChanged = sprintSpeedMultiplierBoxText.text != sprintSpeedMultiplierBoxTextText;
					
					sprintSpeedMultiplierBoxText.text = sprintSpeedMultiplierBoxTextText;
					
					if (sprintSpeedMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 32:
					// Regen resets to 1.0f, and its slider scale starts at 0 rather than at 0.1
					// like the speed multipliers.
					curSprintRegenMultiplier = 1.0f;
					
					var sprintRegenMultiplierBoxTextText = "Sprint Regen Multiplier: " + curSprintRegenMultiplier;
					var sprintRegenMultiplierBoxTextChanged = sprintRegenMultiplierBoxText.text != sprintRegenMultiplierBoxTextText;
					
					sprintRegenMultiplierBoxText.text = sprintRegenMultiplierBoxTextText;
					
					if (sprintRegenMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 34:
					// Row IDs are not contiguous (the switch goes from 32 to 34), so match cases
					// by ID and not by position.
					curRespawnDelay = 10.0f;
					
					var respawnDelayBoxTextText = "Respawn Delay: " + curRespawnDelay;
					var respawnDelayBoxTextChanged = respawnDelayBoxText.text != respawnDelayBoxTextText;
					
					respawnDelayBoxText.text = respawnDelayBoxTextText;
					
					if (respawnDelayBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 35:
					// After the reset the label reads "Respawn Shield Duration: 5".
					curRespawnShieldDuration = 5.0f;
					
					var respawnShieldDurationBoxTextText = "Respawn Shield Duration: " + curRespawnShieldDuration;
					var respawnShieldDurationBoxTextChanged = respawnShieldDurationBoxText.text != respawnShieldDurationBoxTextText;
					
					respawnShieldDurationBoxText.text = respawnShieldDurationBoxTextText;
					
					if (respawnShieldDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 36:
					curPowerupSpawnInterval = 20.0f;
					
					var powerupSpawnIntervalBoxTextText = "Powerup Spawn Interval: " + curPowerupSpawnInterval;
					var powerupSpawnIntervalBoxTextChanged = powerupSpawnIntervalBoxText.text != powerupSpawnIntervalBoxTextText;
					
					powerupSpawnIntervalBoxText.text = powerupSpawnIntervalBoxTextText;
					
					if (powerupSpawnIntervalBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 37:
					// The spawn count is held as a float, so 2.0f prints as "2".
					curPowerupSpawns = 2.0f;
					
					var powerupSpawnsBoxTextText = "Powerup Spawns: " + curPowerupSpawns;
					var powerupSpawnsBoxTextChanged = powerupSpawnsBoxText.text != powerupSpawnsBoxTextText;
					
					powerupSpawnsBoxText.text = powerupSpawnsBoxTextText;
					
					if (powerupSpawnsBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 38:
					curDamageDealtPowerupDuration = 10.0f;
					
					var damageDealtPowerupDurationBoxTextText = "Damage Powerup Duration: " + curDamageDealtPowerupDuration;
					var damageDealtPowerupDurationBoxTextChanged = damageDealtPowerupDurationBoxText.text != damageDealtPowerupDurationBoxTextText;
					
					damageDealtPowerupDurationBoxText.text = damageDealtPowerupDurationBoxTextText;

					if (damageDealtPowerupDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 39:
					curDamageDealtPowerupPotency = 1.5f;
					
					// This label is a fixed literal rather than built from
					// curDamageDealtPowerupPotency. It does not follow the field or the culture's
					// decimal separator, and a new default has to be typed here as well as
					// assigned above.
					var damageDealtPowerupPotencyBoxTextText = "Damage Powerup Potency: 1.5";
					var damageDealtPowerupPotencyBoxTextChanged = damageDealtPowerupPotencyBoxText.text != damageDealtPowerupPotencyBoxTextText;
					
					damageDealtPowerupPotencyBoxText.text = damageDealtPowerupPotencyBoxTextText;
					
					if (damageDealtPowerupPotencyBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 40:
					curDamageTakenPowerupDuration = 10.0f;
					
					var damageTakenPowerupDurationBoxTextText = "Endurance Powerup Duration: " + curDamageTakenPowerupDuration;
					var damageTakenPowerupDurationBoxTextChanged = damageTakenPowerupDurationBoxText.text != damageTakenPowerupDurationBoxTextText;

					damageTakenPowerupDurationBoxText.text = damageTakenPowerupDurationBoxTextText;

					if (damageTakenPowerupDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 41:
					curDamageTakenPowerupPotency = 0.5f;

					// Also a fixed literal. "0.5" must be edited by hand if
					// curDamageTakenPowerupPotency's default changes.
					var damageTakenPowerupPotencyBoxTextText = "Endurance Powerup Potency: 0.5";
					var damageTakenPowerupPotencyBoxTextChanged = damageTakenPowerupPotencyBoxText.text != damageTakenPowerupPotencyBoxTextText;
					
					damageTakenPowerupPotencyBoxText.text = damageTakenPowerupPotencyBoxTextText;
					
					if (damageTakenPowerupPotencyBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 42:
					curMoveSpeedPowerupDuration = 10.0f;
					
					// The comparison only suppresses the sound if this exact prefix, "Mv. Spd.",
					// is what the box already shows. A different prefix written elsewhere would
					// make every press count as a change.
					var moveSpeedPowerupDurationBoxTextText = "Mv. Spd. Powerup Duration: " + curMoveSpeedPowerupDuration;
					var moveSpeedPowerupDurationBoxTextChanged = moveSpeedPowerupDurationBoxText.text != moveSpeedPowerupDurationBoxTextText;

					moveSpeedPowerupDurationBoxText.text = moveSpeedPowerupDurationBoxTextText;
					
					if (moveSpeedPowerupDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 43:
					curMoveSpeedPowerupPotency = 1.0f;
					
					var moveSpeedPowerupPotencyBoxTextText = "Mv. Spd. Powerup Potency: " + curMoveSpeedPowerupPotency;
					var moveSpeedPowerupPotencyBoxTextChanged = moveSpeedPowerupPotencyBoxText.text != moveSpeedPowerupPotencyBoxTextText;
					
					moveSpeedPowerupPotencyBoxText.text = moveSpeedPowerupPotencyBoxTextText;
					
					if (moveSpeedPowerupPotencyBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 44:
					curThrowSpeedPowerupDuration = 10.0f;
					
					var throwSpeedPowerupDurationBoxTextText = "Thr. Spd. Powerup Duration: " + curThrowSpeedPowerupDuration;
					var throwSpeedPowerupDurationBoxTextChanged = throwSpeedPowerupDurationBoxText.text != throwSpeedPowerupDurationBoxTextText;
					
					throwSpeedPowerupDurationBoxText.text = throwSpeedPowerupDurationBoxTextText;
					
					if (throwSpeedPowerupDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 45:
					// Throw speed potency defaults to 5, unlike the move speed potency of 1 just
					// above.
					curThrowSpeedPowerupPotency = 5.0f;
					
					var throwSpeedPowerupPotencyBoxTextText = "Thr. Spd. Powerup Potency: " + curThrowSpeedPowerupPotency;
					var throwSpeedPowerupPotencyBoxTextChanged = throwSpeedPowerupPotencyBoxText.text != throwSpeedPowerupPotencyBoxTextText;
					
					throwSpeedPowerupPotencyBoxText.text = throwSpeedPowerupPotencyBoxTextText;
					
					if (throwSpeedPowerupPotencyBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				// No case exists for IDs 46 to 53, so the upgrade-cost rows start at 54.
				case 54:
					curDamageUpgradeCost = 5.0f;
					
					var damageUpgradeCostBoxTextText = "Damage Upgrade Cost: " + curDamageUpgradeCost;
					var damageUpgradeCostBoxTextChanged = damageUpgradeCostBoxText.text != damageUpgradeCostBoxTextText;

					damageUpgradeCostBoxText.text = damageUpgradeCostBoxTextText;
					
					if (damageUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 55:
					curThrowSpeedUpgradeCost = 4.0f;
					
					var throwSpeedUpgradeCostBoxTextText = "Thr. Spd. Upgrade Cost: " + curThrowSpeedUpgradeCost;
					var throwSpeedUpgradeCostBoxTextChanged = throwSpeedUpgradeCostBoxText.text != throwSpeedUpgradeCostBoxTextText;
					
					throwSpeedUpgradeCostBoxText.text = throwSpeedUpgradeCostBoxTextText;

					if (throwSpeedUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 56:
					// Sprint and health upgrade costs share the lowest default cost, 2.
					curSprintUpgradeCost = 2.0f;
					
					var sprintUpgradeCostBoxTextText = "Sprint Upgrade Cost: " + curSprintUpgradeCost;
					var sprintUpgradeCostBoxTextChanged = sprintUpgradeCostBoxText.text != sprintUpgradeCostBoxTextText;

					sprintUpgradeCostBoxText.text = sprintUpgradeCostBoxTextText;
					
					if (sprintUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 57:
					curMoveSpeedUpgradeCost = 3.0f;
					
					var moveSpeedUpgradeCostBoxTextText = "Mv. Spd. Upgrade Cost: " + curMoveSpeedUpgradeCost;
					var moveSpeedUpgradeCostBoxTextChanged = moveSpeedUpgradeCostBoxText.text != moveSpeedUpgradeCostBoxTextText;
					
					moveSpeedUpgradeCostBoxText.text = moveSpeedUpgradeCostBoxTextText;
					
					if (moveSpeedUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 58:
					curHealthUpgradeCost = 2.0f;
					
					var healthUpgradeCostBoxTextText = "Health Upgrade Cost: " + curHealthUpgradeCost;
					var healthUpgradeCostBoxTextChanged = healthUpgradeCostBoxText.text != healthUpgradeCostBoxTextText;

					healthUpgradeCostBoxText.text = healthUpgradeCostBoxTextText;
					
					if (healthUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 59:
					curOffensiveAbilityUpgradeCost = 3.0f;
					
					var offensiveAbilityUpgradeCostBoxTextText = "Off. Abil. Upgrade Cost: " + curOffensiveAbilityUpgradeCost;
					var offensiveAbilityUpgradeCostBoxTextChanged = offensiveAbilityUpgradeCostBoxText.text != offensiveAbilityUpgradeCostBoxTextText;
					
					offensiveAbilityUpgradeCostBoxText.text = offensiveAbilityUpgradeCostBoxTextText;
					
					if (offensiveAbilityUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 60:
					curDefensiveAbilityUpgradeCost = 3.0f;
					
					var defensiveAbilityUpgradeCostBoxTextText = "Def. Abil. Upgrade Cost: " + curDefensiveAbilityUpgradeCost;
					var defensiveAbilityUpgradeCostBoxTextChanged = defensiveAbilityUpgradeCostBoxText.text != defensiveAbilityUpgradeCostBoxTextText;

					defensiveAbilityUpgradeCostBoxText.text = defensiveAbilityUpgradeCostBoxTextText;
					
					if (defensiveAbilityUpgradeCostBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 61:
					// Upgrade amounts run from 61 to 65; all default to 1 except throw speed at 5.
					curDamageUpgradeAmount = 1.0f;
					
					var damageUpgradeAmountBoxTextText = "Damage Upgrade Amount: " + curDamageUpgradeAmount;
					var damageUpgradeAmountBoxTextChanged = damageUpgradeAmountBoxText.text != damageUpgradeAmountBoxTextText;

					damageUpgradeAmountBoxText.text = damageUpgradeAmountBoxTextText;
					
					if (damageUpgradeAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 62:
					curThrowSpeedUpgradeAmount = 5.0f;
					
					var throwSpeedUpgradeAmountBoxTextText = "Thr. Spd. Upgrade Amount: " + curThrowSpeedUpgradeAmount;
					var throwSpeedUpgradeAmountBoxTextChanged = throwSpeedUpgradeAmountBoxText.text != throwSpeedUpgradeAmountBoxTextText;
					
					throwSpeedUpgradeAmountBoxText.text = throwSpeedUpgradeAmountBoxTextText;

					if (throwSpeedUpgradeAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 63:
					curSprintUpgradeAmount = 1.0f;
					
					var sprintUpgradeAmountBoxTextText = "Sprint Upgrade Amount: " + curSprintUpgradeAmount;
					var sprintUpgradeAmountBoxTextChanged = sprintUpgradeAmountBoxText.text != sprintUpgradeAmountBoxTextText;

					sprintUpgradeAmountBoxText.text = sprintUpgradeAmountBoxTextText;
					
					if (sprintUpgradeAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 64:
					curMoveSpeedUpgradeAmount = 1.0f;

					var moveSpeedUpgradeAmountBoxTextText = "Mv. Spd. Upgrade Amount: " + curMoveSpeedUpgradeAmount;
					var moveSpeedUpgradeAmountBoxTextChanged = moveSpeedUpgradeAmountBoxText.text != moveSpeedUpgradeAmountBoxTextText;
					
					moveSpeedUpgradeAmountBoxText.text = moveSpeedUpgradeAmountBoxTextText;
					
					if (moveSpeedUpgradeAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 65:
					curHealthUpgradeAmount = 1.0f;
					
					var healthUpgradeAmountBoxTextText = "Health Upgrade Amount: " + curHealthUpgradeAmount;
					var healthUpgradeAmountBoxTextChanged = healthUpgradeAmountBoxText.text != healthUpgradeAmountBoxTextText;

					healthUpgradeAmountBoxText.text = healthUpgradeAmountBoxTextText;

					if (healthUpgradeAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 66:
					// Max-upgrade counts are floats; 2.0f prints as "2" in the label.
					curDamageMaxUpgrades = 2.0f;
					
					var damageMaxUpgradesBoxTextText = "Damage Max Upgrades: " + curDamageMaxUpgrades;
					var damageMaxUpgradesBoxTextChanged = damageMaxUpgradesBoxText.text != damageMaxUpgradesBoxTextText;

					damageMaxUpgradesBoxText.text = damageMaxUpgradesBoxTextText;

					if (damageMaxUpgradesBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 67:
					curThrowSpeedMaxUpgrades = 3.0f;
					
					var throwSpeedMaxUpgradesBoxTextText = "Thr. Spd. Max Upgrades: " + curThrowSpeedMaxUpgrades;
					var throwSpeedMaxUpgradesBoxTextChanged = throwSpeedMaxUpgradesBoxText.text != throwSpeedMaxUpgradesBoxTextText;
					
					throwSpeedMaxUpgradesBoxText.text = throwSpeedMaxUpgradesBoxTextText;

					if (throwSpeedMaxUpgradesBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 68:
					// Sprint and health share the highest max-upgrade default, 4.
					curSprintMaxUpgrades = 4.0f;
					
					var sprintMaxUpgradesBoxTextText = "Sprint Max Upgrades: " + curSprintMaxUpgrades;
					var sprintMaxUpgradesBoxTextChanged = sprintMaxUpgradesBoxText.text != sprintMaxUpgradesBoxTextText;

					sprintMaxUpgradesBoxText.text = sprintMaxUpgradesBoxTextText;

					if (sprintMaxUpgradesBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 69:
					curMoveSpeedMaxUpgrades = 3.0f;
					
					var moveSpeedMaxUpgradesBoxTextText = "Mv. Spd. Max Upgrades: " + curMoveSpeedMaxUpgrades;
					var moveSpeedMaxUpgradesBoxTextChanged = moveSpeedMaxUpgradesBoxText.text != moveSpeedMaxUpgradesBoxTextText;
					
					moveSpeedMaxUpgradesBoxText.text = moveSpeedMaxUpgradesBoxTextText;

					if (moveSpeedMaxUpgradesBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 70:
					curHealthMaxUpgrades = 4.0f;
					
					var healthMaxUpgradesBoxTextText = "Health Max Upgrades: " + curHealthMaxUpgrades;
					var healthMaxUpgradesBoxTextChanged = healthMaxUpgradesBoxText.text != healthMaxUpgradesBoxTextText;

					healthMaxUpgradesBoxText.text = healthMaxUpgradesBoxTextText;
					
					if (healthMaxUpgradesBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;	
				case 71:
					// Case order does not matter to a switch. ID 71 sits after the upgrade rows
					// here but among the match rules in SetDefaultValueForAdvancedOption.
					curForceMultiplier = 1.0f;
					
					var forceMultiplierBoxTextText = "Force Multiplier: " + curForceMultiplier;
					var forceMultiplierBoxTextChanged = forceMultiplierBoxText.text != forceMultiplierBoxTextText;

					forceMultiplierBoxText.text = forceMultiplierBoxTextText;
					
					if (forceMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;				
				case 72:
					// Hit and kill credit both reset to 1 and share the 0-to-20 slider scale.
					curHitCredit = 1.0f;
					
					var hitCreditBoxTextText = "Hit Credit: " + curHitCredit;
					var hitCreditBoxTextChanged = hitCreditBoxText.text != hitCreditBoxTextText;

					hitCreditBoxText.text = hitCreditBoxTextText;
					
					if (hitCreditBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 73:
					curKillCredit = 1.0f;
					
					var killCreditBoxTextText = "Kill Credit: " + curKillCredit;
					var killCreditBoxTextChanged = killCreditBoxText.text != killCreditBoxTextText;
					
					killCreditBoxText.text = killCreditBoxTextText;

					if (killCreditBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 74:
					curFrostballSlowAmount = 0.6f;
					
					// Fixed literal again, so a changed curFrostballSlowAmount default needs this
					// text edited too.
					var frostballSlowAmountBoxTextText = "Frostball Slow Multiplier: 0.6";
					var frostballSlowAmountBoxTextChanged = frostballSlowAmountBoxText.text != frostballSlowAmountBoxTextText;

					frostballSlowAmountBoxText.text = frostballSlowAmountBoxTextText;

					if (frostballSlowAmountBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 75:
					// Frostball slow duration uses 7, not the 10 shared by the powerup durations.
					curFrostballSlowDuration = 7.0f;
					
					var frostballSlowDurationBoxTextText = "Frostball Slow Duration: " + curFrostballSlowDuration;
					var frostballSlowDurationBoxTextChanged = frostballSlowDurationBoxText.text != frostballSlowDurationBoxTextText;
					
					frostballSlowDurationBoxText.text = frostballSlowDurationBoxTextText;

					if (frostballSlowDurationBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
				case 76:
					curDeathballDamageMultiplier = 3.0f;
					
					var deathballDamageMultiplierBoxTextText = "Deathball Damage Multiplier: " + curDeathballDamageMultiplier;
					var deathballDamageMultiplierBoxTextChanged = deathballDamageMultiplierBoxText.text != deathballDamageMultiplierBoxTextText;
					
					deathballDamageMultiplierBoxText.text = deathballDamageMultiplierBoxTextText;

					if (deathballDamageMultiplierBoxTextChanged) {
						soundSourcer.PlayForward();
					}
					break;
			}
			
			// Called for every switchID, matched or not, after the field and label are updated, so
			// it sees the reset value.
			UpdateAdvancedSliderPosition(controller);
		}
	}
	
	/// <summary>
	/// Resets one option by ID and moves advancedOptionsSlider to match, using (value - lo) / span,
	/// which gives 0 at lo and 1 at lo + span. Unlike the Y handler, it does not touch the label or
	/// play a sound. Unknown IDs leave everything unchanged.
	/// </summary>
	private void SetDefaultValueForAdvancedOption(int advancedOptionID) {
		switch (advancedOptionID) {
			case 29:
				curMoveSpeedMultiplier = 1.0f;

				// Range 0.1 to 3.0: (1.0 - 0.1) / 2.9 = 0.9 / 2.9 ≈ 0.31.
				advancedOptionsSlider.value = (curMoveSpeedMultiplier - 0.1f) / 2.9f;
				break;
			case 30:
				curThrowSpeedMultiplier = 1.0f;
	
				advancedOptionsSlider.value = (curThrowSpeedMultiplier - 0.1f) / 2.9f;
				break;
			case 31:
				curSprintSpeedMultiplier = 1.5f;
			
				// (1.5 - 0.1) / 2.9 = 1.4 / 2.9 ≈ 0.483.
				advancedOptionsSlider.value = (curSprintSpeedMultiplier - 0.1f) / 2.9f;
				break;
			case 32:
				curSprintRegenMultiplier = 1.0f;
		
				// Range 0 to 10 with no offset: 1.0 / 10 = 0.1.
				advancedOptionsSlider.value = curSprintRegenMultiplier / 10.0f;
				break;
			case 34:
				curRespawnDelay = 10;
				
				// Range 1 to 30: (10 - 1) / 29 = 9/29 ≈ 0.31. The 29.0f divisor keeps the division
				// in floating point.
				advancedOptionsSlider.value = (curRespawnDelay - 1) / 29.0f;
				break;
			case 35:
				curRespawnShieldDuration = 5;
				
				// Range 0 to 30: 5 / 30 ≈ 0.167.
				advancedOptionsSlider.value = curRespawnShieldDuration / 30.0f;
				break;
			case 36:
				curPowerupSpawnInterval = 20.0f;

				// Range 2 to 300: (20 - 2) / 298 = 18/298 ≈ 0.060, so the default sits near the
				// left end.
				advancedOptionsSlider.value = (curPowerupSpawnInterval - 2.0f) / 298.0f;
				break;
			case 37:
				curPowerupSpawns = 2.0f;
				
				// Range 0 to 4: 2 / 4 = 0.5, the midpoint.
				advancedOptionsSlider.value = curPowerupSpawns / 4.0f;
				break;
			case 71:
				curForceMultiplier = 1.0f;
				
				// Range 0 to 5: 1 / 5 = 0.2.
				advancedOptionsSlider.value = curForceMultiplier / 5.0f;
				break;
			case 38:
				curDamageDealtPowerupDuration = 10.0f;
			
				// Range 1 to 60, the duration scale also used for IDs 40, 42, 44 and 75: (10 - 1)
				// / 59 = 9/59 ≈ 0.153.
				advancedOptionsSlider.value = (curDamageDealtPowerupDuration - 1.0f) / 59.0f;
				break;
			case 39:
				curDamageDealtPowerupPotency = 1.5f;

				// Potency range 0 to 10: 1.5 / 10 = 0.15. ID 41 uses the same scale, giving 0.5 /
				// 10 = 0.05.
				advancedOptionsSlider.value = curDamageDealtPowerupPotency / 10.0f;
				break;
			case 40:
				curDamageTakenPowerupDuration = 10.0f;

				advancedOptionsSlider.value = (curDamageTakenPowerupDuration - 1.0f) / 59.0f;
				break;
			case 41:
				curDamageTakenPowerupPotency = 0.5f;
				
				advancedOptionsSlider.value = curDamageTakenPowerupPotency / 10.0f;
				break;
			case 42:
				curMoveSpeedPowerupDuration = 10.0f;
			
				advancedOptionsSlider.value = (curMoveSpeedPowerupDuration - 1.0f) / 59.0f;
				break;
			case 43:
				curMoveSpeedPowerupPotency = 1.0f;
			
				// Range 1 to 10. The default 1.0 is the minimum, so the slider goes to 0.
				advancedOptionsSlider.value = (curMoveSpeedPowerupPotency - 1.0f) / 9.0f;
				break;
			case 44:
				curThrowSpeedPowerupDuration = 10.0f;
			
				advancedOptionsSlider.value = (curThrowSpeedPowerupDuration - 1.0f) / 59.0f;
				break;
			case 45:
				curThrowSpeedPowerupPotency = 5.0f;

				// This uses the 1-to-60 scale rather than the 1-to-10 scale of ID 43: (5 - 1) / 59
				// = 4/59 ≈ 0.068.
				advancedOptionsSlider.value = (curThrowSpeedPowerupPotency - 1.0f) / 59.0f;
				break;
			case 72:
				curHitCredit = 1.0f;
				
				// Credit range 0 to 20: 1 / 20 = 0.05. Kill credit below uses the same scale.
				advancedOptionsSlider.value = curHitCredit / 20.0f;
				break;
			case 73:
				curKillCredit = 1.0f;

				advancedOptionsSlider.value = curKillCredit / 20.0f;
				break;
			case 54:
				curDamageUpgradeCost = 5.0f;
			
				// Upgrade-cost range 1 to 50 for IDs 54 to 60: (5 - 1) / 49 = 4/49 ≈ 0.082, and a
				// cost of 2 gives 1/49 ≈ 0.020.
				advancedOptionsSlider.value = (curDamageUpgradeCost - 1.0f) / 49.0f;
				break;
			case 55:
				curThrowSpeedUpgradeCost = 4.0f;
			
				advancedOptionsSlider.value = (curThrowSpeedUpgradeCost - 1.0f) / 49.0f;
				break;
			case 56:
				curSprintUpgradeCost = 2.0f;
				
				advancedOptionsSlider.value = (curSprintUpgradeCost - 1.0f) / 49.0f;
				break;
			case 57:
				curMoveSpeedUpgradeCost = 3.0f;

				advancedOptionsSlider.value = (curMoveSpeedUpgradeCost - 1.0f) / 49.0f;
				break;
			case 58:
				curHealthUpgradeCost = 2.0f;
			
				advancedOptionsSlider.value = (curHealthUpgradeCost - 1.0f) / 49.0f;
				break;
			case 59:
				curOffensiveAbilityUpgradeCost = 3.0f;
			
				advancedOptionsSlider.value = (curOffensiveAbilityUpgradeCost - 1.0f) / 49.0f;
				break;
			case 60:
				curDefensiveAbilityUpgradeCost = 3.0f;

				advancedOptionsSlider.value = (curDefensiveAbilityUpgradeCost - 1.0f) / 49.0f;
				break;
			case 74:
				curFrostballSlowAmount = 0.6f;

				// Range 0 to 1, so the slider value equals the amount itself, 0.6.
				advancedOptionsSlider.value = curFrostballSlowAmount / 1.0f;
				break;
			case 75:
				curFrostballSlowDuration = 7.0f;
				
				// (7 - 1) / 59 = 6/59 ≈ 0.102 on the shared 1-to-60 duration scale.
				advancedOptionsSlider.value = (curFrostballSlowDuration - 1.0f) / 59.0f;
				break;
			case 76:
				curDeathballDamageMultiplier = 3.0f;
				
				// Range 1 to 10: (3 - 1) / 9 = 2/9 ≈ 0.222.
				advancedOptionsSlider.value = (curDeathballDamageMultiplier - 1.0f) / 9.0f;
				break;
			case 61:
				curDamageUpgradeAmount = 1.0f;
				
				// A default of 1 on a scale starting at 1 puts the slider at 0; the same holds for
				// IDs 63 and 64.
				advancedOptionsSlider.value = (curDamageUpgradeAmount - 1.0f) / 9.0f;
				break;
			case 62:
				curThrowSpeedUpgradeAmount = 5.0f;
				
				// Range 1 to 30: (5 - 1) / 29 = 4/29 ≈ 0.138.
				advancedOptionsSlider.value = (curThrowSpeedUpgradeAmount - 1.0f) / 29.0f;
				break;
			case 63:
				curSprintUpgradeAmount = 1.0f;
				
				advancedOptionsSlider.value = (curSprintUpgradeAmount - 1.0f) / 29.0f;
				break;		
			case 64:
				curMoveSpeedUpgradeAmount = 1.0f;
				
				advancedOptionsSlider.value = (curMoveSpeedUpgradeAmount - 1.0f) / 9.0f;
				break;
			case 65:
				curHealthUpgradeAmount = 1.0f;
				
				// The narrowest range, 1 to 5; the default 1 gives 0.
				advancedOptionsSlider.value = (curHealthUpgradeAmount - 1.0f) / 4.0f;
				break;
			case 66:
				curDamageMaxUpgrades = 2.0f;
				
				// Max-upgrade range 0 to 50 for IDs 66 to 70: 2 / 50 = 0.04, 3 gives 0.06, and 4
				// gives 0.08.
				advancedOptionsSlider.value = curDamageMaxUpgrades / 50.0f;
				break;
			case 67:
				curThrowSpeedMaxUpgrades = 3.0f;
				
				advancedOptionsSlider.value = curThrowSpeedMaxUpgrades / 50.0f;
				break;
			case 68:
				curSprintMaxUpgrades = 4.0f;
				
				advancedOptionsSlider.value = curSprintMaxUpgrades / 50.0f;
				break;
			case 69:
				curMoveSpeedMaxUpgrades = 3.0f;
				
				advancedOptionsSlider.value = curMoveSpeedMaxUpgrades / 50.0f;
				break;
			case 70:
				curHealthMaxUpgrades = 4.0f;
				
				advancedOptionsSlider.value = curHealthMaxUpgrades / 50.0f;
				break;
		}
	}
	
	/// <summary>
	/// Writes the advanced option fields from a profile without touching the slider or labels.
	/// Default uses fixed values; the five numbered profiles read saved values, each falling back
	/// to that same default when its key is absent. Enum values outside these cases leave the
	/// fields as they were.
	/// </summary>
	private void LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile profile) {
		switch (profile) {
			case GameStats.AdvancedOptionsProfile.Default:
				// These values must stay in step with the Y handler,
				// SetDefaultValueForAdvancedOption and the GetFloat fallbacks below.
				curMoveSpeedMultiplier = 1.0f;
				curThrowSpeedMultiplier = 1.0f;
				curSprintSpeedMultiplier = 1.5f;
				curSprintRegenMultiplier = 1.0f;
				curRespawnDelay = 10;
				curRespawnShieldDuration = 5;
				curPowerupSpawnInterval = 20.0f;
				curPowerupSpawns = 2.0f;
				curForceMultiplier = 1.0f;
				curDamageDealtPowerupDuration = 10.0f;
				curDamageDealtPowerupPotency = 1.5f;
				curDamageTakenPowerupDuration = 10.0f;
				curDamageTakenPowerupPotency = 0.5f;
				curThrowSpeedPowerupDuration = 10.0f;
				curThrowSpeedPowerupPotency = 5.0f;
				curMoveSpeedPowerupDuration = 10.0f;
				curMoveSpeedPowerupPotency = 1.0f;
				curHitCredit = 1;
				curKillCredit = 1;
				curDamageUpgradeCost = 5.0f;
				curThrowSpeedUpgradeCost = 4.0f;
				curSprintUpgradeCost = 2.0f;
				curMoveSpeedUpgradeCost = 3.0f;
				curHealthUpgradeCost = 2.0f;
				curOffensiveAbilityUpgradeCost = 3.0f;
				curDefensiveAbilityUpgradeCost = 3.0f;
				curFrostballSlowAmount = 0.6f;
				curFrostballSlowDuration = 7.0f;
				curDeathballDamageMultiplier = 3.0f;
				curDamageUpgradeAmount = 1.0f;
				curThrowSpeedUpgradeAmount = 5.0f;
				curSprintUpgradeAmount = 1.0f;
				curMoveSpeedUpgradeAmount = 1.0f;
				curHealthUpgradeAmount = 1.0f;
				curDamageMaxUpgrades = 2.0f;
				curThrowSpeedMaxUpgrades = 3.0f;
				curSprintMaxUpgrades = 4.0f;
				curMoveSpeedMaxUpgrades = 3.0f;
				curHealthMaxUpgrades = 4.0f;
				break;
			// All five numbered profiles share one body. They differ only through
			// profile.ToString() in the key prefix.
			case GameStats.AdvancedOptionsProfile.Profile1:
			case GameStats.AdvancedOptionsProfile.Profile2:
			case GameStats.AdvancedOptionsProfile.Profile3:
			case GameStats.AdvancedOptionsProfile.Profile4:
			case GameStats.AdvancedOptionsProfile.Profile5:
				// Each key is the enum name, a colon and the field name, for example
				// "Profile1:curMoveSpeedMultiplier". A profile never saved returns each fallback,
				// so loading an empty slot yields the defaults. Renaming an enum member or a key
				// string stops existing saved values from being found.
				curMoveSpeedMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedMultiplier", 1.0f);
				curThrowSpeedMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedMultiplier", 1.0f);
				curSprintSpeedMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curSprintSpeedMultiplier", 1.5f);
				curSprintRegenMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curSprintRegenMultiplier", 1.0f);
				// The int fallback 10 is widened to the float parameter of GetFloat.
				curRespawnDelay = PlayerPrefs.GetFloat(profile.ToString() + ":curRespawnDelay", 10);
				curRespawnShieldDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curRespawnShieldDuration", 5);
				curPowerupSpawnInterval = PlayerPrefs.GetFloat(profile.ToString() + ":curPowerupSpawnInterval", 20.0f);
				curPowerupSpawns = PlayerPrefs.GetFloat(profile.ToString() + ":curPowerupSpawns", 2.0f);
				curForceMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curForceMultiplier", 1.0f);
				curDamageDealtPowerupDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageDealtPowerupDuration", 10.0f);
				curDamageDealtPowerupPotency = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageDealtPowerupPotency", 1.5f);
				curDamageTakenPowerupDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageTakenPowerupDuration", 10.0f);
				curDamageTakenPowerupPotency = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageTakenPowerupPotency", 0.5f);
				curThrowSpeedPowerupDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedPowerupDuration", 10.0f);
				curThrowSpeedPowerupPotency = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedPowerupPotency", 5.0f);
				curMoveSpeedPowerupDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedPowerupDuration", 10.0f);
				curMoveSpeedPowerupPotency = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedPowerupPotency", 1.0f);
				// Credits are stored as floats too; a missing key gives 1.
				curHitCredit = PlayerPrefs.GetFloat(profile.ToString() + ":curHitCredit", 1);
				curKillCredit = PlayerPrefs.GetFloat(profile.ToString() + ":curKillCredit", 1);
				curDamageUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageUpgradeCost", 5.0f);
				curThrowSpeedUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedUpgradeCost", 4.0f);
				curSprintUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curSprintUpgradeCost", 2.0f);
				curMoveSpeedUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedUpgradeCost", 3.0f);
				curHealthUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curHealthUpgradeCost", 2.0f);
				curOffensiveAbilityUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curOffensiveAbilityUpgradeCost", 3.0f);
				curDefensiveAbilityUpgradeCost = PlayerPrefs.GetFloat(profile.ToString() + ":curDefensiveAbilityUpgradeCost", 3.0f);
				curFrostballSlowAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curFrostballSlowAmount", 0.6f);
				curFrostballSlowDuration = PlayerPrefs.GetFloat(profile.ToString() + ":curFrostballSlowDuration", 7.0f);
				curDeathballDamageMultiplier = PlayerPrefs.GetFloat(profile.ToString() + ":curDeathballDamageMultiplier", 3.0f);
				curDamageUpgradeAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageUpgradeAmount", 1.0f);
				curThrowSpeedUpgradeAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedUpgradeAmount", 5.0f);
				curSprintUpgradeAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curSprintUpgradeAmount", 1.0f);
				curMoveSpeedUpgradeAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedUpgradeAmount", 1.0f);
				curHealthUpgradeAmount = PlayerPrefs.GetFloat(profile.ToString() + ":curHealthUpgradeAmount", 1.0f);
				curDamageMaxUpgrades = PlayerPrefs.GetFloat(profile.ToString() + ":curDamageMaxUpgrades", 2.0f);
				curThrowSpeedMaxUpgrades = PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedMaxUpgrades", 3.0f);
				curSprintMaxUpgrades = PlayerPrefs.GetFloat(profile.ToString() + ":curSprintMaxUpgrades", 4.0f);
				curMoveSpeedMaxUpgrades = PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedMaxUpgrades", 3.0f);
				curHealthMaxUpgrades = PlayerPrefs.GetFloat(profile.ToString() + ":curHealthMaxUpgrades", 4.0f);
				break;
		}
	}
}
