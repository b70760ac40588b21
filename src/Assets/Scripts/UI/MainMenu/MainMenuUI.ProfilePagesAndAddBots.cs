/*
 * Drives the single-player advanced-options profile picker and the add-bots step of team selection
 * by tweening widgets on and off screen with staggered delays. Each Enter method queues slide-in
 * tweens, moves the cursor, marks its menu button red, sets the player state and updates the
 * description box; the matching Exit method slides the same widgets away, turns the button blue
 * and restores the previous state and display. Slot 0 of playerState, playerIgnoreInput and the
 * cursor is the only slot these methods change, apart from ExitAddBots, which blocks all four
 * players' input and unblocks them in a tween callback. Add-bots repurposes free team spots as
 * "Add Bot" buttons, and leaving it empties every spot and turns each one back into an "Open"
 * button.
 */
using UnityEngine;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener {

	/// <summary>
	/// Cost boxes slide off to the left (x at minus one and a half widths) and amount and max boxes
	/// slide off to the right (x at Screen.width plus half a width). Each column's delay grows by
	/// delayInc per box, so boxes leave one after another; with initialDelay 0.1 and delayInc 0.05
	/// the tenth box starts at 0.1 + 9 * 0.05 = 0.55 s.
	/// </summary>
	private void ExitAdvancedOptionsPage2(int controller, float initialDelay, float delayInc) {
		controller = 0; // single player only

		damageUpgradeCostBox.positionTo(0.5f, new Vector3 (-damageUpgradeCostBox.width * 1.5f, damageUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay, true);
		throwSpeedUpgradeCostBox.positionTo(0.5f, new Vector3 (-throwSpeedUpgradeCostBox.width * 1.5f, throwSpeedUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 1, true);
		sprintUpgradeCostBox.positionTo(0.5f, new Vector3 (-sprintUpgradeCostBox.width * 1.5f, sprintUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 2, true);
		moveSpeedUpgradeCostBox.positionTo(0.5f, new Vector3 (-moveSpeedUpgradeCostBox.width * 1.5f, moveSpeedUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 3, true);
		healthUpgradeCostBox.positionTo(0.5f, new Vector3 (-healthUpgradeCostBox.width * 1.5f, healthUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 4, true);
		offensiveAbilityUpgradeCostBox.positionTo(0.5f, new Vector3 (-offensiveAbilityUpgradeCostBox.width * 1.5f, offensiveAbilityUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 5, true);
		defensiveAbilityUpgradeCostBox.positionTo(0.5f, new Vector3 (-defensiveAbilityUpgradeCostBox.width * 1.5f, defensiveAbilityUpgradeCostBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 6, true);
		frostballSlowAmountBox.positionTo(0.5f, new Vector3 (-frostballSlowAmountBox.width * 1.5f, frostballSlowAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 7, true);
		frostballSlowDurationBox.positionTo(0.5f, new Vector3 (-frostballSlowDurationBox.width * 1.5f, frostballSlowDurationBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 8, true);
		deathballDamageMultiplierBox.positionTo(0.5f, new Vector3 (-deathballDamageMultiplierBox.width * 1.5f, deathballDamageMultiplierBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 9, true);
		
		// The right column counts its own steps: amount boxes take delay steps 0 to 4 and max
		// boxes 5 to 9, so both columns span ten steps.
		damageUpgradeAmountBox.positionTo(0.5f, new Vector3 (Screen.width + damageUpgradeAmountBox.width * 0.5f, damageUpgradeAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay, true);
		throwSpeedUpgradeAmountBox.positionTo(0.5f, new Vector3 (Screen.width + throwSpeedUpgradeAmountBox.width * 0.5f, throwSpeedUpgradeAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 1, true);
		sprintUpgradeAmountBox.positionTo(0.5f, new Vector3 (Screen.width + sprintUpgradeAmountBox.width * 0.5f, sprintUpgradeAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 2, true);
		moveSpeedUpgradeAmountBox.positionTo(0.5f, new Vector3 (Screen.width + moveSpeedUpgradeAmountBox.width * 0.5f, moveSpeedUpgradeAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 3, true);
		healthUpgradeAmountBox.positionTo(0.5f, new Vector3 (Screen.width + healthUpgradeAmountBox.width * 0.5f, healthUpgradeAmountBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 4, true);

		damageMaxUpgradesBox.positionTo(0.5f, new Vector3 (Screen.width + damageMaxUpgradesBox.width * 0.5f, damageMaxUpgradesBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 5, true);
		throwSpeedMaxUpgradesBox.positionTo(0.5f, new Vector3 (Screen.width + throwSpeedMaxUpgradesBox.width * 0.5f, throwSpeedMaxUpgradesBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 6, true);
		sprintMaxUpgradesBox.positionTo(0.5f, new Vector3 (Screen.width + sprintMaxUpgradesBox.width * 0.5f, sprintMaxUpgradesBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 7, true);
		moveSpeedMaxUpgradesBox.positionTo(0.5f, new Vector3 (Screen.width + moveSpeedMaxUpgradesBox.width * 0.5f, moveSpeedMaxUpgradesBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 8, true);
		healthMaxUpgradesBox.positionTo(0.5f, new Vector3 (Screen.width + healthMaxUpgradesBox.width * 0.5f, healthMaxUpgradesBox.localPosition.y), Easing.Quintic.easeIn, initialDelay + delayInc * 9, true);		
	}


	/// <summary>
	/// Each profile button is snapped to a start spot, then tweened down to y = -Screen.height * f
	/// + height / 2, where f runs 0.3 to 0.7. With a screen 720 high and buttons 40 high, Profile1
	/// ends at -216 + 20 = -196 and each next button sits 72 lower. Delays of 0.2 to 1.0 s make the
	/// top button arrive first.
	/// </summary>
	private void EnterAdvancedOptionsLoadProfile(int controller) {
		
		controller = 0; // single player only		
		
		advancedOptionsProfile1Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile1Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile1Button.localPosition.x, -Screen.height * 0.3f + advancedOptionsProfile1Button.height * 0.5f), Easing.Quintic.easeOut, 0.2f, true);
		advancedOptionsProfile2Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile2Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile2Button.localPosition.x, -Screen.height * 0.4f + advancedOptionsProfile2Button.height * 0.5f), Easing.Quintic.easeOut, 0.4f, true);
		advancedOptionsProfile3Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile3Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile3Button.localPosition.x, -Screen.height * 0.5f + advancedOptionsProfile3Button.height * 0.5f), Easing.Quintic.easeOut, 0.6f, true);
		advancedOptionsProfile4Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile4Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile4Button.localPosition.x, -Screen.height * 0.6f + advancedOptionsProfile4Button.height * 0.5f), Easing.Quintic.easeOut, 0.8f, true);
		advancedOptionsProfile5Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile5Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile5Button.localPosition.x, -Screen.height * 0.7f + advancedOptionsProfile5Button.height * 0.5f), Easing.Quintic.easeOut, 1.0f, true);

		// Red marks the profile action in progress; the Exit method turns it blue again.
		advancedOptionsLoadProfileButtonText.color = Color.red;
		// The cursor starts on Profile1, which matches the profile previewed at the end of this
		// method.
		CursorPosition(controller, advancedOptionsProfile1Button, false, false);		
		
		playerState[controller] = PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE;
		roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DISPLAYING_SETTINGS_STORED;
		// Shows Profile1's stored settings so the highlighted button and the displayed values
		// agree from the start.
		DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1);
	}
	
	/// <summary>
	/// Same layout and timing as the load variant, but the first positionFromTopRight argument
	/// grows by 0.2 per button, from 1.0 to 1.8.
	/// </summary>
	private void EnterAdvancedOptionsSaveProfile(int controller) {
		
		controller = 0; // single player only		
		
		advancedOptionsProfile1Button.positionFromTopRight(1.0f, 0.3f);
		advancedOptionsProfile1Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile1Button.localPosition.x, -Screen.height * 0.3f + advancedOptionsProfile1Button.height * 0.5f), Easing.Quintic.easeOut, 0.2f, true);
		advancedOptionsProfile2Button.positionFromTopRight(1.2f, 0.3f);
		advancedOptionsProfile2Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile2Button.localPosition.x, -Screen.height * 0.4f + advancedOptionsProfile2Button.height * 0.5f), Easing.Quintic.easeOut, 0.4f, true);
		advancedOptionsProfile3Button.positionFromTopRight(1.4f, 0.3f);
		advancedOptionsProfile3Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile3Button.localPosition.x, -Screen.height * 0.5f + advancedOptionsProfile3Button.height * 0.5f), Easing.Quintic.easeOut, 0.6f, true);
		advancedOptionsProfile4Button.positionFromTopRight(1.6f, 0.3f);
		advancedOptionsProfile4Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile4Button.localPosition.x, -Screen.height * 0.6f + advancedOptionsProfile4Button.height * 0.5f), Easing.Quintic.easeOut, 0.8f, true);
		advancedOptionsProfile5Button.positionFromTopRight(1.8f, 0.3f);
		advancedOptionsProfile5Button.positionTo(0.4f, new Vector3 (advancedOptionsProfile5Button.localPosition.x, -Screen.height * 0.7f + advancedOptionsProfile5Button.height * 0.5f), Easing.Quintic.easeOut, 1.0f, true);

		advancedOptionsSaveProfileButtonText.color = Color.red;
		CursorPosition(controller, advancedOptionsProfile1Button, false, false);		
		
		playerState[controller] = PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE;
		roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DISPLAYING_SETTINGS_STORED;
		DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1);
	}
			
	/// <summary>
	/// Buttons move to -Screen.height times 1.0 to 1.8, and the delays run in reverse (1.0 s for
	/// Profile1, 0.2 s for Profile5), so the bottom button leaves first and the entry order is
	/// undone.
	/// </summary>
	private void ExitAdvancedOptionsLoadProfile(int controller) {
		
		controller = 0;
				
		advancedOptionsProfile1Button.positionTo(0.4f, new Vector3(advancedOptionsProfile1Button.localPosition.x, -Screen.height), Easing.Quintic.easeIn, 1.0f, true);
		advancedOptionsProfile2Button.positionTo(0.4f, new Vector3(advancedOptionsProfile2Button.localPosition.x, -Screen.height * 1.2f), Easing.Quintic.easeIn, 0.8f, true);
		advancedOptionsProfile3Button.positionTo(0.4f, new Vector3(advancedOptionsProfile3Button.localPosition.x, -Screen.height * 1.4f), Easing.Quintic.easeIn, 0.6f, true);
		advancedOptionsProfile4Button.positionTo(0.4f, new Vector3(advancedOptionsProfile4Button.localPosition.x, -Screen.height * 1.6f), Easing.Quintic.easeIn, 0.4f, true);
		advancedOptionsProfile5Button.positionTo(0.4f, new Vector3(advancedOptionsProfile5Button.localPosition.x, -Screen.height * 1.8f), Easing.Quintic.easeIn, 0.2f, true);

		advancedOptionsLoadProfileButtonText.color = Color.blue;
		// The cursor returns to the Load Profile button, so navigation resumes in the profile
		// manager where it left off.
		CursorPosition(controller, advancedOptionsLoadProfileButton, false, false);

		roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_LOAD_PROFILE;
		playerState[controller] = PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER;
		DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Custom); // restore original display
	}
	
	/// <summary>
	/// Mirrors ExitAdvancedOptionsLoadProfile, except that the cursor and description go back to
	/// the save button.
	/// </summary>
	private void ExitAdvancedOptionsSaveProfile(int controller) {
		
		controller = 0;
				
		advancedOptionsProfile1Button.positionTo(0.4f, new Vector3(advancedOptionsProfile1Button.localPosition.x, -Screen.height), Easing.Quintic.easeIn, 1.0f, true);
		advancedOptionsProfile2Button.positionTo(0.4f, new Vector3(advancedOptionsProfile2Button.localPosition.x, -Screen.height * 1.2f), Easing.Quintic.easeIn, 0.8f, true);
		advancedOptionsProfile3Button.positionTo(0.4f, new Vector3(advancedOptionsProfile3Button.localPosition.x, -Screen.height * 1.4f), Easing.Quintic.easeIn, 0.6f, true);
		advancedOptionsProfile4Button.positionTo(0.4f, new Vector3(advancedOptionsProfile4Button.localPosition.x, -Screen.height * 1.6f), Easing.Quintic.easeIn, 0.4f, true);
		advancedOptionsProfile5Button.positionTo(0.4f, new Vector3(advancedOptionsProfile5Button.localPosition.x, -Screen.height * 1.8f), Easing.Quintic.easeIn, 0.2f, true);
		
		advancedOptionsSaveProfileButtonText.color = Color.blue;
		CursorPosition(controller, advancedOptionsSaveProfileButton, false, false);

		roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SAVE_PROFILE;
		playerState[controller] = PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER;
		DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Custom); // restore original display
	}
	
	
	/// <summary>
	/// The team box rises, is relabelled while it is away, and comes back down. The other widgets
	/// are then laid out below it.
	/// </summary>
	private void EnterAddBots(int enteringPlayer) {
		
		enteringPlayer = 0;
		
		playerState[enteringPlayer] = PLAYER_STATE_ADD_BOTS;
		
		// Slot 0 gets input back only in this callback, roughly 0.5 s delay plus 0.5 s tween after
		// entry, so presses during the transition are ignored. The cursor and the "Bots" label are
		// set only then, and the box then drops to just below roundTypeBox.
		teamSelectionBox.positionTo(0.5f, new Vector3 (teamSelectionBox.position.x, teamSelectionBox.height), Easing.Sinusoidal.easeIn, 0.5f, true).onComplete = delegate() {
			playerIgnoreInput[enteringPlayer] = false;
			CursorPosition(enteringPlayer, selectMapButton, false, false);
			teamSelectionBoxText.text = "Bots";
			teamSelectionBox.positionTo(0.5f, new Vector3 (teamSelectionBox.position.x, roundTypeBox.position.y - roundTypeBox.height), Easing.Sinusoidal.easeOut, 0.0f, true);		
		};
		
		// The button starts above the top edge, one own height up as a screen fraction. Its target
		// is computed from teamSelectionBox's position at call time, not from where that box ends
		// after its own tweens.
		selectMapButton.positionFromTop(-selectMapButton.height / Screen.height);
		selectMapButton.positionTo(0.5f, new Vector3 (selectMapButton.position.x, teamSelectionBox.position.y - teamSelectionBox.height), Easing.Sinusoidal.easeOut, 1.0f, true);
		// The label and its colour reflect IsValidTeams at entry: dark green "Select Map" or red
		// "Invalid Teams".
		if(IsValidTeams()) {
			selectMapButtonText.text = "Select Map";
			selectMapButtonText.color = new Color(0, 0.5f, 0);
		} else {
			selectMapButtonText.text = "Invalid Teams";
			selectMapButtonText.color = Color.red;
		}
		
		for(int i = 0; i < 7; i++) {
			// Seven stat boxes form rows: row i/2 for boxes 0 to 4, row 3 for box 5 and row 5 for
			// box 6. Boxes 0 to 3 sit half a width left or right by parity, and the rest are
			// centred. The start offset counts one more row below the bottom (4 for box 5, 6 for
			// box 6). For example box 3 starts two heights down, half a width right.
			botClassStatsBox[i].positionFromBottom((((i == 6) ? 6 : ((i == 5) ? 4 : ((i / 2) + 1)))) * -botClassStatsBox[0].height / Screen.height, ((i < 4 ? ((i % 2 == 0) ? 0 - 0.5f : 0 + 0.5f) : 0)) * botClassStatsBox[i].width / Screen.width);
			// The target is the base under selectMapButton minus the row times box 0's height, so
			// every row is spaced by box 0's height. Durations grow 0.1 s per box with a shared
			// 0.75 s delay.
			botClassStatsBox[i].positionTo(0.5f + (i * 0.1f), new Vector3 (botClassStatsBox[i].position.x, teamSelectionBox.position.y - teamSelectionBox.height - selectMapButton.height - ((i == 6) ? 5 : ((i == 5) ? 3 : (i/2))) * botClassStatsBox[0].height), Easing.Quartic.easeOut, 0.75f, true);
		}
		
		// Only spots not in teamSpotTaken become "Add Bot" buttons. Left spots 0 to 3 link right
		// to selectMapButton and return to 5% of screen width; right spots 4 to 7 link left to it
		// and return to 95% of the width minus their own width.
		for(int i = 0; i < 8; i++) {
			if(!teamSpotTaken[i]) {
				// A per-iteration copy: the for loop variable is shared across iterations, so
				// callbacks that captured i would all see its final value.
				int spot = i;
				if(i < 4) {
					teamClaimSpotButton[i].userData.nextRight = selectMapButton;
					teamClaimSpotButton[i].positionTo(0.5f, new Vector3 (-teamClaimSpotButton[i].width * 1.5f, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.5f, true).onComplete = delegate() {
						teamClaimSpotButtonText[spot].text = "Add Bot";
						teamClaimSpotButton[spot].positionTo(0.5f, new Vector3 (0.05f * Screen.width, teamClaimSpotButton[spot].position.y), Easing.Quintic.easeOut, 0.2f, true);
					};
				} else {
					teamClaimSpotButton[i].userData.nextLeft = selectMapButton;
					teamClaimSpotButton[i].positionTo(0.5f, new Vector3 (Screen.width + teamClaimSpotButton[i].width * 0.5f, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.5f, true).onComplete = delegate() {
						teamClaimSpotButtonText[spot].text = "Add Bot";
						teamClaimSpotButton[spot].positionTo(0.5f, new Vector3 (0.95f * Screen.width - teamClaimSpotButton[spot].width, teamClaimSpotButton[spot].position.y), Easing.Quintic.easeOut, 0.2f, true);
					};
				}
			}
		}
		
		RefillBotTeamButtonData(0);
		RefillBotTeamButtonData(1);
	}
	
	/// <summary>
	/// Returns the menu to team choosing and clears every spot before restoring "Open" buttons.
	/// </summary>
	private void ExitAddBots() {
		
		menuState = STATE_CHOOSE_TEAMS; // team select
		
		// All four players stay blocked until spot 0's slide-out finishes.
		for(int i = 0; i < 4; i++) {
			playerIgnoreInput[i] = true;
		}
		
		// Remove all bots
		for(int i = 0; i < 8; i++) {
			// Bot spots are freed through the bot slot whose botID matches. Spots held by humans
			// are also released through UnclaimTeamSpot, so every spot ends empty, not only bot
			// spots. Note the argument order: spot first for RemoveBot, player first for
			// UnclaimTeamSpot.
			if(teamBotSpotTaken[i]) {
				for(int j = 0; j < 4; j++) {
					if(botID[j] == i) {
						RemoveBot(i, j);
					}
				}
			} else if(teamSpotTaken[i]) {
				for(int j = 0; j < 4; j++) {
					if(playerID[j] == i) {
						UnclaimTeamSpot(j, i);
					}
				}
			}
		}
		
		teamSelectionBoxText.text = "Teams";
		
		// The button rises to y equal to its own height, back above where EnterAddBots dropped it
		// from.
		selectMapButton.positionTo(0.5f, new Vector3 (selectMapButton.position.x, selectMapButton.height), Easing.Sinusoidal.easeIn, 0.5f, true);
		
		for(int i = 0; i < 7; i++) {
			// Durations shrink 0.05 s per box, from 0.5 s to 0.2 s for box 6, all after a 0.75 s
			// delay.
			botClassStatsBox[i].positionTo(0.5f - i * 0.05f, new Vector3 (botClassStatsBox[i].position.x, -Screen.height), Easing.Quartic.easeOut, 0.75f, true);
		}
		
		// Unlike entry, all eight buttons slide out and back, and their navigation links return to
		// playerTeamCenterNode. Each is placed off-screen at row 0.20 + 0.2 * row index from the
		// top, less half its height as a fraction; spot 2 goes to 0.6 minus that half height.
		for(int i = 0; i < 8; i++) {
			int spot = i;
			if(i < 4) {
				teamClaimSpotButton[i].userData.nextRight = playerTeamCenterNode;
				teamClaimSpotButton[i].positionTo(0.5f, new Vector3 (-teamClaimSpotButton[i].width * 1.5f, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.5f, true).onComplete = delegate() {
					// Only spot 0's callback unblocks input, once, and only for players whose
					// playerScreen is not -1.
					if(spot == 0) {
						for(int i2 = 0; i2 < 4; i2++) {
							if(playerScreen[i2] != -1) {
								playerIgnoreInput[i2] = false;
							}
						}
					}
					teamClaimSpotButtonText[spot].text = "Open";
					teamClaimSpotButton[spot].positionFromTopLeft(0.20f + 0.2f * spot - teamClaimSpotButton[spot].height * 0.5f / Screen.height, -teamClaimSpotButton[spot].width / Screen.width);
					teamClaimSpotButton[spot].positionTo(0.5f, new Vector3 (0.05f * Screen.width, teamClaimSpotButton[spot].position.y), Easing.Quintic.easeOut, 0.2f, true);
				};
			} else {
				teamClaimSpotButton[i].userData.nextLeft = playerTeamCenterNode;
				teamClaimSpotButton[i].positionTo(0.5f, new Vector3 (Screen.width + teamClaimSpotButton[i].width * 0.5f, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.5f, true).onComplete = delegate() {
					teamClaimSpotButtonText[spot].text = "Open";
					teamClaimSpotButton[spot].positionFromTopRight(0.20f + 0.2f * (spot - 4) - teamClaimSpotButton[spot].height * 0.5f / Screen.height, -teamClaimSpotButton[spot].width / Screen.width);
					teamClaimSpotButton[spot].positionTo(0.5f, new Vector3 (0.95f * Screen.width - teamClaimSpotButton[spot].width, teamClaimSpotButton[spot].position.y), Easing.Quintic.easeOut, 0.2f, true);
				};
			}
		}
	}
}
