/*
 * Handles three controller buttons on the main menu: right trigger, forward (confirm) and cancel.
 * Each handler first folds the pad index to 0 in menu states that share one cursor. It then
 * dispatches on that pad's entry in playerState, on the switchID of the UI object under its
 * cursor, or on playerSliding. These per-controller arrays, together with playerIgnoreInput, are
 * the state the three methods share. RightTrigger sets playerIgnoreInput before a page flip and
 * clears it from an animation completion callback, so that pad's input is held off until the
 * transition ends. Forward and Cancel play a forward or back sound at the end unless a branch
 * cleared cursorMoved or returned early.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Does one of two things: flips the advanced-options screen between its two pages, or grows
	/// the screen overscan margin by one step. Any other state ignores the trigger.
	/// </summary>
	public void RightTrigger (int controller)
	{
		// In these shared menu states every pad drives the cursor kept at index 0, so the arrays
		// below are indexed with 0 whatever pad pressed.
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
			controller = 0;
		
		// Input is dropped while the menu is dead or while this pad's input is held off, for
		// example during a page-flip animation started by an earlier press.
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0))
			return;
		
		if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS || playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER || playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE || playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE)
		{
			soundSourcer.PlayForward();
			// Held until the page-flip animation reports completion; the onComplete callbacks
			// below are what clear it.
			playerIgnoreInput[controller] = true;

			// cursorTo is the box on the page being left, whose Position animation is watched.
			// cursorFrom is the matching box on the page being shown, where the cursor or
			// playerSliding ends up.
			UIObject cursorTo = null;
			UIObject cursorFrom = null;
			
			if (advancedOptionsPage == 1)
			{
				// In the plain advanced-options state the key is the switchID under the cursor. In
				// the profile states the cursor is elsewhere, so the key is the ID stored in
				// playerSliding. Example: key 29 on page 1 watches moveSpeedMultiplierBox and
				// later lands on damageUpgradeCostBox on page 2.
				switch (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS ? currentCursorTarget[controller].userData.switchID : playerSliding[controller])
				{
				case 29:
					cursorTo = moveSpeedMultiplierBox;
					cursorFrom = damageUpgradeCostBox;
					break;
				case 30:
					cursorTo = throwSpeedMultiplierBox;
					cursorFrom = throwSpeedUpgradeCostBox;
					break;
				case 31:
					cursorTo = sprintSpeedMultiplierBox;
					cursorFrom = sprintUpgradeCostBox;
					break;
				case 32:
					cursorTo = sprintRegenMultiplierBox;
					cursorFrom = moveSpeedUpgradeCostBox;
					break;
				case 34:
					cursorTo = respawnDelayBox;
					cursorFrom = healthUpgradeCostBox;
					break;
				case 35:
					cursorTo = respawnShieldDurationBox;
					cursorFrom = offensiveAbilityUpgradeCostBox;
					break;
				case 36:
					cursorTo = powerupSpawnIntervalBox;
					cursorFrom = defensiveAbilityUpgradeCostBox;
					break;
				case 37:
					cursorTo = powerupSpawnsBox;
					cursorFrom = frostballSlowAmountBox;
					break;
				case 71:
					cursorTo = forceMultiplierBox;
					cursorFrom = frostballSlowDurationBox;
					break;
				case 38:
					cursorTo = damageDealtPowerupDurationBox;
					cursorFrom = damageUpgradeAmountBox;
					break;
				case 39:
					cursorTo = damageDealtPowerupPotencyBox;
					cursorFrom = throwSpeedUpgradeAmountBox;
					break;
				case 40:
					cursorTo = damageTakenPowerupDurationBox;
					cursorFrom = sprintUpgradeAmountBox;
					break;
				case 41:
					cursorTo = damageTakenPowerupPotencyBox;
					cursorFrom = moveSpeedUpgradeAmountBox;
					break;
				case 44:
					cursorTo = throwSpeedPowerupDurationBox;
					cursorFrom = throwSpeedMaxUpgradesBox;
					break;
				case 45:
					cursorTo = throwSpeedPowerupPotencyBox;
					cursorFrom = sprintMaxUpgradesBox;
					break;
				case 42:
					cursorTo = moveSpeedPowerupDurationBox;
					cursorFrom = healthUpgradeAmountBox;
					break;
				case 43:
					cursorTo = moveSpeedPowerupPotencyBox;
					cursorFrom = damageMaxUpgradesBox;
					break;
				case 72:
					cursorTo = hitCreditBox;
					cursorFrom = moveSpeedMaxUpgradesBox;
					break;
				case 73:
					cursorTo = killCreditBox;
					cursorFrom = healthMaxUpgradesBox;
					break;
				}
				
				// The page changes are started before the lookup below, which searches the running
				// animations of cursorTo for a Position animation.
				EnterAdvancedOptionsPage2(controller, .5f);
				ExitAdvancedOptionsPage1(controller, 0f, .1f);
			}
			else if (advancedOptionsPage == 2)
			{
				switch (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS ? currentCursorTarget[controller].userData.switchID : playerSliding[controller])
				{
				// This table is the reverse of the page-1 table. Example: 54 watches
				// damageUpgradeCostBox and returns to moveSpeedMultiplierBox. Keys 75 and 76 both
				// land on forceMultiplierBox.
				case 54:
					cursorTo = damageUpgradeCostBox;
					cursorFrom = moveSpeedMultiplierBox;
					break;
				case 55:
					cursorTo = throwSpeedUpgradeCostBox;
					cursorFrom = throwSpeedMultiplierBox;
					break;
				case 56:
					cursorTo = sprintUpgradeCostBox;
					cursorFrom = sprintSpeedMultiplierBox;
					break;
				case 57:
					cursorTo = moveSpeedUpgradeCostBox;
					cursorFrom = sprintRegenMultiplierBox;
					break;
				case 58:
					cursorTo = healthUpgradeCostBox;
					cursorFrom = respawnDelayBox;
					break;
				case 59:
					cursorTo = offensiveAbilityUpgradeCostBox;
					cursorFrom = respawnShieldDurationBox;
					break;
				case 60:
					cursorTo = defensiveAbilityUpgradeCostBox;
					cursorFrom = powerupSpawnIntervalBox;
					break;
				case 74:
					cursorTo = frostballSlowAmountBox;
					cursorFrom = powerupSpawnsBox;
					break;
				case 75:
					cursorTo = frostballSlowDurationBox;
					cursorFrom = forceMultiplierBox;
					break;
				case 76:
					cursorTo = deathballDamageMultiplierBox;
					cursorFrom = forceMultiplierBox;
					break;
				case 61:
					cursorTo = damageUpgradeAmountBox;
					cursorFrom = damageDealtPowerupDurationBox;
					break;
				case 62:
					cursorTo = throwSpeedUpgradeAmountBox;
					cursorFrom = damageDealtPowerupPotencyBox;
					break;
				case 63:
					cursorTo = sprintUpgradeAmountBox;
					cursorFrom = damageTakenPowerupDurationBox;
					break;
				case 64:
					cursorTo = moveSpeedUpgradeAmountBox;
					cursorFrom = damageTakenPowerupPotencyBox;
					break;
				case 65:
					cursorTo = healthUpgradeAmountBox;
					cursorFrom = moveSpeedPowerupDurationBox;
					break;
				case 66:
					cursorTo = damageMaxUpgradesBox;
					cursorFrom = moveSpeedPowerupPotencyBox;
					break;
				case 67:
					cursorTo = throwSpeedMaxUpgradesBox;
					cursorFrom = throwSpeedPowerupDurationBox;
					break;
				case 68:
					cursorTo = sprintMaxUpgradesBox;
					cursorFrom = throwSpeedPowerupPotencyBox;
					break;
				case 69:
					cursorTo = moveSpeedMaxUpgradesBox;
					cursorFrom = hitCreditBox;
					break;
				case 70:
					cursorTo = healthMaxUpgradesBox;
					cursorFrom = killCreditBox;
					break;
				}

				EnterAdvancedOptionsPage1(controller, .5f);
				ExitAdvancedOptionsPage2(controller, 0f, .1f);
			}
			
			// When the cursor is on the page itself, it is moved to the counterpart box only after
			// the outgoing box finishes moving. The slider is then re-synced and input is
			// released. If cursorTo has no Position animation, no callback is attached and this
			// pad's input stays held.
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
			{
				var animationList = UIAnimation._spriteAnimations[cursorTo].Where(i => i.aniProperty == UIAnimationProperty.Position);
				var sprite = animationList.FirstOrDefault();
				if (sprite != null)
				{
					sprite.onComplete = () => {
						CursorPosition(controller, cursorFrom, false, false);
						UpdateAdvancedSliderPosition(controller);
						playerIgnoreInput[controller] = false;
					};
				}
			}
			else
			{
				// In the profile states the cursor stays put. Storing the counterpart's switchID
				// lets the next trigger press, which switches on playerSliding, find the right row
				// on the page now shown.
				playerSliding[controller] = cursorFrom.userData.switchID;
				// First() throws InvalidOperationException when no Position animation is present,
				// unlike the FirstOrDefault path above.
				UIAnimation._spriteAnimations[cursorTo].Where(i => i.aniProperty == UIAnimationProperty.Position).First().onComplete = () => playerIgnoreInput[controller] = false;
			}
		}
		else if (playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			// Each press adds 0.001 to the margin, capped at maxOverscan. The viewport is inset by
			// half the margin on each side. Example: 0.05 gives Rect(0.025, 0.025, 0.95, 0.95),
			// and both cameras get the same rect.
			currentOverscan = Mathf.Min(currentOverscan + .001f, maxOverscan);
			uiCamera.camera.rect = new Rect(currentOverscan * .5f, currentOverscan * .5f, 1 - currentOverscan, 1 - currentOverscan);
			playerLayerCamera.camera.rect = new Rect(currentOverscan * .5f, currentOverscan * .5f, 1 - currentOverscan, 1 - currentOverscan);
			UpdateOverscanButton();
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_OVERSCAN)
		{
			currentOverscan = Mathf.Min(currentOverscan + .001f, maxOverscan);
			uiCamera.camera.rect = new Rect(currentOverscan * .5f, currentOverscan * .5f, 1 - currentOverscan, 1 - currentOverscan);
			playerLayerCamera.camera.rect = new Rect(currentOverscan * .5f, currentOverscan * .5f, 1 - currentOverscan, 1 - currentOverscan);
			UpdateOverscanButton();
			SaveOverscan(-1f);
		}
	}
	
	/// <summary>
	/// Activates whatever item is under this pad's cursor, keyed by its switchID.
	/// </summary>
	public void Forward (int controller)
	{
		// Keeps the real pad index, because controller may be folded to 0 below; player selection
		// needs to know which pad chose.
		int controllerCache = controller;
		
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
			controller = 0;
		
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0))
			return;
		
		// Starts true, so every matched case plays the forward sound. Only default, a failed
		// Continue, or a false ClassPicked clears it. Cases that return early play the blocked
		// sound instead.
		bool cursorMoved = true;
		switch (currentCursorTarget[controller].userData.switchID)
		{
		case ID_1PLAYER:
			// StartCoroutine runs SelectPlayers up to its first yield right away, so that first
			// segment still sees the previous numPlayers.
			StartCoroutine(SelectPlayers(onePlayersText, controllerCache));
			numPlayers = 1;
			break; 
		
		case ID_2PLAYER:
			StartCoroutine(SelectPlayers(twoPlayersText, controllerCache));
			numPlayers = 2;
			break; 
		
		case ID_3PLAYER:
			// Three and four players need the unlocked game. On refusal, a toast and the blocked
			// sound play, and numPlayers stays as it was.
			if (!OuyaSDK.IsGameUnlocked())
			{
				SetToast(TOAST_TOO_MANY_PLAYERS);
				soundSourcer.PlayBlocked();
				return;
			}
			StartCoroutine(SelectPlayers(threePlayersText, controllerCache));
			numPlayers = 3;
			break; 
		
		case ID_4PLAYER:
			if (!OuyaSDK.IsGameUnlocked())
			{
				SetToast(TOAST_TOO_MANY_PLAYERS);
				soundSourcer.PlayBlocked();
				return;
			}
			StartCoroutine(SelectPlayers(fourPlayersText, controllerCache));
			numPlayers = 4;
			break; 
		
		case ID_HOW_TO_PLAY:
			EnterHowToPlay();
			break; 

		case ID_OVERSCAN:
			EnterOverscan();
			break; 
		
		case ID_CREDITS:
			EnterCredits();
			break; 
		
		case ID_QUIT:
			Application.Quit();
			break;
		
		case 84:
			// If any of the four products has not been fetched, a product list request is sent for
			// every SKU in Purchasables. The menu opens either way, and replies arrive later
			// through the listener interfaces this class implements.
			if (product2 == null || product5 == null || product10 == null || product20 == null)
			{
				List<OuyaSDK.Purchasable> list = new List<OuyaSDK.Purchasable>();
				foreach (string sku in OuyaGameObject.Singleton.Purchasables)
				{
					list.Add(new OuyaSDK.Purchasable(sku));
				}
				OuyaSDK.requestProductList(list);
			}
			EnterPurchaseMenu();
			break;
		
		case 85:
			// Cases 85 to 88 each buy one fetched product by its identifier. If that product is
			// still null, nothing is requested, yet the forward sound still plays.
			if (product2 != null)
			{
				OuyaSDK.Purchasable p_un2bucks = new OuyaSDK.Purchasable(product2.getIdentifier());
				OuyaSDK.requestPurchase(p_un2bucks);
			}
			break;
		
		case 86:
			if (product5 != null)
			{
				OuyaSDK.Purchasable p_un5bucks = new OuyaSDK.Purchasable(product5.getIdentifier());
				OuyaSDK.requestPurchase(p_un5bucks);
			}
			break;
		
		case 87:
			if (product10 != null)
			{
				OuyaSDK.Purchasable p_un10bucks = new OuyaSDK.Purchasable(product10.getIdentifier());
				OuyaSDK.requestPurchase(p_un10bucks);
			}
			break;
		
		case 88:
			if (product20 != null)
			{
				OuyaSDK.Purchasable p_un25bucks = new OuyaSDK.Purchasable(product20.getIdentifier());
				OuyaSDK.requestPurchase(p_un25bucks);
			}
			break;
		
		case ID_CLAIM_SCREEN:
			// Finds which of the four claim buttons is targeted; its index picks the screen being
			// claimed.
			for (int i = 0; i < 4; ++i)
			{
				if (currentCursorTarget[controller] == claimScreenButton[i])
				{
					ClaimScreen(controller, i);
				}
			}
			break;
		
		case ID_PICK_CLASS:
			// ClassPicked's return value decides whether the forward sound plays.
			cursorMoved = ClassPicked(controller);
			break;
		
		case ID_CONTROLS:
			EnterControls(controller);
			break;
		
		case ID_AUTO_LOOK_AHEAD:
			// The flag lives per controller, while the checkmark and text are per screen, hence
			// the playerScreen lookup. A visible checkmark and red text mean on. The mark pops
			// from 1.5× to 1× over 0.25.
			playerAutoLookAhead[controller] = !playerAutoLookAhead[controller];
			autoLookAheadStateButtonCheckmark[playerScreen[controller]].hidden = !playerAutoLookAhead[controller];
			autoLookAheadButtonText[playerScreen[controller]].color = playerAutoLookAhead[controller] ? Color.red : Color.blue;
			autoLookAheadStateButtonCheckmark[playerScreen[controller]].scaleFromTo(.25f, Vector3.one * 1.5f, Vector3.one, Easing.Exponential.easeIn);
			break;
		
		case ID_LOCKON_DIRECTION_OVERRIDE:
			playerLockonDirectionOverride[controller] = !playerLockonDirectionOverride[controller];
			lockonDirectionOverrideStateButtonCheckmark[playerScreen[controller]].hidden = !playerLockonDirectionOverride[controller];
			lockonDirectionOverrideButtonText[playerScreen[controller]].color = playerLockonDirectionOverride[controller] ? Color.red : Color.blue;
			lockonDirectionOverrideStateButtonCheckmark[playerScreen[controller]].scaleFromTo(.25f, Vector3.one * 1.5f, Vector3.one, Easing.Exponential.easeIn);
			break;
		
		case ID_TARGET_DISTANCE_CONTROL:
			// Cycles RELATIVE → TEAM_BASED → ABSOLUTE → RELATIVE. Any other value is left as it
			// is, but the description refresh and blink still run.
			if (targetDistanceControl[controller] == Targeting.DistanceControlType.RELATIVE)
			{
				targetDistanceControl[controller] = Targeting.DistanceControlType.TEAM_BASED;
				targetDistanceControlBoxText[playerScreen[controller]].text = "Team Based";
			}
			else if (targetDistanceControl[controller] == Targeting.DistanceControlType.TEAM_BASED)
			{
				targetDistanceControl[controller] = Targeting.DistanceControlType.ABSOLUTE;
				targetDistanceControlBoxText[playerScreen[controller]].text = "Absolute";
			}
			else if (targetDistanceControl[controller] == Targeting.DistanceControlType.ABSOLUTE)
			{
				targetDistanceControl[controller] = Targeting.DistanceControlType.RELATIVE;
				targetDistanceControlBoxText[playerScreen[controller]].text = "Relative";
			}
			
			UpdateDescription(controller);
			StartCoroutine(BlinkColor(targetDistanceControlBoxText[playerScreen[controller]], Color.blue, Color.red, .5f));
			break;

		case ID_READY:
			PlayerReady(controller);
			break;
		
		case ID_CLASS:
			SelectClass(controller);
			break;
		
		case ID_ROUND_TYPE_TIMED:
			// Each round-type case highlights its own button red and the other three blue. It
			// relabels the value box with the current number and a unit, for example 5 becomes "5
			// Minutes". It also points numberOfRoundsButton's nextUp at the chosen button, so
			// moving up from the rounds button returns to it.
			currentSelectedRoundType = ID_ROUND_TYPE_TIMED;
			roundTypeBoxText.text = "Round Type: Timed";
			amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + " Minutes";
			amountOfRoundTypeValueButtonText.text = "Time";
			
			roundTypeButtonText_Timed.color = Color.red;
			roundTypeButtonText_Overpower.color = Color.blue;
			roundTypeButtonText_Stock.color = Color.blue;
			roundTypeButtonText_Zones.color = Color.blue;
			
			numberOfRoundsButton.userData.nextUp = roundTypeButton_Timed;
				
			break;
		
		case ID_ROUND_TYPE_OVERPOWER:
			currentSelectedRoundType = ID_ROUND_TYPE_OVERPOWER;
			roundTypeBoxText.text = "Round Type: Overpower";
			amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + " Kills";
			amountOfRoundTypeValueButtonText.text = "Over-Kills";
			
			roundTypeButtonText_Timed.color = Color.blue;
			roundTypeButtonText_Overpower.color = Color.red;
			roundTypeButtonText_Stock.color = Color.blue;
			roundTypeButtonText_Zones.color = Color.blue;
			
			numberOfRoundsButton.userData.nextUp = roundTypeButton_Overpower;
				
			break;
		
		case ID_ROUND_TYPE_STOCK:
			currentSelectedRoundType = ID_ROUND_TYPE_STOCK;
			roundTypeBoxText.text = "Round Type: Stock";
			amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + " lives";
			amountOfRoundTypeValueButtonText.text = "Stock";
			
			roundTypeButtonText_Timed.color = Color.blue;
			roundTypeButtonText_Overpower.color = Color.blue;
			roundTypeButtonText_Stock.color = Color.red;
			roundTypeButtonText_Zones.color = Color.blue;
			
			numberOfRoundsButton.userData.nextUp = roundTypeButton_Stock;
				
			break;
		
		case ID_ROUND_TYPE_ZONES:
			currentSelectedRoundType = ID_ROUND_TYPE_ZONES;
			roundTypeBoxText.text = "Round Type: Zones";
			amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + " Minutes";
			amountOfRoundTypeValueButtonText.text = "Duration";
			
			roundTypeButtonText_Timed.color = Color.blue;
			roundTypeButtonText_Overpower.color = Color.blue;
			roundTypeButtonText_Stock.color = Color.blue;
			roundTypeButtonText_Zones.color = Color.red;
			
			numberOfRoundsButton.userData.nextUp = roundTypeButton_Zones;
			
			break;

		case ID_NUM_ROUNDS:
			// Switches this pad into slider mode for the round count. Cancel's
			// PLAYER_STATE_CHOOSE_NUM_ROUNDS case undoes these three assignments.
			playerSliding[controller] = SWITCH_NUMBER_OF_ROUNDS_SLIDE;
			CursorPosition(controller, numberOfRoundsBox, false, false);
			playerState[controller] = PLAYER_STATE_CHOOSE_NUM_ROUNDS;
			break;
		
		case ID_ROUND_VALUE:
			// Same pattern for the round-type value slider, undone by Cancel's
			// PLAYER_STATE_CHOOSE_ROUND_TYPE_VALUE case.
			playerSliding[controller] = SWITCH_ROUND_TYPE_VALUE_SLIDE;
			CursorPosition(controller, amountOfRoundTypeValueBox, false, false);
			playerState[controller] = PLAYER_STATE_CHOOSE_ROUND_TYPE_VALUE;
			break;
		
		case ID_LIVE_UPGRADES:
			// The checkmark's hidden flag is the only state this case touches: visible means on,
			// with red text.
			liveUpgradesStateButtonCheckmark.hidden = !liveUpgradesStateButtonCheckmark.hidden;
			liveUpgradesButtonText.color = liveUpgradesStateButtonCheckmark.hidden ? Color.blue : Color.red;
			liveUpgradesStateButtonCheckmark.scaleFromTo(.25f, Vector3.one * 1.5f, Vector3.one, Easing.Exponential.easeIn);
			break;
		
		case ID_CUMULATIVE:
			// Same toggle pattern as live upgrades, with the checkmark's visibility as the
			// setting.
			cumulativeStateButtonCheckmark.hidden = !cumulativeStateButtonCheckmark.hidden;
			cumulativeButtonText.color = cumulativeStateButtonCheckmark.hidden ? Color.blue : Color.red;
			cumulativeStateButtonCheckmark.scaleFromTo(.25f, Vector3.one * 1.5f, Vector3.one, Easing.Exponential.easeIn);
			break;
		
		case ID_ADVANCED_OPTIONS:
			EnterAdvancedOptions(controller);
			break;
		
		case ID_ADVANCED_MOVE_SPEED_MULTIPLIER:
		case ID_ADVANCED_THROW_SPEED_MULTIPLIER:
		case ID_ADVANCED_SPRINT_SPEED_MULTIPLIER:
		case ID_ADVANCED_SPRINT_REGEN_MULTIPLIER:
		case ID_ADVANCED_RESPAWN_DELAY:
		case ID_ADVANCED_RESPAWN_SHIELD_DURATION:
		case ID_ADVANCED_POWERUP_SPAWN_INTERVAL:
		case ID_ADVANCED_POWERUP_SPAWNS:
		case ID_ADVANCED_DAMAGE_DEALT_POWERUP_DURATION:
		case ID_ADVANCED_DAMAGE_DEALT_POWERUP_POTENCY:
		case ID_ADVANCED_DAMAGE_TAKEN_POWERUP_DURATION:
		case ID_ADVANCED_DAMAGE_TAKEN_POWERUP_POTENCY:
		case ID_ADVANCED_MOVE_SPEED_POWERUP_DURATION:
		case ID_ADVANCED_MOVE_SPEED_POWERUP_POTENCY:
		case ID_ADVANCED_THROW_SPEED_POWERUP_DURATION:
		case ID_ADVANCED_THROW_SPEED_POWERUP_POTENCY:
		case ID_ADVANCED_DAMAGE_UPGRADE_COST:
		case ID_ADVANCED_THROW_SPEED_UPGRADE_COST:
		case ID_ADVANCED_SPRINT_UPGRADE_COST:
		case ID_ADVANCED_MOVE_SPEED_UPGRADE_COST:
		case ID_ADVANCED_HEALTH_UPGRADE_COST:
		case ID_ADVANCED_OFFENSIVE_ABILITY_UPGRADE_COST:
		case ID_ADVANCED_DEFENSIVE_ABILITY_UPGRADE_COST:
		case ID_ADVANCED_FROSTBALL_SLOW_AMOUNT:
		case ID_ADVANCED_FROSTBALL_SLOW_DURATION:
		case ID_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER:
		case ID_ADVANCED_DAMAGE_UPGRADE_AMOUNT:
		case ID_ADVANCED_THROW_SPEED_UPGRADE_AMOUNT:
		case ID_ADVANCED_SPRINT_UPGRADE_AMOUNT:
		case ID_ADVANCED_MOVE_SPEED_UPGRADE_AMOUNT:
		case ID_ADVANCED_HEALTH_UPGRADE_AMOUNT:
		case ID_ADVANCED_DAMAGE_MAX_UPGRADES:
		case ID_ADVANCED_THROW_SPEED_MAX_UPGRADES:
		case ID_ADVANCED_SPRINT_MAX_UPGRADES:
		case ID_ADVANCED_MOVE_SPEED_MAX_UPGRADES:
		case ID_ADVANCED_HEALTH_MAX_UPGRADES:
		case ID_ADVANCED_FORCE_MULTIPLIER:
		case ID_ADVANCED_HIT_CREDIT:
		case ID_ADVANCED_KILL_CREDIT:
			// All advanced options need the unlocked game; while locked, a toast shows and the
			// blocked sound plays.
			if (!OuyaSDK.IsGameUnlocked())
			{
				SetToast(TOAST_ADVANCED_OPTIONS);
				soundSourcer.PlayBlocked();
				return;
			}
			
			// Enters knob mode. playerSliding keeps the option's ID so that Cancel's
			// PLAYER_STATE_SLIDER_KNOB case can return the cursor to that option's box.
			playerState[controller] = PLAYER_STATE_SLIDER_KNOB;
			playerSliding[controller] = currentCursorTarget[controller].userData.switchID;
			CursorPositionSlider(controller, advancedOptionsSlider.GetKnob(), true, false);
			break;
		
		case ID_ADVANCED_OPTIONS_LOAD_PROFILE:
			EnterAdvancedOptionsLoadProfile(controller);
			break;
		
		case ID_ADVANCED_OPTIONS_SAVE_PROFILE:
			EnterAdvancedOptionsSaveProfile(controller);
			break;
		
		case ID_ADVANCED_OPTIONS_MASS_DEFAULT:
			// Default is applied directly, with no load or save submenu involved.
			LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Default);
			StartCoroutine(BlinkColor(advancedOptionsMassDefaultButtonText, Color.blue, Color.red, .5f));
			break;
		
		case ID_ADVANCED_OPTIONS_PROFILE1:
			// Each profile slot loads or saves depending on which submenu is open, then closes
			// that submenu. In any other state neither happens, though the bounce animation still
			// plays.
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE) // LOAD
			{
				LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1);
				ExitAdvancedOptionsLoadProfile(controller);
			}
			else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE) // SAVE
			{
				SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1);
				ExitAdvancedOptionsSaveProfile(controller);
			}
			StartCoroutine(BounceColor(advancedOptionsProfile1ButtonText, 10, Color.red));
			break;
		
		case ID_ADVANCED_OPTIONS_PROFILE2:
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE) // LOAD
			{
				LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2);
				ExitAdvancedOptionsLoadProfile(controller);
			}
			else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE) // SAVE
			{
				SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2);
				ExitAdvancedOptionsSaveProfile(controller);
			}
			StartCoroutine(BounceColor(advancedOptionsProfile2ButtonText, 10, Color.red));
			break;
		
		case ID_ADVANCED_OPTIONS_PROFILE3:
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE) // LOAD
			{
				LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3);
				ExitAdvancedOptionsLoadProfile(controller);
			}
			else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE) // SAVE
			{
				SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3);
				ExitAdvancedOptionsSaveProfile(controller);
			}
			StartCoroutine(BounceColor(advancedOptionsProfile3ButtonText, 10, Color.red));
			break;
		
		case ID_ADVANCED_OPTIONS_PROFILE4:
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE) // LOAD
			{
				LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4);
				ExitAdvancedOptionsLoadProfile(controller);
			}
			else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE) // SAVE
			{
				SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4);
				ExitAdvancedOptionsSaveProfile(controller);
			}
			StartCoroutine(BounceColor(advancedOptionsProfile4ButtonText, 10, Color.red));
			break;
		
		case ID_ADVANCED_OPTIONS_PROFILE5:
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE) // LOAD
			{
				LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5);
				ExitAdvancedOptionsLoadProfile(controller);
			}
			else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE) // SAVE
			{
				SaveAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5);
				ExitAdvancedOptionsSaveProfile(controller);
			}
			StartCoroutine(BounceColor(advancedOptionsProfile5ButtonText, 10, Color.red));
			break;
		
		case ID_ROUND_TYPE_NEXT:
			EnterChooseTeams();
			break;
		
		case ID_CLAIM_TEAM_SPOT:
			// Finds which of the eight team spots is targeted. In add-bots mode it places a bot
			// there, otherwise the pad claims the spot.
			for (int i = 0; i < 8; ++i)
			{
				if (teamClaimSpotButton[i] == currentCursorTarget[controller])
				{
					if (playerState[controller] == PLAYER_STATE_ADD_BOTS) // AddBot
					{
						// While locked, at most two bots are allowed: a third attempt is refused.
						if (numBots >= 2 && !OuyaSDK.IsGameUnlocked())
						{
							SetToast(TOAST_TOO_MANY_BOTS);
							soundSourcer.PlayBlocked();
							return;
						}
						AddBot(i);
					}
					else // ClaimTeamSpot
					{
						ClaimTeamSpot(controller, i);
					}
				}
			}
			
			break;
		
		case ID_REMOVE_BOT:
			// Maps the targeted spot index i to whichever of the four bot slots j has botID equal
			// to i, and removes that bot.
			for (int i = 0; i < 8; ++i)
			{
				if (currentCursorTarget[controller] == teamClaimSpotButton[i])
				{
					for (int j = 0; j < 4; ++j)
					{
						if (botID[j] == i)
						{
							RemoveBot(i, j);
						}
					}
				}
			}
			break;
		
		case ID_CHOOSE_BOT_CLASS:
			// The index of the targeted bot class box tells EnterChooseBotClass which bot is being
			// edited.
			for (int i = 0; i < 4; ++i)
			{
				if (currentCursorTarget[controller] == botClassBox[i])
				{
					EnterChooseBotClass(controller, i);
				}
			}
			break;
		
		case ID_BOT_CLASS_CHOSEN:
			// A hidden botClassBox marks the bot whose class chooser is open, so each hidden box
			// gets its choice confirmed.
			for (int i = 0; i < 4; ++i)
			{
				if (botClassBox[i].hidden)
					BotClassChosen(controller, i);
			}
			break;

		case ID_CONTINUE:
			// Map choice opens only for valid teams. Otherwise the blocked sound plays and the
			// forward sound is suppressed.
			if (IsValidTeams())
			{
				EnterChooseMap(controller);
			}
			else
			{
				cursorMoved = false;
				soundSourcer.PlayBlocked();
			}
			break;
		
		case ID_MAP1:
			// Centres the chosen map with a 0.25 delay and drops the other below the screen.
			// Negative y is downward here. Example: on a 1920×1080 screen, an 800×450 map goes to
			// (560, -315).
			map1.positionTo(.2f, new Vector3(Screen.width * .5f - map1.width * .5f, -Screen.height * .5f + map1.height * .5f), Easing.Quintic.easeOut, .25f);
			map2.positionTo(.3f, new Vector3(map2.position.x, -Screen.height), Easing.Quartic.easeOut);
			whichMap = 1;
			StartCoroutine(StartGame());
			break;
		
		case ID_MAP2:
			// The second map needs the unlocked game.
			if (!OuyaSDK.IsGameUnlocked())
			{
				SetToast(TOAST_WRONG_MAP);
				soundSourcer.PlayBlocked();
				return;
			}
			map2.positionTo(.2f, new Vector3(Screen.width * .5f - map2.width * .5f, -Screen.height * .5f + map2.height * .5f), Easing.Quintic.easeOut, .25f);
			map1.positionTo(.3f, new Vector3(map1.position.x, -Screen.height), Easing.Quartic.easeOut);
			whichMap = 2;
			StartCoroutine(StartGame());
			break;

		default:
			cursorMoved = false;
			break;
		}
		
		if (cursorMoved)
			soundSourcer.PlayForward();
	}

	/// <summary>
	/// Backs out of whatever this pad's playerState is. Unlike the other two handlers, it has no
	/// dead-menu or playerIgnoreInput check.
	/// </summary>
	public void Cancel (int controller)
	{
		bool cursorMoved = true;
		
		// Credits is included here, so a Cancel there is also read from pad 0.
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE || menuState == STATE_CREDITS)
			controller = 0;

		switch (playerState[controller])
		{
		case PLAYER_STATE_CHOOSE_SCREEN:
			CancelNumberOfPlayers();
			break;
		
		case PLAYER_STATE_HOW_TO_PLAY:
			ExitHowToPlay();
			break;

		case PLAYER_STATE_CREDITS:
			ExitCredits();
			break;

		case PLAYER_STATE_PURCHASE:
			ExitPurchaseMenu();
			break;
		
		case PLAYER_STATE_OVERSCAN:
			ExitOverscan();
			break;
		
		case PLAYER_STATE_MAIN_SCREEN:
			UnclaimScreen(controller);
			break;
		
		case PLAYER_STATE_CHOOSE_CLASS:
			// The cursor is put back on the icon of the pad's current class, and ClassPicked
			// closes the chooser. Its return value is not used, so the back sound always plays.
			CursorPosition(controller, classIconBackground[playerScreen[controller], playerClass[controller]], true, false);
			ClassPicked(controller);
			break;
		
		case PLAYER_STATE_CONTROLS:
			CancelControls(controller);
			break;
		
		case PLAYER_STATE_CHOOSE_GAME_TYPE:
			CancelChooseGameType();
			break;
		
		case PLAYER_STATE_ADVANCED_OPTIONS:
			ExitAdvancedOptions(controller);
			break;
		
		case PLAYER_STATE_SLIDER_KNOB:
			// Puts the cursor back on the box whose option was being slid; the keys are the same
			// as the page tables above. An unlisted ID leaves the cursor where it is.
			switch (playerSliding[controller])
			{
				case 29:
					CursorPosition(controller, moveSpeedMultiplierBox, false, false);
					break;
				case 30:
					CursorPosition(controller, throwSpeedMultiplierBox, false, false);
					break;				
				case 31:
					CursorPosition(controller, sprintSpeedMultiplierBox, false, false);
					break;				
				case 32:
					CursorPosition(controller, sprintRegenMultiplierBox, false, false);
					break;				
				case 34:
					CursorPosition(controller, respawnDelayBox, false, false);
					break;				
				case 35:
					CursorPosition(controller, respawnShieldDurationBox, false, false);
					break;								
				case 36:
					CursorPosition(controller, powerupSpawnIntervalBox, false, false);
					break;								
				case 37:
					CursorPosition(controller, powerupSpawnsBox, false, false);
					break;								
				case 71:
					CursorPosition(controller, forceMultiplierBox, false, false);
					break;
				case 38:
					CursorPosition(controller, damageDealtPowerupDurationBox, false, false);
					break;								
				case 39:
					CursorPosition(controller, damageDealtPowerupPotencyBox, false, false);
					break;								
				case 40:
					CursorPosition(controller, damageTakenPowerupDurationBox, false, false);
					break;
				case 41:
					CursorPosition(controller, damageTakenPowerupPotencyBox, false, false);
					break;
				case 42:
					CursorPosition(controller, moveSpeedPowerupDurationBox, false, false);
					break;
				case 43:
					CursorPosition(controller, moveSpeedPowerupPotencyBox, false, false);
					break;
				case 44:
					CursorPosition(controller, throwSpeedPowerupDurationBox, false, false);
					break;
				case 45:
					CursorPosition(controller, throwSpeedPowerupPotencyBox, false, false);
					break;
				case 72:
					CursorPosition(controller, hitCreditBox, false, false);
					break;
				case 73:
					CursorPosition(controller, killCreditBox, false, false);
					break;
				case 54:
					CursorPosition(controller, damageUpgradeCostBox, false, false);
					break;
				case 55:
					CursorPosition(controller, throwSpeedUpgradeCostBox, false, false);
					break;
				case 56:
					CursorPosition(controller, sprintUpgradeCostBox, false, false);
					break;
				case 57:
					CursorPosition(controller, moveSpeedUpgradeCostBox, false, false);
					break;
				case 58:
					CursorPosition(controller, healthUpgradeCostBox, false, false);
					break;
				case 59:
					CursorPosition(controller, offensiveAbilityUpgradeCostBox, false, false);
					break;
				case 60:
					CursorPosition(controller, defensiveAbilityUpgradeCostBox, false, false);
					break;
				case 74:
					CursorPosition(controller, frostballSlowAmountBox, false, false);
					break;
				case 75:
					CursorPosition(controller, frostballSlowDurationBox, false, false);
					break;
				case 76:
					CursorPosition(controller, deathballDamageMultiplierBox, false, false);
					break;
				case 61:
					CursorPosition(controller, damageUpgradeAmountBox, false, false);
					break;
				case 62:
					CursorPosition(controller, throwSpeedUpgradeAmountBox, false, false);
					break;
				case 63:
					CursorPosition(controller, sprintUpgradeAmountBox, false, false);
					break;
				case 64:
					CursorPosition(controller, moveSpeedUpgradeAmountBox, false, false);
					break;
				case 65:
					CursorPosition(controller, healthUpgradeAmountBox, false, false);
					break;
				case 66:
					CursorPosition(controller, damageMaxUpgradesBox, false, false);
					break;
				case 67:
					CursorPosition(controller, throwSpeedMaxUpgradesBox, false, false);
					break;
				case 68:
					CursorPosition(controller, sprintMaxUpgradesBox, false, false);
					break;
				case 69:
					CursorPosition(controller, moveSpeedMaxUpgradesBox, false, false);
					break;
				case 70:
					CursorPosition(controller, healthMaxUpgradesBox, false, false);
					break;
			}
			
			// Leaves knob mode; -1 marks that no option is being slid.
			playerState[controller] = PLAYER_STATE_ADVANCED_OPTIONS;
			playerSliding[controller] = -1;
			break;
		
		case PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER:
			ExitAdvancedOptionsProfileManager(controller);
			break;
		
		case PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE:
			ExitAdvancedOptionsLoadProfile(controller);
			break;
		
		case PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE:
			ExitAdvancedOptionsSaveProfile(controller);
			break;
		
		// Being ready is undone differently per menu. In any other menu nothing happens and no
		// back sound plays.
		case PLAYER_STATE_READY:
			if (menuState == STATE_PLAYER_OPTIONS)
				PlayerUnready(controller);
			else if (menuState == STATE_CHOOSE_TEAMS)
				UnclaimTeamSpot(controller, playerID[controller]);
			else
				cursorMoved = false;
			break;
		case PLAYER_STATE_CHOOSE_TEAM:
			ExitChooseTeams(controller);
			break;
		case PLAYER_STATE_CHOOSE_NUM_ROUNDS:
			// Leaves the round-count slider and returns the cursor to its button, reversing the
			// ID_NUM_ROUNDS case in Forward.
			playerState[controller] = PLAYER_STATE_CHOOSE_GAME_TYPE;
			playerSliding[controller] = -1;
			CursorPosition(controller, numberOfRoundsButton, false, false);
			break;
		case PLAYER_STATE_CHOOSE_ROUND_TYPE_VALUE:
			playerState[controller] = PLAYER_STATE_CHOOSE_GAME_TYPE;
			playerSliding[controller] = -1;
			CursorPosition(controller, amountOfRoundTypeValueButton, false, false);
			break;
		case PLAYER_STATE_ADD_BOTS:
			ExitAddBots();
			break;
		case PLAYER_STATE_CHOOSE_MAP:
			ExitChooseMap(controller);
			break;
		case PLAYER_STATE_CHOOSE_BOT_CLASS:
			// For the bot whose chooser is open (hidden box), the cursor returns to the selection
			// box of its current class and the stats are refreshed before the chooser closes. The
			// bot keeps its existing botClass.
			for (int i = 0; i < 4; ++i)
			{
				if (botClassBox[i].hidden)
				{
					CursorPosition(controller, botClassSelectionBox[botClass[i]], true, false);
					UpdateBotClassStats(botClass[i]);
					BotClassChosen(controller, i);
				}
			}
			break;
		default:
			cursorMoved = false;
			break;
		}
		
		// cursorMoved stays true unless the ready case or default cleared it.
		if (cursorMoved)
			soundSourcer.PlayBackward();
	}
}
