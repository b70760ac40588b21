/*
 * Builds the settings handoff for a match and routes vertical cursor input on the main menu.
 * StartGame copies the menu's current choices into a new GameStats object that survives scene
 * loads, packs the active player and bot slots into dense arrays, then calls stats.StartGame one
 * second later. BounceColor and BlinkColor are coroutines that flash the color of a UIObject.
 * MoveDown and MoveUp share one shape: they pick which controller's cursor to drive, drop blocked
 * input, follow the target's nextDown or nextUp link, then refresh the panel for the player's
 * current state. The two are mirror images except for which profile the profile-manager screen
 * previews.
 */
using UnityEngine;
using System.Collections;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener {
	/// <summary>
	/// Runs as a coroutine. The startingGame flag turns every call after the first into a no-op,
	/// including calls made during the one-second wait below. Nothing in this method clears the
	/// flag.
	/// </summary>
	IEnumerator StartGame(){
		if(startingGame == true) yield break;
		
		startingGame = true;
		
		// The settings live on their own GameObject, not on the menu. DontDestroyOnLoad keeps that
		// object alive across scene loads, so the values outlive this menu.
		GameObject gameStats = new GameObject("Game Stats");
		DontDestroyOnLoad(gameStats);
		gameStats.AddComponent<GameStats>();
		GameStats stats = gameStats.GetComponent<GameStats>();
		stats.map = whichMap;
		// A hidden checkmark means the option is off, so each flag is the inverse of its
		// checkmark's hidden state.
		stats.cumulative = !cumulativeStateButtonCheckmark.hidden;
		stats.liveUpgrades = !liveUpgradesStateButtonCheckmark.hidden;
		stats.numRounds = currentNumberOfRounds;
		// Any round-type id that matches none of the first three checks falls through to ZONES.
		if(currentSelectedRoundType == ID_ROUND_TYPE_TIMED){
			stats.roundType = GameStats.RoundType.TIMED;
		}
		else if(currentSelectedRoundType == ID_ROUND_TYPE_OVERPOWER){
			stats.roundType = GameStats.RoundType.OVERPOWER;
		}
		else if(currentSelectedRoundType == ID_ROUND_TYPE_STOCK){
			stats.roundType = GameStats.RoundType.STOCK;
		}
		else{
			stats.roundType = GameStats.RoundType.ZONES;
		}
		// roundDuration always takes the round-type value slider, whichever round type is chosen.
		stats.roundDuration = currentSelectedRoundTypeValue;
		stats.moveSpeedMultiplier = curMoveSpeedMultiplier;
		stats.throwSpeedMultiplier = curThrowSpeedMultiplier;
		stats.sprintSpeedMultiplier = curSprintSpeedMultiplier;
		stats.sprintRegenMultiplier = curSprintRegenMultiplier;
		stats.respawnDelay = curRespawnDelay;
		stats.respawnShieldDuration = curRespawnShieldDuration;
		stats.powerupSpawnInterval = curPowerupSpawnInterval;
		stats.powerupSpawns = curPowerupSpawns;
		stats.forceMultiplier = curForceMultiplier;
		stats.damageDealtPowerupDuration = curDamageDealtPowerupDuration;
		stats.damageDealtPowerupPotency = curDamageDealtPowerupPotency;
		stats.damageTakenPowerupDuration = curDamageTakenPowerupDuration;
		stats.damageTakenPowerupPotency = curDamageTakenPowerupPotency;
		stats.throwSpeedPowerupDuration = curThrowSpeedPowerupDuration;
		stats.throwSpeedPowerupPotency = curThrowSpeedPowerupPotency;
		stats.moveSpeedPowerupDuration = curMoveSpeedPowerupDuration;
		stats.moveSpeedPowerupPotency = curMoveSpeedPowerupPotency;
		stats.hitCredit = curHitCredit;
		stats.killCredit = curKillCredit;
		stats.damageUpgradeCost = curDamageUpgradeCost;
		stats.throwSpeedUpgradeCost = curThrowSpeedUpgradeCost;
		stats.sprintUpgradeCost = curSprintUpgradeCost;
		stats.moveSpeedUpgradeCost = curMoveSpeedUpgradeCost;
		stats.healthUpgradeCost = curHealthUpgradeCost;
		stats.offensiveAbilityUpgradeCost = curOffensiveAbilityUpgradeCost;
		stats.defensiveAbilityUpgradeCost = curDefensiveAbilityUpgradeCost;
		stats.frostballSlowMultiplier = curFrostballSlowAmount;
		stats.frostballSlowDuration = curFrostballSlowDuration;
		stats.deathballDamageMultiplier = curDeathballDamageMultiplier;
		stats.damageUpgradeAmount = curDamageUpgradeAmount;
		stats.throwSpeedUpgradeAmount = curThrowSpeedUpgradeAmount;
		stats.sprintUpgradeAmount = curSprintUpgradeAmount;
		stats.moveSpeedUpgradeAmount = curMoveSpeedUpgradeAmount;
		stats.healthUpgradeAmount = curHealthUpgradeAmount;
		stats.damageMaxUpgrades = curDamageMaxUpgrades;
		stats.throwSpeedMaxUpgrades = curThrowSpeedMaxUpgrades;
		stats.sprintMaxUpgrades = curSprintMaxUpgrades;
		stats.moveSpeedMaxUpgrades = curMoveSpeedMaxUpgrades;
		stats.healthMaxUpgrades = curHealthMaxUpgrades;
		// These three tallies are always sized 8, no matter how many players or bots join.
		stats.kills = new int[8];
		stats.hits = new int[8];
		stats.points = new int[8];
		stats.numPlayers = numPlayers;
		// Each player row has 7 columns. Columns 0 to 4 hold the class's base damage, throw speed,
		// sprint, move speed and health, looked up from the CLASS_ tables. Columns 5 and 6 both
		// hold the raw class index.
		stats.playerStats = new int[numPlayers,7];
		stats.playerUpgrades = new int[numPlayers,7];
		stats.playerTeam = new int[numPlayers];
		stats.playerID = new int[numPlayers];
		stats.playerScreen = new int[numPlayers];
		stats.ouyaPlayer = new int[numPlayers];
		stats.playerAutoLookAhead = new bool[numPlayers];
		stats.playerLockonDirectionOverride = new bool[numPlayers];
		stats.targetDistanceControl = new Targeting.DistanceControlType[numPlayers];
		stats.playerClassIcons = new Texture[numPlayers];
		// Menu slots 0 to 3 are packed to the front of the numPlayers-sized arrays. A playerScreen
		// value of -1 marks an empty slot, and skips counts the empty slots seen so far. For
		// example, if slots 0 and 2 are filled and 1 and 3 are empty, slot 0 goes to index 0 and
		// slot 2 goes to index 2-1=1. numPlayers must equal the number of slots not set to -1, or
		// the writes go past the arrays.
		int skips = 0;
		for(int i = 0; i < 4; i++){
			if(playerScreen[i] != -1){
				stats.playerScreen[i-skips] = playerScreen[i];
				stats.playerAutoLookAhead[i-skips] = playerAutoLookAhead[i];
				stats.playerLockonDirectionOverride[i-skips] = playerLockonDirectionOverride[i];
				stats.targetDistanceControl[i-skips] = targetDistanceControl[i];
				stats.playerStats[i-skips,0] = CLASS_DAMAGE[playerClass[i]];
				stats.playerStats[i-skips,1] = CLASS_THROW_SPEED[playerClass[i]];
				stats.playerStats[i-skips,2] = CLASS_SPRINT[playerClass[i]];
				stats.playerStats[i-skips,3] = CLASS_MOVE_SPEED[playerClass[i]];
				stats.playerStats[i-skips,4] = CLASS_HEALTH[playerClass[i]];
				stats.playerStats[i-skips,5] = playerClass[i];
				stats.playerStats[i-skips,6] = playerClass[i];
				stats.playerTeam[i-skips] = playerTeam[i];
				stats.playerID[i-skips] = playerID[i];
				// The packed entry keeps its original menu slot index, so later code can map
				// packed player k back to its controller.
				stats.ouyaPlayer[i-skips] = i;
				// Icon resources are numbered from 1, so class index 0 loads "Class Icon 1".
				stats.playerClassIcons[i-skips] = Resources.Load("Class Icon " + (playerClass[i]+1)) as Texture;
				// Every player begins the match with all 7 upgrade counters at zero.
				for(int j = 0; j < 7; j++){
					stats.playerUpgrades[i-skips,j] = 0;
				}
			}
			else if(playerScreen[i] == -1){
				skips++;
			}
		}	
		stats.numBots = numBots;
		stats.botStats = new int[numBots,7];
		stats.botUpgrades = new int[numBots,7];
		stats.botTeam = new int[numBots];
		stats.botID = new int[numBots];
		// A non-negative botID marks an active bot slot. index packs the active slots in order, so
		// numBots must equal the number of slots whose botID is at least 0.
		int index = 0;
		for(int i = 0; i < 4; i++){
			if(botID[i] >= 0){
				// Bot rows use the same 7-column layout as player rows: base stats from the class
				// tables in columns 0 to 4, and the class index in columns 5 and 6.
				stats.botStats[index,0] = CLASS_DAMAGE[botClass[i]];
				stats.botStats[index,1] = CLASS_THROW_SPEED[botClass[i]];
				stats.botStats[index,2] = CLASS_SPRINT[botClass[i]];
				stats.botStats[index,3] = CLASS_MOVE_SPEED[botClass[i]];
				stats.botStats[index,4] = CLASS_HEALTH[botClass[i]];
				stats.botStats[index,5] = botClass[i];
				stats.botStats[index,6] = botClass[i];
				stats.botID[index] = botID[i];
				stats.botTeam[index] = botTeam[i];
				index++;
			}
		}	
		
		// All settings are already written before this one-second pause. The hand-off to
		// stats.StartGame comes after it.
		yield return new WaitForSeconds(1);
		
		stats.StartGame();
	}
	
	/// <summary>
	/// On even steps the object takes targetColor, and on odd steps it takes the color it had at
	/// entry. Each step lasts 0.03 s. With numTimes 4, the colors go target, start, target, start,
	/// so the object ends on its start color. An odd count leaves it on targetColor. Zero does
	/// nothing.
	/// </summary>
	IEnumerator BounceColor(UIObject obj, int numTimes, Color targetColor){
		Color startColor = obj.color;
		for(int i = 0; i < numTimes; i++){
			if((i%2)==0) obj.color = targetColor;
			if((i%2)==1) obj.color = startColor;
			yield return new WaitForSeconds(0.03f);
		}
	}
	
	/// <summary>
	/// After the wait, the object takes returnColor, not the color it had before the call. Callers
	/// pick what it settles on.
	/// </summary>
	IEnumerator BlinkColor(UIObject obj, Color returnColor, Color targetColor, float duration){
		obj.color = targetColor;
		yield return new WaitForSeconds(duration);
		obj.color = returnColor;
	}
	
	/// <summary>
	/// Handles a down press from the given controller. It moves that player's cursor to the current
	/// target's nextDown link. A null link is a menu edge: there the cursor stays put and no sound
	/// plays.
	/// </summary>
	public void MoveDown(int controller){
		if(menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE
		  || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS
		  || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN
		  || menuState == STATE_PURCHASE){
			// In these shared menu states, any controller drives the cursor owned by controller 0.
			controller = 0;
		}
		
		// Input is dropped while the menu is dead, while this player's input is ignored, or while
		// this player is in the overscan state.
		if(menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] == true || (menuState == MENU_STATE_HOME && controller != 0)
		  || playerState[controller] == PLAYER_STATE_OVERSCAN){
			return;
		}
		
		if(menuState == MENU_STATE_HOME){
			// On the home menu, the cursor only moves along the link, with no side panel to
			// refresh.
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_SCREEN){
			if(currentCursorTarget[controller].userData.nextDown != null){
				// When choosing a screen, a node target is always entered, using the extended
				// CursorPosition call. Any other target is entered only when CheckSpotTaken
				// returns false. Otherwise the press is ignored and no sound plays.
				if(IsNode(currentCursorTarget[controller].userData.nextDown) == true){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown, true, true);
					soundSourcer.PlayMove();
				}
				else if(CheckSpotTaken(currentCursorTarget[controller].userData.nextDown) == false){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
					soundSourcer.PlayMove();
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_CLASS){
			if(currentCursorTarget[controller].userData.nextDown != null){
				// UpdateClassStats runs after the move, so it reads the newly selected class box.
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown, true, false);
				UpdateClassStats(controller);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CONTROLS){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				// The controls description is refreshed from the new target after the cursor
				// lands.
				UpdateDescription(controller);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_GAME_TYPE){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				// The description box is set from the switchID of the target just reached, not the
				// one left behind. An id with no case leaves the previous text in place.
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ROUND_TYPE_TIMED: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_TIMED; break;
					case ID_ROUND_TYPE_OVERPOWER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_OVERPOWER; break;
					case ID_ROUND_TYPE_STOCK: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_STOCK; break;
					case ID_ROUND_TYPE_ZONES: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_ZONES; break;
					case ID_NUM_ROUNDS_SLIDER: roundTypeDescriptionBoxText.text = DESCRIPTION_NUM_ROUNDS; break;
					case ID_ROUND_TYPE_VALUE_SLIDER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_VALUE; break;
					case ID_LIVE_UPGRADES_STATE_BUTTON: roundTypeDescriptionBoxText.text = DESCRIPTION_LIVE_UPGRADES; break;
					case ID_CUMULATIVE_STATE_BUTTON: roundTypeDescriptionBoxText.text = DESCRIPTION_CUMULATIVE; break;
					case ID_ADVANCED_OPTIONS: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_OPTIONS; break;
					case ID_BEGIN: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_NEXT; break;
				}
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
				// The slider indicator is updated after the move, so it reflects the newly focused
				// option.
				UpdateAdvancedSliderPosition(controller);
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
				// Landing on the mass-default entry previews the Default profile. The switch below
				// then sets the matching description.
				if(currentCursorTarget[controller].userData.switchID == ID_ADVANCED_OPTIONS_MASS_DEFAULT){
					DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Default);
				}
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ADVANCED_OPTIONS_LOAD_PROFILE: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_LOAD_PROFILE; break;
					case ID_ADVANCED_OPTIONS_SAVE_PROFILE: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SAVE_PROFILE; break;
					case ID_ADVANCED_OPTIONS_MASS_DEFAULT: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MASS_DEFAULT; break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
				switch(currentCursorTarget[controller].userData.switchID){
					// In the load list, each profile slot previews its stored settings as the
					// cursor passes over it. A target with any other id previews nothing.
					case ID_ADVANCED_OPTIONS_PROFILE_1: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1); break;
					case ID_ADVANCED_OPTIONS_PROFILE_2: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2); break;
					case ID_ADVANCED_OPTIONS_PROFILE_3: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3); break;
					case ID_ADVANCED_OPTIONS_PROFILE_4: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4); break;
					case ID_ADVANCED_OPTIONS_PROFILE_5: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5); break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
				switch(currentCursorTarget[controller].userData.switchID){
					// The save list previews the same way, so the slot about to be overwritten
					// shows its current contents.
					case ID_ADVANCED_OPTIONS_PROFILE_1: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1); break;
					case ID_ADVANCED_OPTIONS_PROFILE_2: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2); break;
					case ID_ADVANCED_OPTIONS_PROFILE_3: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3); break;
					case ID_ADVANCED_OPTIONS_PROFILE_4: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4); break;
					case ID_ADVANCED_OPTIONS_PROFILE_5: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5); break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_TEAM){
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADD_BOTS){
			if(currentCursorTarget[controller].userData.nextDown != null){
				// In the add-bots screen, the branch depends on the destination's switchID. If the
				// next target carries none of these five ids, the cursor does not move at all.
				if(currentCursorTarget[controller].userData.nextDown.userData.switchID == ID_CONTINUE){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
					soundSourcer.PlayMove();
					// Passing -1 is the call used whenever the cursor lands on something other
					// than a class box.
					UpdateBotClassStats(-1);
				}
				else if(currentCursorTarget[controller].userData.nextDown.userData.switchID == ID_BOT_CLASS_CHOSEN){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown, true, false);
					soundSourcer.PlayMove();
					// The class selection boxes are indexed by class number. The box the cursor
					// just reached gives the class whose stats are shown.
					for(int i = 0; i < 10; i++){
						if(currentCursorTarget[controller] == botClassSelectionBox[i]){
							UpdateBotClassStats(i);
						}
					}
				}
				else if(currentCursorTarget[controller].userData.nextDown.userData.switchID == ID_CLASS_SELECTION_BOX){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown, true, false);
					soundSourcer.PlayMove();
					// botClassBox[i] belongs to bot slot i, so its panel shows that bot's
					// currently assigned class, not a box index.
					for(int i = 0; i < 4; i++){
						if(currentCursorTarget[controller] == botClassBox[i]){
							UpdateBotClassStats(botClass[i]);
						}
					}
				}
				else if(currentCursorTarget[controller].userData.nextDown.userData.switchID == ID_CLAIM_TEAM_SPOT){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
					soundSourcer.PlayMove();
					UpdateBotClassStats(-1);
				}
				else if(currentCursorTarget[controller].userData.nextDown.userData.switchID == ID_REMOVE_BOT){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
					soundSourcer.PlayMove();
					// There are 8 team spot buttons. The bot whose botID equals the spot's index
					// is the one sitting there, and its class stats are shown. If no bot holds
					// that spot, no stats call is made.
					for(int i = 0; i < 8; i++){
						if(currentCursorTarget[controller] == teamClaimSpotButton[i]){
							for(int j = 0; j < 4; j++){
								if(botID[j] == i){
									UpdateBotClassStats(botClass[j]);
								}
							}
						}
					}
				}
			}
		}
		else{
			// Any other player state simply follows the link and plays the move sound.
			if(currentCursorTarget[controller].userData.nextDown != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextDown);
				soundSourcer.PlayMove();
			}
		}
	}
	
	/// <summary>
	/// Handles an up press. It mirrors MoveDown step for step, following nextUp links instead. The
	/// same controller remapping, input blocking and per-state panel refreshes apply.
	/// </summary>
	public void MoveUp(int controller){
		if(menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE
		  || menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS
		  || menuState == STATE_CHOOSE_MAP || menuState == STATE_OVERSCAN
		  || menuState == STATE_PURCHASE){
		  controller = 0;
		}
		
		// Same blocking rules as MoveDown: dead menu, ignored input, or a player in overscan ends
		// the call before any move.
		if(menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] == true || (menuState == MENU_STATE_HOME && controller != 0)
		  || playerState[controller] == PLAYER_STATE_OVERSCAN){
			return;
		}
		
		if(menuState == MENU_STATE_HOME){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_SCREEN){
			if(currentCursorTarget[controller].userData.nextUp != null){
				// The same screen-choosing rule as MoveDown applies: node targets always enter,
				// and other spots only when CheckSpotTaken returns false.
				if(IsNode(currentCursorTarget[controller].userData.nextUp) == true){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp, true, true);
					soundSourcer.PlayMove();
				}
				else if(CheckSpotTaken(currentCursorTarget[controller].userData.nextUp) == false){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
					soundSourcer.PlayMove();
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_CLASS){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp, true, false);
				// The class panel is refreshed only after the cursor sits on the new box.
				UpdateClassStats(controller);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CONTROLS){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				UpdateDescription(controller);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_GAME_TYPE){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				// The same id-to-description table as MoveDown is used, so both directions show
				// identical text for a given target.
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ROUND_TYPE_TIMED: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_TIMED; break;
					case ID_ROUND_TYPE_OVERPOWER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_OVERPOWER; break;
					case ID_ROUND_TYPE_STOCK: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_STOCK; break;
					case ID_ROUND_TYPE_ZONES: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_ZONES; break;
					case ID_NUM_ROUNDS_SLIDER: roundTypeDescriptionBoxText.text = DESCRIPTION_NUM_ROUNDS; break;
					case ID_ROUND_TYPE_VALUE_SLIDER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_VALUE; break;
					case ID_LIVE_UPGRADES_STATE_BUTTON: roundTypeDescriptionBoxText.text = DESCRIPTION_LIVE_UPGRADES; break;
					case ID_CUMULATIVE_STATE_BUTTON: roundTypeDescriptionBoxText.text = DESCRIPTION_CUMULATIVE; break;
					case ID_ADVANCED_OPTIONS: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_OPTIONS; break;
					case ID_BEGIN: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_NEXT; break;
				}
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
				UpdateAdvancedSliderPosition(controller);
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
				// Moving up onto the save-profile entry previews the Custom profile. Moving down,
				// by contrast, previews Default at the mass-default entry. These are the only
				// direction-specific previews.
				if(currentCursorTarget[controller].userData.switchID == ID_ADVANCED_OPTIONS_SAVE_PROFILE){
					DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Custom);
				}
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ADVANCED_OPTIONS_LOAD_PROFILE: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_LOAD_PROFILE; break;
					case ID_ADVANCED_OPTIONS_SAVE_PROFILE: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SAVE_PROFILE; break;
					case ID_ADVANCED_OPTIONS_MASS_DEFAULT: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MASS_DEFAULT; break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
				// Profile slots preview their settings on an up move exactly as on a down move.
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ADVANCED_OPTIONS_PROFILE_1: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1); break;
					case ID_ADVANCED_OPTIONS_PROFILE_2: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2); break;
					case ID_ADVANCED_OPTIONS_PROFILE_3: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3); break;
					case ID_ADVANCED_OPTIONS_PROFILE_4: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4); break;
					case ID_ADVANCED_OPTIONS_PROFILE_5: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5); break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
				switch(currentCursorTarget[controller].userData.switchID){
					case ID_ADVANCED_OPTIONS_PROFILE_1: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile1); break;
					case ID_ADVANCED_OPTIONS_PROFILE_2: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile2); break;
					case ID_ADVANCED_OPTIONS_PROFILE_3: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile3); break;
					case ID_ADVANCED_OPTIONS_PROFILE_4: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile4); break;
					case ID_ADVANCED_OPTIONS_PROFILE_5: DisplayAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Profile5); break;
				}
			}
		}
		else if(playerState[controller] == PLAYER_STATE_CHOOSE_TEAM){
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
			}
		}
		else if(playerState[controller] == PLAYER_STATE_ADD_BOTS){
			if(currentCursorTarget[controller].userData.nextUp != null){
				// As in MoveDown, the destination's switchID picks the branch, and an unmatched id
				// leaves the cursor where it is.
				if(currentCursorTarget[controller].userData.nextUp.userData.switchID == ID_CONTINUE){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
					soundSourcer.PlayMove();
					UpdateBotClassStats(-1);
				}
				else if(currentCursorTarget[controller].userData.nextUp.userData.switchID == ID_BOT_CLASS_CHOSEN){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp, true, false);
					soundSourcer.PlayMove();
					// Landing on selection box i shows the stats for class i.
					for(int i = 0; i < 10; i++){
						if(currentCursorTarget[controller] == botClassSelectionBox[i]){
							UpdateBotClassStats(i);
						}
					}
				}
				else if(currentCursorTarget[controller].userData.nextUp.userData.switchID == ID_CLASS_SELECTION_BOX){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp, true, false);
					soundSourcer.PlayMove();
					for(int i = 0; i < 4; i++){
						if(currentCursorTarget[controller] == botClassBox[i]){
							UpdateBotClassStats(botClass[i]);
						}
					}
				}
				else if(currentCursorTarget[controller].userData.nextUp.userData.switchID == ID_CLAIM_TEAM_SPOT){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
					soundSourcer.PlayMove();
					UpdateBotClassStats(-1);
				}
				else if(currentCursorTarget[controller].userData.nextUp.userData.switchID == ID_REMOVE_BOT){
					CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
					soundSourcer.PlayMove();
					// Finds the spot index of the claim button just reached, then shows the class
					// of whichever bot holds that spot.
					for(int i = 0; i < 8; i++){
						if(currentCursorTarget[controller] == teamClaimSpotButton[i]){
							for(int j = 0; j < 4; j++){
								if(botID[j] == i){
									UpdateBotClassStats(botClass[j]);
								}
							}
						}
					}
				}
			}
		}
		else{
			if(currentCursorTarget[controller].userData.nextUp != null){
				CursorPosition(controller, currentCursorTarget[controller].userData.nextUp);
				soundSourcer.PlayMove();
			}
		}
	}
}
