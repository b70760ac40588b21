/*
 * Slides the main menu's advanced-options setting boxes onto and off the screen in two columns,
 * using tweened moves. Each Enter method first snaps every box to its row just outside the left or
 * right screen edge. It then starts a 0.5 second Quintic tween toward a 5% side margin, with each
 * row starting 0.1 second after the row above, so the columns cascade from top to bottom.
 * ExitAdvancedOptionsPage1 sends the page 1 boxes back past the same edges with an ease-in and a
 * stagger the caller chooses. The Enter methods also store the current page number in
 * advancedOptionsPage, and the exit method leaves that number as it is.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
	//
	// advanced options page 1
	//

	void EnterAdvancedOptionsPage1(int controller, float initialDelay) {
		controller = 0;

		// Stored before any tween starts, so the page number changes at once, even though the last
		// box takes until initialDelay + 1.4 seconds to arrive (it starts at +0.9 and the tween
		// lasts 0.5).
		advancedOptionsPage = 1;

		// options on the left
		moveSpeedMultiplierBox.positionFromTopLeft(0.2f, -moveSpeedMultiplierBox.width / Screen.width);
		// positionFromTopLeft fixes the row first, and the tween target reads localPosition.y back
		// from it, so swapping these two calls would aim the tween at the box's previous height.
		// The horizontal argument is minus the box width as a fraction of the screen width. With a
		// 1280 px screen and a 320 px box it is -0.25, which parks the box one width left of the
		// edge; the tween then brings it to x = 64, which is 5% of 1280.
		moveSpeedMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, moveSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay);

		// The from-top fraction steps by 0.075 per row, starting at 0.2, and each row's tween
		// starts 0.1 second after the one above. That gives this page nine left rows, from 0.2
		// down to 0.8.
		throwSpeedMultiplierBox.positionFromTopLeft(0.275f, -throwSpeedMultiplierBox.width / Screen.width);
		throwSpeedMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, throwSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.1f);

		sprintSpeedMultiplierBox.positionFromTopLeft(0.35f, -sprintSpeedMultiplierBox.width / Screen.width);
		sprintSpeedMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, sprintSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.2f);

		sprintRegenMultiplierBox.positionFromTopLeft(0.425f, -sprintRegenMultiplierBox.width / Screen.width);
		sprintRegenMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, sprintRegenMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.3f);

		// This is the middle row. Left and right boxes at the same height use the same delay, so
		// each pair slides in from opposite edges at the same moment.
		respawnDelayBox.positionFromTopLeft(0.5f, -respawnDelayBox.width / Screen.width);
		respawnDelayBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, respawnDelayBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.4f);

		respawnShieldDurationBox.positionFromTopLeft(0.575f, -respawnShieldDurationBox.width / Screen.width);
		respawnShieldDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, respawnShieldDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.5f);

		powerupSpawnIntervalBox.positionFromTopLeft(0.65f, -powerupSpawnIntervalBox.width / Screen.width);
		powerupSpawnIntervalBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, powerupSpawnIntervalBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.6f);

		powerupSpawnsBox.positionFromTopLeft(0.725f, -powerupSpawnsBox.width / Screen.width);
		powerupSpawnsBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, powerupSpawnsBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.7f);

		// Ninth and lowest left row, starting at initialDelay + 0.8.
		forceMultiplierBox.positionFromTopLeft(0.8f, -forceMultiplierBox.width / Screen.width);
		forceMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, forceMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.8f);

		// options on the right
		damageDealtPowerupDurationBox.positionFromTopRight(0.2f, -damageDealtPowerupDurationBox.width / Screen.width);
		// The right column mirrors the left. positionFromTopRight with a negative width fraction
		// parks the box past the right edge, and a target x of 95% of the screen width minus the
		// box width leaves the same 5% margin on the right. For a 1280 px screen and a 320 px box
		// the target is 1216 - 320 = 896, so the box's right edge lands at 1216.
		damageDealtPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageDealtPowerupDurationBox.width, damageDealtPowerupDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay);

		damageDealtPowerupPotencyBox.positionFromTopRight(0.275f, -damageDealtPowerupPotencyBox.width / Screen.width);
		damageDealtPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageDealtPowerupPotencyBox.width, damageDealtPowerupPotencyBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.1f);

		damageTakenPowerupDurationBox.positionFromTopRight(0.35f, -damageTakenPowerupDurationBox.width / Screen.width);
		damageTakenPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageTakenPowerupDurationBox.width, damageTakenPowerupDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.2f);

		damageTakenPowerupPotencyBox.positionFromTopRight(0.425f, -damageTakenPowerupPotencyBox.width / Screen.width);
		damageTakenPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageTakenPowerupPotencyBox.width, damageTakenPowerupPotencyBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.3f);

		moveSpeedPowerupDurationBox.positionFromTopRight(0.5f, -moveSpeedPowerupDurationBox.width / Screen.width);
		moveSpeedPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - moveSpeedPowerupDurationBox.width, moveSpeedPowerupDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.4f);

		moveSpeedPowerupPotencyBox.positionFromTopRight(0.575f, -moveSpeedPowerupPotencyBox.width / Screen.width);
		moveSpeedPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - moveSpeedPowerupPotencyBox.width, moveSpeedPowerupPotencyBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.5f);

		throwSpeedPowerupDurationBox.positionFromTopRight(0.65f, -throwSpeedPowerupDurationBox.width / Screen.width);
		throwSpeedPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - throwSpeedPowerupDurationBox.width, throwSpeedPowerupDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.6f);

		throwSpeedPowerupPotencyBox.positionFromTopRight(0.725f, -throwSpeedPowerupPotencyBox.width / Screen.width);
		throwSpeedPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - throwSpeedPowerupPotencyBox.width, throwSpeedPowerupPotencyBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.7f);

		hitCreditBox.positionFromTopRight(0.8f, -hitCreditBox.width / Screen.width);
		hitCreditBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - hitCreditBox.width, hitCreditBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.8f);

		// The right column has ten rows, one more than the left. This box sits alone at 0.875 and
		// is the last to start, at initialDelay + 0.9.
		killCreditBox.positionFromTopRight(0.875f, -killCreditBox.width / Screen.width);
		killCreditBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - killCreditBox.width, killCreditBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.9f);
	}
	
	/// <summary>
	/// Moves every page 1 box out without repositioning it first, so each tween starts from
	/// wherever the box is and keeps its current y. Left boxes go to x = -1.5 widths, and right
	/// boxes go to the screen width plus half a width, which in both cases is half a box width
	/// beyond fully hidden. The ease-in makes the boxes accelerate away, the reverse of the
	/// ease-out used on entry. The stagger is the row index times delayInc: with initialDelay 0 and
	/// delayInc 0.05, killCreditBox starts at 0.45 and finishes at 0.95 seconds.
	/// </summary>
	void ExitAdvancedOptionsPage1(int controller, float initialDelay, float delayInc) {
		controller = 0;

		// options on the left
		moveSpeedMultiplierBox.positionTo(0.5f, new Vector3(-moveSpeedMultiplierBox.width * 1.5f, moveSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay);
		
		// The two-argument Vector3 constructor sets z to 0 in every target here and in the Enter
		// methods, so any depth the box had is not carried into the tween.
		throwSpeedMultiplierBox.positionTo(0.5f, new Vector3(-throwSpeedMultiplierBox.width * 1.5f, throwSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 1);
		
		sprintSpeedMultiplierBox.positionTo(0.5f, new Vector3(-sprintSpeedMultiplierBox.width * 1.5f, sprintSpeedMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 2);
		
		sprintRegenMultiplierBox.positionTo(0.5f, new Vector3(-sprintRegenMultiplierBox.width * 1.5f, sprintRegenMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 3);
		
		respawnDelayBox.positionTo(0.5f, new Vector3(-respawnDelayBox.width * 1.5f, respawnDelayBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 4);
		
		respawnShieldDurationBox.positionTo(0.5f, new Vector3(-respawnShieldDurationBox.width * 1.5f, respawnShieldDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 5);

		powerupSpawnIntervalBox.positionTo(0.5f, new Vector3(-powerupSpawnIntervalBox.width * 1.5f, powerupSpawnIntervalBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 6);

		powerupSpawnsBox.positionTo(0.5f, new Vector3(-powerupSpawnsBox.width * 1.5f, powerupSpawnsBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 7);
		
		forceMultiplierBox.positionTo(0.5f, new Vector3(-forceMultiplierBox.width * 1.5f, forceMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 8);

		// options on the right
		damageDealtPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width + damageDealtPowerupDurationBox.width * 0.5f, damageDealtPowerupDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay);
		
		// Right-side rows use the same delayInc multiples as the left rows at the same height, so
		// pairs leave together. killCreditBox, the tenth right box, has no left partner and goes
		// last.
		damageDealtPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width + damageDealtPowerupPotencyBox.width * 0.5f, damageDealtPowerupPotencyBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 1);
		
		damageTakenPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width + damageTakenPowerupDurationBox.width * 0.5f, damageTakenPowerupDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 2);
		
		damageTakenPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width + damageTakenPowerupPotencyBox.width * 0.5f, damageTakenPowerupPotencyBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 3);
		
		moveSpeedPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width + moveSpeedPowerupDurationBox.width * 0.5f, moveSpeedPowerupDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 4);
		
		moveSpeedPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width + moveSpeedPowerupPotencyBox.width * 0.5f, moveSpeedPowerupPotencyBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 5);
		
		throwSpeedPowerupDurationBox.positionTo(0.5f, new Vector3(Screen.width + throwSpeedPowerupDurationBox.width * 0.5f, throwSpeedPowerupDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 6);
		
		throwSpeedPowerupPotencyBox.positionTo(0.5f, new Vector3(Screen.width + throwSpeedPowerupPotencyBox.width * 0.5f, throwSpeedPowerupPotencyBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 7);
		
		hitCreditBox.positionTo(0.5f, new Vector3(Screen.width + hitCreditBox.width * 0.5f, hitCreditBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 8);
		
		killCreditBox.positionTo(0.5f, new Vector3(Screen.width + killCreditBox.width * 0.5f, killCreditBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 9);
	}
	
	//
	// advanced options page 2
	//

	void EnterAdvancedOptionsPage2(int controller, float initialDelay) {
		controller = 0;
		
		// Stores 2 before any box arrives. Both columns on this page have ten rows, from 0.2 to
		// 0.875, so the left column reaches one row lower than on page 1.
		advancedOptionsPage = 2;
	
		// options on the left
		damageUpgradeCostBox.positionFromTopLeft(0.2f, -damageUpgradeCostBox.width / Screen.width);
		// Same pattern as page 1: snap the box one width past the left edge at its row, then tween
		// it in to the 5% margin, with delays rising by 0.1 second per row.
		damageUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, damageUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay);
		
		throwSpeedUpgradeCostBox.positionFromTopLeft(0.275f, -throwSpeedUpgradeCostBox.width / Screen.width);
		throwSpeedUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, throwSpeedUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.1f);
		
		sprintUpgradeCostBox.positionFromTopLeft(0.35f, -sprintUpgradeCostBox.width / Screen.width);
		sprintUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, sprintUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.2f);
		
		moveSpeedUpgradeCostBox.positionFromTopLeft(0.425f, -moveSpeedUpgradeCostBox.width / Screen.width);
		moveSpeedUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, moveSpeedUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.3f);
		
		healthUpgradeCostBox.positionFromTopLeft(0.5f, -healthUpgradeCostBox.width / Screen.width);
		healthUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, healthUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.4f);
		
		offensiveAbilityUpgradeCostBox.positionFromTopLeft(0.575f, -offensiveAbilityUpgradeCostBox.width / Screen.width);
		offensiveAbilityUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, offensiveAbilityUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.5f);

		defensiveAbilityUpgradeCostBox.positionFromTopLeft(0.65f, -defensiveAbilityUpgradeCostBox.width / Screen.width);
		defensiveAbilityUpgradeCostBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, defensiveAbilityUpgradeCostBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.6f);

		frostballSlowAmountBox.positionFromTopLeft(0.725f, -frostballSlowAmountBox.width / Screen.width);
		frostballSlowAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, frostballSlowAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.7f);
		
		frostballSlowDurationBox.positionFromTopLeft(0.8f, -frostballSlowDurationBox.width / Screen.width);
		frostballSlowDurationBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, frostballSlowDurationBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.8f);
		
		// Tenth left row, at 0.875. It starts at initialDelay + 0.9 together with
		// healthMaxUpgradesBox, the latest start on this page.
		deathballDamageMultiplierBox.positionFromTopLeft(0.875f, -deathballDamageMultiplierBox.width / Screen.width);
		deathballDamageMultiplierBox.positionTo(0.5f, new Vector3(Screen.width * 0.05f, deathballDamageMultiplierBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.9f);
		
		// options on the right
		damageUpgradeAmountBox.positionFromTopRight(0.2f, -damageUpgradeAmountBox.width / Screen.width);
		// The amount boxes fill the top five right rows, with the same delays as the cost boxes
		// beside them on the left.
		damageUpgradeAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageUpgradeAmountBox.width, damageUpgradeAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay);
		
		throwSpeedUpgradeAmountBox.positionFromTopRight(0.275f, -throwSpeedUpgradeAmountBox.width / Screen.width);
		throwSpeedUpgradeAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - throwSpeedUpgradeAmountBox.width, throwSpeedUpgradeAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.1f);
		
		sprintUpgradeAmountBox.positionFromTopRight(0.35f, -sprintUpgradeAmountBox.width / Screen.width);
		sprintUpgradeAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - sprintUpgradeAmountBox.width, sprintUpgradeAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.2f);
		
		moveSpeedUpgradeAmountBox.positionFromTopRight(0.425f, -moveSpeedUpgradeAmountBox.width / Screen.width);
		moveSpeedUpgradeAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - moveSpeedUpgradeAmountBox.width, moveSpeedUpgradeAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.3f);
		
		healthUpgradeAmountBox.positionFromTopRight(0.5f, -healthUpgradeAmountBox.width / Screen.width);
		healthUpgradeAmountBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - healthUpgradeAmountBox.width, healthUpgradeAmountBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.4f);
		
		damageMaxUpgradesBox.positionFromTopRight(0.575f, -damageMaxUpgradesBox.width / Screen.width);
		// The max-upgrade boxes fill right rows six to ten, continuing the 0.1 second stagger from
		// initialDelay + 0.5.
		damageMaxUpgradesBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - damageMaxUpgradesBox.width, damageMaxUpgradesBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.5f);
		
		throwSpeedMaxUpgradesBox.positionFromTopRight(0.65f, -throwSpeedMaxUpgradesBox.width / Screen.width);
		throwSpeedMaxUpgradesBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - throwSpeedMaxUpgradesBox.width, throwSpeedMaxUpgradesBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.6f);
		
		sprintMaxUpgradesBox.positionFromTopRight(0.725f, -sprintMaxUpgradesBox.width / Screen.width);
		sprintMaxUpgradesBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - sprintMaxUpgradesBox.width, sprintMaxUpgradesBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.7f);
		
		moveSpeedMaxUpgradesBox.positionFromTopRight(0.8f, -moveSpeedMaxUpgradesBox.width / Screen.width);
		moveSpeedMaxUpgradesBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - moveSpeedMaxUpgradesBox.width, moveSpeedMaxUpgradesBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.8f);
		
		healthMaxUpgradesBox.positionFromTopRight(0.875f, -healthMaxUpgradesBox.width / Screen.width);
		// Last right box to start. With its 0.5 second tween, every box on this page has reached
		// its target by initialDelay + 1.4 seconds.
		healthMaxUpgradesBox.positionTo(0.5f, new Vector3(Screen.width * 0.95f - healthMaxUpgradesBox.width, healthMaxUpgradesBox.localPosition.y), Easing.Quintic.easeOut, initialDelay + 0.9f);
	}
}
