/*
 * Keeps the main menu's advanced game options, the overscan setting, a toast banner and an in-app
 * store in step. The current option values live in the cur* fields. SaveAdvancedOptionsProfile
 * copies them into PlayerPrefs under keys built from a profile name, and
 * DisplayAdvancedOptionsProfile writes either those fields, fixed default text or the stored keys
 * into the menu's text boxes. The OuyaSDK listener callbacks record the four store products by
 * price. When a purchase or receipt carries one of four known identifiers, they unlock the game
 * and relabel the purchase button.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
	
	
	
	
	/// <summary>
	/// Filled only by OuyaGetProductsOnSuccess, which picks a product by its price in cents; this
	/// one takes the 199 price. It stays null until a product list with that price arrives.
	/// </summary>
	private OuyaSDK.Product product2;
	
	/// <summary>
	/// Set from the product priced at 499 cents, or left null.
	/// </summary>
	private OuyaSDK.Product product5;
	
	/// <summary>
	/// Set from the product priced at 999 cents, or left null.
	/// </summary>
	private OuyaSDK.Product product10;
	
	/// <summary>
	/// Set from the product priced at 1999 cents, or left null.
	/// </summary>
	private OuyaSDK.Product product20;
	
	
	
	/// <summary>
	/// Working values for the advanced options. Each field's name is also the suffix of its
	/// PlayerPrefs key, so renaming a field without changing its key string in both methods below
	/// would separate saved data from display.
	/// </summary>
	private float curMoveSpeedMultiplier;
	private float curThrowSpeedMultiplier;
	private float curSprintSpeedMultiplier;
	private float curSprintRegenMultiplier;
	private float curRespawnDelay;
	private float curRespawnShieldDuration;
	private float curPowerupSpawnInterval;
	private float curPowerupSpawns;
	private float curDamageDealtPowerupDuration;
	private float curDamageDealtPowerupPotency;
	private float curDamageTakenPowerupDuration;
	private float curDamageTakenPowerupPotency;
	private float curThrowSpeedPowerupDuration;
	private float curThrowSpeedPowerupPotency;
	private float curMoveSpeedPowerupDuration;
	private float curMoveSpeedPowerupPotency;
	private float curForceMultiplier;
	private float curHitCredit;
	private float curKillCredit;
	private float curDamageUpgradeCost;
	private float curThrowSpeedUpgradeCost;
	private float curSprintUpgradeCost;
	private float curMoveSpeedUpgradeCost;
	private float curHealthUpgradeCost;
	private float curOffensiveAbilityUpgradeCost;
	private float curDefensiveAbilityUpgradeCost;
	private float curDamageUpgradeAmount;
	private float curThrowSpeedUpgradeAmount;
	private float curSprintUpgradeAmount;
	private float curMoveSpeedUpgradeAmount;
	private float curHealthUpgradeAmount;
	private float curFrostballSlowAmount;
	private float curFrostballSlowDuration;
	private float curDeathballDamageMultiplier;
	/// <summary>
	/// Upgrade limits are stored as floats, like every other option here, because they go through
	/// PlayerPrefs.SetFloat. They are shown rounded to whole numbers.
	/// </summary>
	private float curDamageMaxUpgrades;
	private float curThrowSpeedMaxUpgrades;
	private float curSprintMaxUpgrades;
	private float curMoveSpeedMaxUpgrades;
	private float curHealthMaxUpgrades;
	
	/// <summary>
	/// Writes every cur* field into PlayerPrefs for one of the five numbered profiles, overwriting
	/// any values saved there before.
	/// </summary>
	private void SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile profile) {
		// Only Profile1 to Profile5 have cases. Any other value, such as Custom or Default,
		// matches nothing and writes no keys.
		switch (profile) {
			case GameStats.AdvancedOptionsProfile.Profile1:
			case GameStats.AdvancedOptionsProfile.Profile2:
			case GameStats.AdvancedOptionsProfile.Profile3:
			case GameStats.AdvancedOptionsProfile.Profile4:
			case GameStats.AdvancedOptionsProfile.Profile5:
				// Keys take the form "<enum member name>:<field name>". For example, Profile3
				// gives "Profile3:curMoveSpeedMultiplier", which is the same key the profile
				// branch of DisplayAdvancedOptionsProfile reads.
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedMultiplier", curMoveSpeedMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedMultiplier", curThrowSpeedMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curSprintSpeedMultiplier", curSprintSpeedMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curSprintRegenMultiplier", curSprintRegenMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curRespawnDelay", curRespawnDelay);
				PlayerPrefs.SetFloat(profile.ToString() + ":curRespawnShieldDuration", curRespawnShieldDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curPowerupSpawnInterval", curPowerupSpawnInterval);
				PlayerPrefs.SetFloat(profile.ToString() + ":curPowerupSpawns", curPowerupSpawns);
				// The write order differs from the field order, but each key is paired with its
				// own field, so the order has no effect.
				PlayerPrefs.SetFloat(profile.ToString() + ":curForceMultiplier", curForceMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageDealtPowerupDuration", curDamageDealtPowerupDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageDealtPowerupPotency", curDamageDealtPowerupPotency);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageTakenPowerupDuration", curDamageTakenPowerupDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageTakenPowerupPotency", curDamageTakenPowerupPotency);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedPowerupDuration", curThrowSpeedPowerupDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedPowerupPotency", curThrowSpeedPowerupPotency);
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedPowerupDuration", curMoveSpeedPowerupDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedPowerupPotency", curMoveSpeedPowerupPotency);
				PlayerPrefs.SetFloat(profile.ToString() + ":curHitCredit", curHitCredit);
				PlayerPrefs.SetFloat(profile.ToString() + ":curKillCredit", curKillCredit);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageUpgradeCost", curDamageUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedUpgradeCost", curThrowSpeedUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curSprintUpgradeCost", curSprintUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedUpgradeCost", curMoveSpeedUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curHealthUpgradeCost", curHealthUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curOffensiveAbilityUpgradeCost", curOffensiveAbilityUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDefensiveAbilityUpgradeCost", curDefensiveAbilityUpgradeCost);
				PlayerPrefs.SetFloat(profile.ToString() + ":curFrostballSlowAmount", curFrostballSlowAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curFrostballSlowDuration", curFrostballSlowDuration);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDeathballDamageMultiplier", curDeathballDamageMultiplier);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageUpgradeAmount", curDamageUpgradeAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedUpgradeAmount", curThrowSpeedUpgradeAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curSprintUpgradeAmount", curSprintUpgradeAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedUpgradeAmount", curMoveSpeedUpgradeAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curHealthUpgradeAmount", curHealthUpgradeAmount);
				PlayerPrefs.SetFloat(profile.ToString() + ":curDamageMaxUpgrades", curDamageMaxUpgrades);
				PlayerPrefs.SetFloat(profile.ToString() + ":curThrowSpeedMaxUpgrades", curThrowSpeedMaxUpgrades);
				PlayerPrefs.SetFloat(profile.ToString() + ":curSprintMaxUpgrades", curSprintMaxUpgrades);
				PlayerPrefs.SetFloat(profile.ToString() + ":curMoveSpeedMaxUpgrades", curMoveSpeedMaxUpgrades);
				PlayerPrefs.SetFloat(profile.ToString() + ":curHealthMaxUpgrades", curHealthMaxUpgrades);
				break;
		}
	}
	
	// function to load the overscan setting of the game
	private float LoadOverscan() {
		// Returns 0 when no overscan has ever been stored.
		return PlayerPrefs.GetFloat("Overscan", 0);
	}
	
	// function to save the overscan setting of the game
	private void SaveOverscan(float newVal = -1) {
		// The default argument -1 is used as a signal to store currentOverscan instead. For
		// example, SaveOverscan() stores currentOverscan and SaveOverscan(0.1f) stores 0.1. An
		// explicit -1 cannot be stored and also falls back to currentOverscan.
		PlayerPrefs.SetFloat("Overscan", (newVal == -1) ? currentOverscan : newVal);
	}
	
	/// <summary>
	/// Only updates the text boxes. It neither reads into nor changes the cur* fields, except that
	/// the Custom branch reads them. Values for other enum members match no case, and the text is
	/// left as it was.
	/// </summary>
	private void DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile profile) {
		switch (profile) {
			case GameStats.AdvancedOptionsProfile.Custom:
				// The "#.#" format drops a zero integer part and a zero decimal. For example, 1.5
				// shows as "1.5", 1 shows as "1" and 0.5 shows as ".5".
				moveSpeedMultiplierBoxText.text = "Move Speed Multiplier: " + curMoveSpeedMultiplier.ToString("#.#");
				throwSpeedMultiplierBoxText.text = "Throw Speed Multiplier: " + curThrowSpeedMultiplier.ToString("#.#");
				sprintSpeedMultiplierBoxText.text = "Sprint Speed Multiplier: " + curSprintSpeedMultiplier.ToString("#.#");
				// The "0.#" format always keeps the integer digit, so 0.5 shows as "0.5" and 2
				// shows as "2".
				sprintRegenMultiplierBoxText.text = "Sprint Regen Multiplier: " + curSprintRegenMultiplier.ToString("0.#");
				// The "#0" format rounds to a whole number. For example, 7.4 shows as "7".
				respawnDelayBoxText.text = "Respawn Delay: " + curRespawnDelay.ToString("#0");
				respawnShieldDurationBoxText.text = "Respawn Shield Duration: " + curRespawnShieldDuration.ToString("#0");
				powerupSpawnIntervalBoxText.text = "Powerup Spawn Interval: " + curPowerupSpawnInterval.ToString("#0");
				powerupSpawnsBoxText.text = "Powerup Spawns: " + curPowerupSpawns.ToString("#0");
				forceMultiplierBoxText.text = "Force Multiplier: " + curForceMultiplier.ToString("0.#");
				damageDealtPowerupDurationBoxText.text = "Damage Powerup Duration: " + curDamageDealtPowerupDuration.ToString("#0");
				damageDealtPowerupPotencyBoxText.text = "Damage Powerup Potency: " + curDamageDealtPowerupPotency.ToString("0.#");
				damageTakenPowerupDurationBoxText.text = "Endurance Powerup Duration: " + curDamageTakenPowerupDuration.ToString("#0");
				damageTakenPowerupPotencyBoxText.text = "Endurance Powerup Potency: " + curDamageTakenPowerupPotency.ToString("0.#");
				moveSpeedPowerupDurationBoxText.text = "Mv. Spd. Powerup Duration: " + curMoveSpeedPowerupDuration.ToString("#0");
				// This potency also uses "#0", so a fractional value such as 1.4 is displayed as
				// "1".
				moveSpeedPowerupPotencyBoxText.text = "Mv. Spd. Powerup Potency: " + curMoveSpeedPowerupPotency.ToString("#0");
				throwSpeedPowerupDurationBoxText.text = "Thr. Spd. Powerup Duration: " + curThrowSpeedPowerupDuration.ToString("#0");
				throwSpeedPowerupPotencyBoxText.text = "Thr. Spd. Powerup Potency: " + curThrowSpeedPowerupPotency.ToString("#0");
				hitCreditBoxText.text = "Hit Credit: " + curHitCredit.ToString("#0");
				killCreditBoxText.text = "Kill Credit: " + curKillCredit.ToString("#0");
				damageUpgradeCostBoxText.text = "Damage Upgrade Cost: " + curDamageUpgradeCost.ToString("#0");
				throwSpeedUpgradeCostBoxText.text = "Thr. Spd. Upgrade Cost: " + curThrowSpeedUpgradeCost.ToString("#0");
				sprintUpgradeCostBoxText.text = "Sprint Upgrade Cost: " + curSprintUpgradeCost.ToString("#0");
				moveSpeedUpgradeCostBoxText.text = "Mv. Spd. Upgrade Cost: " + curMoveSpeedUpgradeCost.ToString("#0");
				healthUpgradeCostBoxText.text = "Health Upgrade Cost: " + curHealthUpgradeCost.ToString("#0");
				offensiveAbilityUpgradeCostBoxText.text = "Off. Abil. Upgrade Cost: " + curOffensiveAbilityUpgradeCost.ToString("#0");
				defensiveAbilityUpgradeCostBoxText.text = "Def. Abil. Upgrade Cost: " + curDefensiveAbilityUpgradeCost.ToString("#0");
				frostballSlowAmountBoxText.text = "Frostball Slow Multiplier: " + curFrostballSlowAmount.ToString("0.#");
				frostballSlowDurationBoxText.text = "Frostball Slow Duration: " + curFrostballSlowDuration.ToString("#0");
				deathballDamageMultiplierBoxText.text = "Deathball Damage Multiplier: " + curDeathballDamageMultiplier.ToString("0.#");
				damageUpgradeAmountBoxText.text = "Damage Upgrade Amount: " + curDamageUpgradeAmount.ToString("#0");
				throwSpeedUpgradeAmountBoxText.text = "Thr. Spd. Upgrade Amount: " + curThrowSpeedUpgradeAmount.ToString("#0");
				sprintUpgradeAmountBoxText.text = "Sprint Upgrade Amount: " + curSprintUpgradeAmount.ToString("#0");
				moveSpeedUpgradeAmountBoxText.text = "Mv. Spd. Upgrade Amount: " +  curMoveSpeedUpgradeAmount.ToString("#0");
				healthUpgradeAmountBoxText.text = "Health Upgrade Amount: " + curHealthUpgradeAmount.ToString("#0");
				damageMaxUpgradesBoxText.text = "Damage Max Upgrades: " + curDamageMaxUpgrades.ToString("#0");
				throwSpeedMaxUpgradesBoxText.text = "Thr. Spd. Max Upgrades: " + curThrowSpeedMaxUpgrades.ToString("#0");
				sprintMaxUpgradesBoxText.text = "Sprint Max Upgrades: " + curSprintMaxUpgrades.ToString("#0");
				moveSpeedMaxUpgradesBoxText.text = "Mv. Spd. Max Upgrades: " + curMoveSpeedMaxUpgrades.ToString("#0");
				healthMaxUpgradesBoxText.text = "Helath Max Upgrades: " + curHealthMaxUpgrades.ToString("#0");
				break;
			case GameStats.AdvancedOptionsProfile.Default:
				// Default shows literal text rather than stored values. These numbers match the
				// fallback values given to PlayerPrefs.GetFloat in the numbered-profile branch, so
				// changing one side alone makes an unsaved profile look different from Default.
				moveSpeedMultiplierBoxText.text = "Move Speed Multiplier: 1";
				throwSpeedMultiplierBoxText.text = "Throw Speed Multiplier: 1";
				sprintSpeedMultiplierBoxText.text = "Sprint Speed Multiplier: 1.5";
				sprintRegenMultiplierBoxText.text = "Sprint Regen Multiplier: 1";
				respawnDelayBoxText.text = "Respawn Delay: 10";
				respawnShieldDurationBoxText.text = "Respawn Shield Duration: 5";
				powerupSpawnIntervalBoxText.text = "Powerup Spawn Interval: 20";
				powerupSpawnsBoxText.text = "Powerup Spawns: 2";
				forceMultiplierBoxText.text = "Force Multiplier: 1";
				damageDealtPowerupDurationBoxText.text = "Damage Powerup Duration: 10";
				damageDealtPowerupPotencyBoxText.text = "Damage Powerup Potency: 1.5";
				damageTakenPowerupDurationBoxText.text = "Endurance Powerup Duration: 10";
				damageTakenPowerupPotencyBoxText.text = "Endurance Powerup Potency: 0.5";
				moveSpeedPowerupDurationBoxText.text = "Mv. Spd. Powerup Duration: 10";
				moveSpeedPowerupPotencyBoxText.text = "Mv. Spd. Powerup Potency: 1";
				throwSpeedPowerupDurationBoxText.text = "Thr. Spd. Powerup Duration: 10";
				throwSpeedPowerupPotencyBoxText.text = "Thr. Spd. Powerup Potency: 5";
				hitCreditBoxText.text = "Hit Credit: 1";
				killCreditBoxText.text = "Kill Credit: 1";
				damageUpgradeCostBoxText.text = "Damage Upgrade Cost: 5";
				throwSpeedUpgradeCostBoxText.text = "Thr. Spd. Upgrade Cost: 4";
				sprintUpgradeCostBoxText.text = "Sprint Upgrade Cost: 2";
				moveSpeedUpgradeCostBoxText.text = "Mv. Spd. Upgrade Cost: 3";
				healthUpgradeCostBoxText.text = "Health Upgrade Cost: 2";
				offensiveAbilityUpgradeCostBoxText.text = "Off. Abil. Upgrade Cost: 3";
				defensiveAbilityUpgradeCostBoxText.text = "Def. Abil. Upgrade Cost: 3";
				frostballSlowAmountBoxText.text = "Frostball Slow Multiplier: 0.6";
				frostballSlowDurationBoxText.text = "Frostball Slow Duration: 7";
				deathballDamageMultiplierBoxText.text = "Deathball Damage Multiplier: 3";
				damageUpgradeAmountBoxText.text = "Damage Upgrade Amount: 1";
				throwSpeedUpgradeAmountBoxText.text = "Thr. Spd. Upgrade Amount: 5";
				sprintUpgradeAmountBoxText.text = "Sprint Upgrade Amount: 1";
				moveSpeedUpgradeAmountBoxText.text = "Mv. Spd. Upgrade Amount: 1";
				healthUpgradeAmountBoxText.text = "Health Upgrade Amount: 1";
				damageMaxUpgradesBoxText.text = "Damage Max Upgrades: 2";
				throwSpeedMaxUpgradesBoxText.text = "Thr. Spd. Max Upgrades: 3";
				sprintMaxUpgradesBoxText.text = "Sprint Max Upgrades: 4";
				moveSpeedMaxUpgradesBoxText.text = "Mv. Spd. Max Upgrades: 3";
				healthMaxUpgradesBoxText.text = "Helath Max Upgrades: 4";
				break;
			case GameStats.AdvancedOptionsProfile.Profile1:
			case GameStats.AdvancedOptionsProfile.Profile2:
			case GameStats.AdvancedOptionsProfile.Profile3:
			case GameStats.AdvancedOptionsProfile.Profile4:
			case GameStats.AdvancedOptionsProfile.Profile5:
				// Each line reads the profile's stored key and falls back to the Default value
				// when the key is absent. A profile that was never saved therefore displays
				// exactly like Default. For example, an unsaved Profile2 shows "Sprint Speed
				// Multiplier: 1.5".
				moveSpeedMultiplierBoxText.text = "Move Speed Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedMultiplier", 1).ToString("#.#");
				throwSpeedMultiplierBoxText.text = "Throw Speed Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedMultiplier", 1).ToString("#.#");
				sprintSpeedMultiplierBoxText.text = "Sprint Speed Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curSprintSpeedMultiplier", 1.5f).ToString("#.#");
				sprintRegenMultiplierBoxText.text = "Sprint Regen Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curSprintRegenMultiplier", 1).ToString("0.#");
				respawnDelayBoxText.text = "Respawn Delay: " + PlayerPrefs.GetFloat(profile.ToString() + ":curRespawnDelay", 10).ToString("#0");
				respawnShieldDurationBoxText.text = "Respawn Shield Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curRespawnShieldDuration", 5).ToString("#0");
				powerupSpawnIntervalBoxText.text = "Powerup Spawn Interval: " + PlayerPrefs.GetFloat(profile.ToString() + ":curPowerupSpawnInterval", 20).ToString("#0");
				// The "0" format shows a whole number just as "#0" does, so 2 is displayed as "2".
				powerupSpawnsBoxText.text = "Powerup Spawns: " + PlayerPrefs.GetFloat(profile.ToString() + ":curPowerupSpawns", 2).ToString("0");
				forceMultiplierBoxText.text = "Force Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curForceMultiplier", 1).ToString("0.#");
				// These lines run in a different order from the Custom branch, but each assignment
				// targets its own text box, so the order does not change the result.
				hitCreditBoxText.text = "Hit Credit: " + PlayerPrefs.GetFloat(profile.ToString() + ":curHitCredit", 1).ToString("#0");
				killCreditBoxText.text = "Kill Credit: " + PlayerPrefs.GetFloat(profile.ToString() + ":curKillCredit", 1).ToString("#0");
				damageDealtPowerupDurationBoxText.text = "Damage Powerup Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageDealtPowerupDuration", 10).ToString("#0");
				damageDealtPowerupPotencyBoxText.text = "Damage Powerup Potency: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageDealtPowerupPotency", 1.5f).ToString("0.#");
				damageTakenPowerupDurationBoxText.text = "Endurance Powerup Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageTakenPowerupDuration", 10).ToString("#0");
				damageTakenPowerupPotencyBoxText.text = "Endurance Powerup Potency: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageTakenPowerupPotency", 0.5f).ToString("0.#");
				moveSpeedPowerupDurationBoxText.text = "Mv. Spd. Powerup Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedPowerupDuration", 10).ToString("#0");
				moveSpeedPowerupPotencyBoxText.text = "Mv. Spd. Powerup Potency: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedPowerupPotency", 1).ToString("#0");
				throwSpeedPowerupDurationBoxText.text = "Thr. Spd. Powerup Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedPowerupDuration", 10).ToString("#0");
				throwSpeedPowerupPotencyBoxText.text = "Thr. Spd. Powerup Potency: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedPowerupPotency", 5).ToString("#0");
				damageUpgradeCostBoxText.text = "Damage Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageUpgradeCost", 5).ToString("#0");
				throwSpeedUpgradeCostBoxText.text = "Thr. Spd. Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedUpgradeCost", 4).ToString("#0");
				sprintUpgradeCostBoxText.text = "Sprint Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curSprintUpgradeCost", 2).ToString("#0");
				moveSpeedUpgradeCostBoxText.text = "Mv. Spd. Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedUpgradeCost", 3).ToString("#0");
				healthUpgradeCostBoxText.text = "Health Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curHealthUpgradeCost", 2).ToString("#0");
				offensiveAbilityUpgradeCostBoxText.text = "Off. Abil. Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curOffensiveAbilityUpgradeCost", 3).ToString("#0");
				defensiveAbilityUpgradeCostBoxText.text = "Def. Abil. Upgrade Cost: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDefensiveAbilityUpgradeCost", 3).ToString("#0");
				// The fallback of 0.6 under "0.#" displays as "0.6", which matches the Default
				// text.
				frostballSlowAmountBoxText.text = "Frostball Slow Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curFrostballSlowAmount", 0.6f).ToString("0.#");
				frostballSlowDurationBoxText.text = "Frostball Slow Duration: " + PlayerPrefs.GetFloat(profile.ToString() + ":curFrostballSlowDuration", 7).ToString("#0");
				deathballDamageMultiplierBoxText.text = "Deathball Damage Multiplier: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDeathballDamageMultiplier", 3).ToString("0.#");
				damageUpgradeAmountBoxText.text = "Damage Upgrade Amount: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageUpgradeAmount", 1).ToString("#0");
				throwSpeedUpgradeAmountBoxText.text = "Thr. Spd. Upgrade Amount: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedUpgradeAmount", 5).ToString("#0");
				sprintUpgradeAmountBoxText.text = "Sprint Upgrade Amount: " + PlayerPrefs.GetFloat(profile.ToString() + ":curSprintUpgradeAmount", 1).ToString("#0");
				moveSpeedUpgradeAmountBoxText.text = "Mv. Spd. Upgrade Amount: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedUpgradeAmount", 1).ToString("#0");
				healthUpgradeAmountBoxText.text = "Health Upgrade Amount: " + PlayerPrefs.GetFloat(profile.ToString() + ":curHealthUpgradeAmount", 1).ToString("#0");
				damageMaxUpgradesBoxText.text = "Damage Max Upgrades: " + PlayerPrefs.GetFloat(profile.ToString() + ":curDamageMaxUpgrades", 2).ToString("#0");
				throwSpeedMaxUpgradesBoxText.text = "Thr. Spd. Max Upgrades: " + PlayerPrefs.GetFloat(profile.ToString() + ":curThrowSpeedMaxUpgrades", 3).ToString("#0");
				sprintMaxUpgradesBoxText.text = "Sprint Max Upgrades: " + PlayerPrefs.GetFloat(profile.ToString() + ":curSprintMaxUpgrades", 4).ToString("#0");
				moveSpeedMaxUpgradesBoxText.text = "Mv. Spd. Max Upgrades: " + PlayerPrefs.GetFloat(profile.ToString() + ":curMoveSpeedMaxUpgrades", 3).ToString("#0");
				healthMaxUpgradesBoxText.text = "Helath Max Upgrades: " + PlayerPrefs.GetFloat(profile.ToString() + ":curHealthMaxUpgrades", 4).ToString("#0");
				break;
		}
	}
	
	// function to set the toast message
	private void SetToast(string newToast) {
		// Shows a message by sliding the toast box up from below the screen and, once it arrives,
		// sliding it back down after a pause.
		toastBoxText.text = newToast;
		// The text is kept at z -1, so it sits in front of the box, which is moved to z -5 by the
		// tweens below.
		toastBoxText.localPosition = new Vector3(toastBoxText.localPosition.x, toastBoxText.localPosition.y, -1);
		// The first tween takes 0.5 seconds to move the box to -Screen.height plus its own height,
		// which lifts it fully into view at the bottom. Its onComplete starts a second 0.5-second
		// tween back to -Screen.height, with a 3.5-second delay. The message therefore stays
		// visible for about 3.5 seconds.
		toastBox.positionTo(0.5f, new Vector3(toastBox.position.x, (-Screen.height) + toastBox.height, -5), Easing.Linear.easeInOut).onComplete = delegate() {
			toastBox.positionTo(0.5f, new Vector3(toastBox.position.x, (-Screen.height), -5), Easing.Linear.easeInOut, 3.5f);
		};
	}
	
	/// <summary>
	/// Sorts the returned products into the four product fields by exact price in cents. A product
	/// at any other price is skipped. If two products share a price, the later one in the list
	/// wins.
	/// </summary>
	public void OuyaGetProductsOnSuccess(List<OuyaSDK.Product> products) {
		foreach (OuyaSDK.Product p in products) {
			switch (p.priceInCents) {
				case 199:
					product2 = p;
					break;
				case 499:
					product5 = p;
					break;
				case 999:
					product10 = p;
					break;
				case 1999:
					product20 = p;
					break;
			}
			
			// This status update sits inside the loop, so it runs once per product. An empty list
			// leaves the status text unchanged.
			purchaseStillConnectingBoxText.text = "Status: Connected!";
			purchaseStillConnectingBoxText.color = new Color(0, 0.75f, 0);
		}
	}
	
	public void OuyaGetProductsOnFailure(int errorCode, string errorMessage) {
		// Only logs the message. The product fields keep whatever they held before, which is null
		// if no list has arrived.
		Debug.LogError("OuyaGetProductsOnFailure: " + errorMessage);
	}
	
	/// <summary>
	/// A cancelled product request changes nothing, and the status text stays as it was.
	/// </summary>
	public void OuyaGetProductsOnCancel() {
	}
	
	/// <summary>
	/// Reacts only to the four known product identifiers. A successful purchase of one of them
	/// unlocks the game and turns the button text into a donation label. Other identifiers are
	/// ignored.
	/// </summary>
	public void OuyaPurchaseOnSuccess(OuyaSDK.Product product) {
		switch (product.identifier) {
			case "dodgebrawl_2":
			case "dodgebrawl_5":
			case "dodgebrawl_10":
			case "dodgebrawl_20":
				OuyaSDK.UnlockGame();
				purchaseButtonText.text = "Donate!";
				break;
		}
	}
	
	
	/// <summary>
	/// A failed purchase is logged only. The game stays locked and the button text is unchanged.
	/// </summary>
	public void OuyaPurchaseOnFailure(int errorCode, string errorMessage) {
		Debug.LogError("OuyaPurchaseOnFailure: " + errorMessage);
	}
	
	/// <summary>
	/// A cancelled purchase leaves all state as it was.
	/// </summary>
	public void OuyaPurchaseOnCancel() {
	}
	
	/// <summary>
	/// Restores an earlier purchase. Any receipt with one of the four identifiers unlocks the game
	/// and relabels the button, so owning any single tier is enough. Several matching receipts
	/// simply repeat the same two steps, and an empty list does nothing.
	/// </summary>
	public void OuyaGetReceiptsOnSuccess(List<global::OuyaSDK.Receipt> receipts) {
		foreach (global::OuyaSDK.Receipt r in receipts) {
			switch (r.identifier) {
				case "dodgebrawl_2":
				case "dodgebrawl_5":
				case "dodgebrawl_10":
				case "dodgebrawl_20":
					OuyaSDK.UnlockGame();
					purchaseButtonText.text = "Donate!";
					break;
			}
		}
	}

	/// <summary>
	/// A failed receipt lookup is logged only, so a previous purchase is not restored through this
	/// path.
	/// </summary>
	public void OuyaGetReceiptsOnFailure(int errorCode, string errorMessage) {
		Debug.LogError("OuyaGetReceiptsOnFailure: " + errorMessage);
	}
	
	/// <summary>
	/// A cancelled receipt lookup leaves the lock state and button text untouched.
	/// </summary>
	public void OuyaGetReceiptsOnCancel() {
	}
}
