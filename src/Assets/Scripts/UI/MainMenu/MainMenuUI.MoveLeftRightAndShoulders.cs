/*
 * Routes horizontal menu input (left and right moves, the shoulder bumpers and the left trigger)
 * to the main menu's cursor, sliders, overscan viewport and page changes. Each public handler
 * first folds the controller index to 0 in menu states where one cursor serves the whole screen.
 * It then drops the input if the menu is dead or that controller is ignoring input, and the move
 * handlers also drop it while the controller is adjusting overscan. It then takes one branch
 * chosen by menuState or the controller's playerState. That branch usually follows the current
 * target's nextLeft or nextRight link through CursorPosition, refreshes a side panel and plays a
 * move or blocked sound. The handlers share currentCursorTarget, playerState, playerSliding,
 * playerIgnoreInput and the round counters.
 */
using System.Linq;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Handles a left press for one controller. MoveRight mirrors it branch for branch with
	/// nextRight, the opposite direction flag and upper instead of lower bounds, so a change here
	/// usually belongs in both.
	/// </summary>
	public void MoveLeft(int controller)
	{
		// On these screens a single cursor serves everyone, so whichever pad pressed left acts
		// through slot 0's cursor, state and ignore flag.
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE ||
			menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP ||
			menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
		{
			controller = 0;
		}
	
		// Input is dropped while the menu is dead, while this controller's input is suspended
		// (LeftTrigger suspends it during an advanced-options page slide), or while the controller
		// is adjusting overscan, where only the bumpers and the trigger act.
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0) || playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			return;
		}
		
		// Menu-wide screens are tested before any per-controller playerState, so on the home and
		// how-to-play screens the player's own state is never consulted.
		if (menuState == MENU_STATE_HOME)
		{
			// A null nextLeft link marks an edge of the layout: nothing moves and no sound plays.
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
				soundSourcer.PlayMove();
			}
		}
		else if (menuState == STATE_HOW_TO_PLAY)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				// No move sound is played here. After the cursor lands, the loop finds which page
				// button is now targeted and opens that page, passing false for a leftward change.
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, false);
				
				for (int i=0; i<howToPlayMenuPageButton.Length; i++)
				{
					if (currentCursorTarget[controller] == howToPlayMenuPageButton[i])
					{
						EnterHowToPlayPage(i, false);
					}
				}
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_SCREEN)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				// A node target is always reachable and is entered with both flags true. Any other
				// target is entered only when CheckSpotTaken reports it free; otherwise the press
				// is ignored without a sound.
				if (IsNode(currentCursorTarget[controller].userData.nextLeft))
				{
					CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, true);
					soundSourcer.PlayMove();
				}
				else if (!CheckSpotTaken(currentCursorTarget[controller].userData.nextLeft)) {
					CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
					soundSourcer.PlayMove();
				}
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_CLASS)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, false);
				// The class stats are refreshed after the move so the panel describes the class
				// the cursor has just reached.
				UpdateClassStats(controller);
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CONTROLS)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, false);
				// Refreshed after CursorPosition so the description follows the newly targeted
				// entry.
				UpdateDescription(controller);
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_GAME_TYPE)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
	
				// The switch reads currentCursorTarget after CursorPosition has run, so the
				// description box follows the button the cursor lands on. A switchID with no case
				// leaves the text unchanged.
				switch (currentCursorTarget[controller].userData.switchID)
				{
					case ID_ROUND_TYPE_TIMED: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_TIMED; break;
					case ID_ROUND_TYPE_OVERPOWER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_OVERPOWER; break;
					case ID_ROUND_TYPE_STOCK: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_STOCK; break;
					case ID_ROUND_TYPE_ZONES: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_ZONES; break;
					case ID_NUM_ROUNDS: roundTypeDescriptionBoxText.text = DESCRIPTION_NUM_ROUNDS; break;
					case ID_ROUND_VALUE: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_VALUE; break;
					case ID_LIVE_UPGRADES: roundTypeDescriptionBoxText.text = DESCRIPTION_LIVE_UPGRADES; break;
					case ID_CUMULATIVE: roundTypeDescriptionBoxText.text = DESCRIPTION_CUMULATIVE; break;
					case ID_ADVANCED_OPTIONS: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_OPTIONS; break;
					case ID_ROUND_TYPE_NEXT: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_NEXT; break;
				}
				
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
		{
			if (currentCursorTarget[controller].userData.nextLeft != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
				soundSourcer.PlayMove();
				// The slider display is refreshed after the move so it matches the option now
				// under the cursor.
				UpdateAdvancedSliderPosition(controller);
			}
		}
		/* BOTS */
        else if (playerState[controller] == PLAYER_STATE_CHOOSE_TEAM)
        {
            if (currentCursorTarget[controller].userData.nextLeft != null)
            {
                // The destination's switchID is read before moving. ID_IGNORE targets are entered
                // with both flags true, and all others with both false.
                if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_IGNORE)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, true);
                    soundSourcer.PlayMove();
                }
                else
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
                    soundSourcer.PlayMove();
                }
            }
        }
        else if (playerState[controller] == PLAYER_STATE_ADD_BOTS)
        {
            // Only four kinds of destination are handled. A nextLeft whose switchID matches none
            // of them leaves the cursor where it is and plays no sound.
            if (currentCursorTarget[controller].userData.nextLeft != null)
            {
                // move from 'left/right divider'
                if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_CONTINUE)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
                    soundSourcer.PlayMove();

                    // UpdateBotClassStats receives -1 instead of a class index when the cursor
                    // lands on this non-bot target.
                    UpdateBotClassStats(-1);
                }
                // move on botClassBox
                else if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_CLASS_SELECTION_BOX)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, false);
                    soundSourcer.PlayMove();

                    // The new target is compared with the four botClassBox entries, and the
                    // matching index i also selects that bot's entry in botClass.
                    for (int i = 0; i < 4; i++) // find which bot this is
                    {
                        if (currentCursorTarget[controller] == botClassBox[i])
                        {
                            UpdateBotClassStats(botClass[i]);
                        }
                    }
                }
                // move on teamClaimSpotButton
                else if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_CLAIM_TEAM_SPOT)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
                    soundSourcer.PlayMove();

                    // -1 again, because a claim-spot button is not tied to a single bot's class
                    // here.
                    UpdateBotClassStats(-1);
                }
                // move on teamClaimSpotButton
                else if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_REMOVE_BOT)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
                    soundSourcer.PlayMove();

                    // This is a two-step lookup: first the index i of the teamClaimSpotButton the
                    // cursor is now on, then every bot j whose botID equals i. Example: with the
                    // cursor on spot 5 and botID[2] == 5, botClass[2] is shown. If no bot holds
                    // spot 5, the panel is left as it was.
                    for (int i = 0; i < 8; i++) // find which spot this is
                    {
                        if (currentCursorTarget[controller] == teamClaimSpotButton[i])
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                if (botID[j] == i)
                                {
                                    UpdateBotClassStats(botClass[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (playerState[controller] == PLAYER_STATE_CHOOSE_BOT_CLASS)
        {
            // move on class selecion box
            if (currentCursorTarget[controller].userData.nextLeft.userData.switchID == ID_BOT_CLASS_CHOSEN)
            {
                // Only a move onto another ID_BOT_CLASS_CHOSEN box is taken. A destination with
                // any other switchID is ignored.
                CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, true, false);
                soundSourcer.PlayMove();

                // Here the position of the matching box among the ten botClassSelectionBox entries
                // is itself the class index passed on.
                for (int i = 0; i < 10; i++) // find which class this is
                {
                    if (currentCursorTarget[controller] == botClassSelectionBox[i])
                    {
                        UpdateBotClassStats(i);
                    }
                }
            }
        }
		/* BOTS */
		else if (playerState[controller] == PLAYER_STATE_SLIDER_KNOB)
		{
			// While a knob is grabbed, UpdateSliderKnobValue changes the value of the slider held
			// in playerSliding, and its bool result picks the move or blocked sound. Across this
			// file the second flag is true for left-side inputs and the third is true only for the
			// bumpers.
			if (UpdateSliderKnobValue(playerSliding[controller], true, false))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (currentCursorTarget[controller].userData.switchID == ID_SLIDER_KNOB)
		{
			// The cursor rests on a knob without grabbing it, so left nudges the selected counter
			// down by one, never below 1. The sound plays only if the value was not already 1, but
			// UpdateSlider runs either way. For example, 4 becomes 3 with a sound, while 1 stays 1
			// silently.
			switch (playerSliding[controller])
			{
				case SWITCH_NUMBER_OF_ROUNDS_SLIDE:
				{
					if (currentNumberOfRounds != 1)
						soundSourcer.PlayMove();
					currentNumberOfRounds = Mathf.Max (1, currentNumberOfRounds - 1);
					UpdateSlider(controller);
					break;
				}
				case SWITCH_ROUND_TYPE_VALUE_SLIDE:
				{
					if (currentSelectedRoundTypeValue != 1)
						soundSourcer.PlayMove();
					currentSelectedRoundTypeValue = Mathf.Max (1, currentSelectedRoundTypeValue - 1);
					UpdateSlider(controller);
					break;
				}
			}
		}
		else if (currentCursorTarget[controller].userData.nextLeft != null)
		{
			// This is the fallback for every other state: follow nextLeft with both flags false.
			CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, false, false);
			soundSourcer.PlayMove();
		}
	}
	
	/// <summary>
	/// Handles a right press; each branch matches its counterpart in MoveLeft.
	/// </summary>
	public void MoveRight(int controller)
	{
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE ||
			menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP ||
			menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
		{
			controller = 0;
		}
		
		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0) || playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			return;
		}
		
		if (menuState == MENU_STATE_HOME)
		{
			// A null nextRight link leaves the cursor in place silently, as on the left.
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
				soundSourcer.PlayMove();
			}
		}
		else if (menuState == STATE_HOW_TO_PLAY)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, false);
				
				for (int i=0; i<howToPlayMenuPageButton.Length; i++)
				{
					if (currentCursorTarget[controller] == howToPlayMenuPageButton[i])
					{
						// Passes true for a rightward page change, where MoveLeft passes false.
						EnterHowToPlayPage(i, true);
					}
				}
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_SCREEN)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				// Same rule as MoveLeft: nodes are always entered, and other spots are entered
				// only if CheckSpotTaken reports them free.
				if (IsNode(currentCursorTarget[controller].userData.nextRight))
				{
					CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, true);
					soundSourcer.PlayMove();
				}
				else if (!CheckSpotTaken(currentCursorTarget[controller].userData.nextRight)) {
					CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
					soundSourcer.PlayMove();
				}
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_CLASS)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, false);
				UpdateClassStats(controller);
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CONTROLS)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, false);
				UpdateDescription(controller);
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_CHOOSE_GAME_TYPE)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);

				// The description follows the target reached after the move. A switchID with no
				// case keeps the old text.
				switch (currentCursorTarget[controller].userData.switchID)
				{
					case ID_ROUND_TYPE_TIMED: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_TIMED; break;
					case ID_ROUND_TYPE_OVERPOWER: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_OVERPOWER; break;
					case ID_ROUND_TYPE_STOCK: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_STOCK; break;
					case ID_ROUND_TYPE_ZONES: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_ZONES; break;
					case ID_NUM_ROUNDS: roundTypeDescriptionBoxText.text = DESCRIPTION_NUM_ROUNDS; break;
					case ID_ROUND_VALUE: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_VALUE; break;
					case ID_LIVE_UPGRADES: roundTypeDescriptionBoxText.text = DESCRIPTION_LIVE_UPGRADES; break;
					case ID_CUMULATIVE: roundTypeDescriptionBoxText.text = DESCRIPTION_CUMULATIVE; break;
					case ID_ADVANCED_OPTIONS: roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_OPTIONS; break;
					case ID_ROUND_TYPE_NEXT: roundTypeDescriptionBoxText.text = DESCRIPTION_ROUND_TYPE_NEXT; break;
				}
				
				soundSourcer.PlayMove();
			}
		}
		else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
		{
			if (currentCursorTarget[controller].userData.nextRight != null)
			{
				CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
				soundSourcer.PlayMove();
				UpdateAdvancedSliderPosition(controller);
			}
		}
        /* BOTS */
        else if (playerState[controller] == PLAYER_STATE_CHOOSE_TEAM)
        {
            if (currentCursorTarget[controller].userData.nextRight != null)
            {
                // ID_IGNORE destinations take both flags true, and every other destination takes
                // both false.
                if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_IGNORE)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, true);
                    soundSourcer.PlayMove();
                }
                else
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
                    soundSourcer.PlayMove();
                }
            }
        }
        else if (playerState[controller] == PLAYER_STATE_ADD_BOTS)
        {
            if (currentCursorTarget[controller].userData.nextRight != null)
            {
                // move from 'left/right divider'
                if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_CONTINUE)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
                    soundSourcer.PlayMove();

                    UpdateBotClassStats(-1);
                }
                // move on botClassBox
                else if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_CLASS_SELECTION_BOX)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, false);
                    soundSourcer.PlayMove();

                    for (int i = 0; i < 4; i++) // find which bot this is
                    {
                        if (currentCursorTarget[controller] == botClassBox[i])
                        {
                            UpdateBotClassStats(botClass[i]);
                        }
                    }
                }
                // move on teamClaimSpotButton
                else if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_CLAIM_TEAM_SPOT)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
                    soundSourcer.PlayMove();

                    UpdateBotClassStats(-1);
                }
                // move on teamClaimSpotButton
                else if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_REMOVE_BOT)
                {
                    CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
                    soundSourcer.PlayMove();

                    // Maps the claim-spot button under the cursor to the bot whose botID equals
                    // its index, then shows that bot's class.
                    for (int i = 0; i < 8; i++) // find which spot this is
                    {
                        if (currentCursorTarget[controller] == teamClaimSpotButton[i])
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                if (botID[j] == i)
                                {
                                    UpdateBotClassStats(botClass[j]);
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (playerState[controller] == PLAYER_STATE_CHOOSE_BOT_CLASS)
        {
            // move on class selecion box
            if (currentCursorTarget[controller].userData.nextRight.userData.switchID == ID_BOT_CLASS_CHOSEN)
            {
                // As on the left, only a neighbouring ID_BOT_CLASS_CHOSEN box is accepted.
                CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, true, false);
                soundSourcer.PlayMove();

                // The box's index among the ten botClassSelectionBox entries is the class shown.
                for (int i = 0; i < 10; i++) // find which class this is
                {
                    if (currentCursorTarget[controller] == botClassSelectionBox[i])
                    {
                        UpdateBotClassStats(i);
                    }
                }
            }
        }
        /* BOTS */
        else if (playerState[controller] == PLAYER_STATE_SLIDER_KNOB)
			{
			// Same knob update as MoveLeft, with the direction flag false.
			if (UpdateSliderKnobValue(playerSliding[controller], false, false))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (currentCursorTarget[controller].userData != null &&
				currentCursorTarget[controller].userData.switchID == ID_SLIDER_KNOB)
		{
			// Right nudges the selected counter up by one, never above 99. For example, 98 becomes
			// 99 with a sound, then 99 stays 99 silently. UpdateSlider runs in both cases.
			switch (playerSliding[controller])
			{
				case SWITCH_NUMBER_OF_ROUNDS_SLIDE:
				{
					if (currentNumberOfRounds != 99)
						soundSourcer.PlayMove();
					currentNumberOfRounds = Mathf.Min (99, currentNumberOfRounds + 1);
					UpdateSlider(controller);
					break;
				}
				case SWITCH_ROUND_TYPE_VALUE_SLIDE:
				{
					if (currentSelectedRoundTypeValue != 99)
						soundSourcer.PlayMove();
					currentSelectedRoundTypeValue = Mathf.Min (99, currentSelectedRoundTypeValue + 1);
					UpdateSlider(controller);
					break;
				}
			}

		}
		else if (currentCursorTarget[controller].userData.nextRight != null)
		{
			// Fallback: follow nextRight with both flags false.
			CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, false, false);
			soundSourcer.PlayMove();
		}
	}

	/// <summary>
	/// Coarse adjustments. Knob values go through UpdateSliderKnobValue with the bumper flag set,
	/// advanced options edit the targeted value, overscan shrinks, and the round sliders move in
	/// steps of ten. Unlike the move handlers, the guard below does not return in the overscan
	/// player state, because that is one of the states handled here.
	/// </summary>
	public void LeftBumper(int controller)
	{
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE ||
			menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP ||
			menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
		{
			controller = 0;
		}

		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0))
			return;
			
		if (playerState[controller] == PLAYER_STATE_SLIDER_KNOB)
		{			
			// Flags (true, true) mean a left-side bumper step on the grabbed slider.
			if (UpdateSliderKnobValue(playerSliding[controller], true, true))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
		{
		    // Advanced option values change only once OuyaSDK reports the game unlocked. Otherwise
		    // a toast and the blocked sound are shown, and nothing is edited.
		    if (!OuyaSDK.IsGameUnlocked())
		    {
		        SetToast(TOAST_ADVANCED_OPTIONS);
		        soundSourcer.PlayBlocked();
		        return;
		    }
		    
			// The value edited is the option under the cursor, identified by its switchID, rather
			// than the one recorded in playerSliding.
			if (UpdateSliderKnobValue(currentCursorTarget[controller].userData.switchID, true, true))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			// Overscan shrinks by 0.001 per press and never goes below 0. Both cameras get the
			// same centred viewport, inset by half the overscan on each side. For example, 0.05
			// gives Rect(0.025, 0.025, 0.95, 0.95), and 0 gives the full screen.
			currentOverscan = Mathf.Max (currentOverscan - 0.001f, 0.0f);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_OVERSCAN)
		{
			// With the cursor only resting on the overscan button, the same shrink is applied and
			// is also persisted through SaveOverscan(-1f). The overscan-state branch above does
			// not save.
			currentOverscan = Mathf.Max (currentOverscan - 0.001f, 0.0f);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
			SaveOverscan(-1f);
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_SLIDER_KNOB)
		{
			// Steps of ten, never below 1. For example, 14 becomes 4 and 7 becomes 1, and the
			// sound is skipped only when the value was already 1. UpdateSlider runs once after the
			// switch, even when playerSliding names neither slider.
			switch (playerSliding[controller])
			{
				case SWITCH_NUMBER_OF_ROUNDS_SLIDE:
				{
					if (currentNumberOfRounds != 1)
						soundSourcer.PlayMove();
					currentNumberOfRounds = Mathf.Max (1, currentNumberOfRounds - 10);
					break;
				}
				case SWITCH_ROUND_TYPE_VALUE_SLIDE:
				{
					if (currentSelectedRoundTypeValue != 1)
						soundSourcer.PlayMove();
					currentSelectedRoundTypeValue = Mathf.Max (1, currentSelectedRoundTypeValue - 10);
					break;
				}
			}
			UpdateSlider(controller);
		}
	}

    /// <summary>
    /// Right-hand counterpart of LeftBumper with the same gates. The direction flag is false,
    /// overscan grows toward maxOverscan, and the round sliders rise by ten up to 99.
    /// </summary>
    public void RightBumper(int controller)
	{
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE ||
			menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP ||
			menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
		{
			controller = 0;
		}

		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0))
			return;
			
		if (playerState[controller] == PLAYER_STATE_SLIDER_KNOB)
		{			
			if (UpdateSliderKnobValue(playerSliding[controller], false, true))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
		{
		    // The same unlock check as LeftBumper applies before any advanced value can rise.
		    if (!OuyaSDK.IsGameUnlocked())
		    {
		        SetToast(TOAST_ADVANCED_OPTIONS);
		        soundSourcer.PlayBlocked();
		        return;
		    }

			if (UpdateSliderKnobValue(currentCursorTarget[controller].userData.switchID, false, true))
				soundSourcer.PlayMove();
			else
				soundSourcer.PlayBlocked();
		}
		else if (playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			// Grows by 0.001 per press but never past maxOverscan. The viewport formula is the
			// same as for shrinking, so the rectangle narrows evenly from all four sides.
			currentOverscan = Mathf.Min (currentOverscan + 0.001f, maxOverscan);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_OVERSCAN)
		{
			currentOverscan = Mathf.Min (currentOverscan + 0.001f, maxOverscan);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
			// Persisted only on this branch, where the cursor sits on the overscan button.
			SaveOverscan(-1f);
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_SLIDER_KNOB)
		{
			switch (playerSliding[controller])
			{
				case SWITCH_NUMBER_OF_ROUNDS_SLIDE:
				{
					if (currentNumberOfRounds != 99)
						soundSourcer.PlayMove();
					// For example, 93 becomes 99, and 99 stays 99 silently.
					currentNumberOfRounds = Mathf.Min (99, currentNumberOfRounds + 10);
					break;
				}
				case SWITCH_ROUND_TYPE_VALUE_SLIDE:
				{
					if (currentSelectedRoundTypeValue != 99)
						soundSourcer.PlayMove();
					currentSelectedRoundTypeValue = Mathf.Min (99, currentSelectedRoundTypeValue + 10);
					break;
				}
			}
			UpdateSlider(controller);
		}
	}
	
	/// <summary>
	/// Switches the advanced-options screen between its two pages while keeping the cursor, or the
	/// grabbed value, on the matching option. In overscan contexts it shrinks overscan the same way
	/// LeftBumper does.
	/// </summary>
	public void LeftTrigger(int controller)
	{
		if (menuState == MENU_STATE_HOME || menuState == STATE_HOW_TO_PLAY || menuState == STATE_GAME_MODE ||
			menuState == STATE_ADVANCED_OPTIONS || menuState == STATE_ADD_BOTS || menuState == STATE_CHOOSE_MAP ||
			menuState == STATE_OVERSCAN || menuState == STATE_PURCHASE)
		{
			controller = 0;
		}

		if (menuState == MENU_STATE_DEAD || playerIgnoreInput[controller] || (menuState == MENU_STATE_HOME && controller != 0))
			return;
			
		// Covers both browsing the advanced options and the three profile-manager states.
		if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS || playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER ||
			playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE || playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE)
		{			
			soundSourcer.PlayForward();
			
			// Input is suspended for the page slide. Only the onComplete callbacks set up below
			// turn it back on.
			playerIgnoreInput[controller] = true;
			UIObject prevButton = null, nextButton = null;
			// we animate between two pages; get the currently shown button and its counterpart on the other page
			if (advancedOptionsPage == 1)
			{
				// The option is identified by the cursor's switchID when browsing, or by
				// playerSliding in the profile states. Each case pairs the page-1 box being left
				// with the page-2 box that should take its place. An ID with no case leaves both
				// buttons null.
				switch (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS ? currentCursorTarget[controller].userData.switchID : playerSliding[controller])
				{
					case 29: prevButton = moveSpeedMultiplierBox; nextButton = damageUpgradeCostBox; break;
					case 30: prevButton = throwSpeedMultiplierBox; nextButton = throwSpeedUpgradeCostBox; break;
					case 31: prevButton = sprintSpeedMultiplierBox; nextButton = sprintUpgradeCostBox; break;
					case 32: prevButton = sprintRegenMultiplierBox; nextButton = moveSpeedUpgradeCostBox; break;
					
					case 34: prevButton = respawnDelayBox; nextButton = healthUpgradeCostBox; break;
					case 35: prevButton = respawnShieldDurationBox; nextButton = offensiveAbilityUpgradeCostBox; break;
					case 36: prevButton = powerupSpawnIntervalBox; nextButton = defensiveAbilityUpgradeCostBox; break;
					case 37: prevButton = powerupSpawnsBox; nextButton = frostballSlowAmountBox; break;
					case 71: prevButton = forceMultiplierBox; nextButton = frostballSlowDurationBox; break;
					
					case 38: prevButton = damageDealtPowerupDurationBox; nextButton = damageUpgradeAmountBox; break;
					case 39: prevButton = damageDealtPowerupPotencyBox; nextButton = throwSpeedUpgradeAmountBox; break;
					case 40: prevButton = damageTakenPowerupDurationBox; nextButton = sprintUpgradeAmountBox; break;
					case 41: prevButton = damageTakenPowerupPotencyBox; nextButton = moveSpeedUpgradeAmountBox; break;
					
					case 44: prevButton = throwSpeedPowerupDurationBox; nextButton = throwSpeedMaxUpgradesBox; break;
					case 45: prevButton = throwSpeedPowerupPotencyBox; nextButton = sprintMaxUpgradesBox; break;
					case 42: prevButton = moveSpeedPowerupDurationBox; nextButton = healthUpgradeAmountBox; break;
					case 43: prevButton = moveSpeedPowerupPotencyBox; nextButton = damageMaxUpgradesBox; break;
						
					case 72: prevButton = hitCreditBox; nextButton = moveSpeedMaxUpgradesBox; break;
					case 73: prevButton = killCreditBox;nextButton = healthMaxUpgradesBox; break;
				}
			
				// Both page animations start before the completion callback is attached to
				// prevButton's animation further down.
				EnterAdvancedOptionsPage2(controller, 0.5f);
				ExitAdvancedOptionsPage1(controller, 0.0f, 0.1f);
			}
		
			else if (advancedOptionsPage == 2)
			{
				// The reverse table, pairing each page-2 box with the page-1 box that takes its
				// place.
				switch (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS ? currentCursorTarget[controller].userData.switchID : playerSliding[controller])
				{
					case 54: prevButton = damageUpgradeCostBox; nextButton = moveSpeedMultiplierBox; break;
					case 55: prevButton = throwSpeedUpgradeCostBox; nextButton = throwSpeedMultiplierBox; break;
					case 56: prevButton = sprintUpgradeCostBox; nextButton = sprintSpeedMultiplierBox; break;
					case 57: prevButton = moveSpeedUpgradeCostBox; nextButton = sprintRegenMultiplierBox; break;	
					
					case 58: prevButton = healthUpgradeCostBox; nextButton = respawnDelayBox; break;				
					case 59: prevButton = offensiveAbilityUpgradeCostBox; nextButton = respawnShieldDurationBox; break;	
					case 60: prevButton = defensiveAbilityUpgradeCostBox; nextButton = powerupSpawnIntervalBox; break;	
					case 74: prevButton = frostballSlowAmountBox; nextButton = powerupSpawnsBox; break;
					case 75: prevButton = frostballSlowDurationBox; nextButton = forceMultiplierBox; break;
					case 76: prevButton = deathballDamageMultiplierBox; nextButton = forceMultiplierBox; break;
					
					case 61: prevButton = damageUpgradeAmountBox; nextButton = damageDealtPowerupDurationBox; break;
					case 62: prevButton = throwSpeedUpgradeAmountBox; nextButton = damageDealtPowerupPotencyBox; break;
					case 63: prevButton = sprintUpgradeAmountBox; nextButton = damageTakenPowerupDurationBox; break;
					case 64: prevButton = moveSpeedUpgradeAmountBox; nextButton = damageTakenPowerupPotencyBox; break;
					
					case 65: prevButton = healthUpgradeAmountBox; nextButton = moveSpeedPowerupDurationBox; break;
					case 66: prevButton = damageMaxUpgradesBox; nextButton = moveSpeedPowerupPotencyBox; break;
					case 67: prevButton = throwSpeedMaxUpgradesBox; nextButton = throwSpeedPowerupDurationBox; break;
					case 68: prevButton = sprintMaxUpgradesBox; nextButton = throwSpeedPowerupPotencyBox; break;
					
					case 69: prevButton = moveSpeedMaxUpgradesBox; nextButton = hitCreditBox; break;
					case 70: prevButton = healthMaxUpgradesBox; nextButton = killCreditBox; break;
				}
				
				EnterAdvancedOptionsPage1(controller, 0.5f);
				ExitAdvancedOptionsPage2(controller, 0.0f, 0.1f);
			}
			
			// now that we have the prev page and next page, slide to the destination, and re-enable player input and set the cursorTarget after the animation completes
			if (playerState[controller] == PLAYER_STATE_ADVANCED_OPTIONS)
			{
				// Looks up the Position animation recorded for prevButton in
				// UIAnimation._spriteAnimations. FirstOrDefault lets a missing animation be
				// skipped instead of throwing.
				UIAnimation ani = UIAnimation._spriteAnimations[prevButton].Where(i => i.aniProperty == UIAnimationProperty.Position).FirstOrDefault();
				if (ani != null)
				{
					// The lambda captures controller and nextButton. When the slide ends it moves
					// the cursor to the counterpart, lifts the input block and refreshes the
					// slider display for the new option.
					ani.onComplete = () => {
						CursorPosition(controller, nextButton, false, false);
						playerIgnoreInput[controller] = false; // re-enable player control after the slide-to occurs
						UpdateAdvancedSliderPosition(controller);
					};
				}
			}
			else
			{
				// In the profile states the grabbed value switches straight to the counterpart's
				// switchID. First requires prevButton to have a Position animation, and input is
				// re-enabled when that animation completes.
				playerSliding[controller] = nextButton.userData.switchID;
				UIAnimation._spriteAnimations[prevButton].Where(i => i.aniProperty == UIAnimationProperty.Position).First().onComplete = () => playerIgnoreInput[controller] = false;
			}
		}
		else if (playerState[controller] == PLAYER_STATE_OVERSCAN)
		{
			// Same 0.001 shrink and viewport update as LeftBumper, not saved in the overscan
			// state.
			currentOverscan = Mathf.Max (currentOverscan - 0.001f, 0.0f);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
		}
		else if (currentCursorTarget[controller] != null && currentCursorTarget[controller].userData.switchID == ID_OVERSCAN)
		{
			// Saved through SaveOverscan(-1f) when the cursor only rests on the overscan button.
			currentOverscan = Mathf.Max (currentOverscan - 0.001f, 0.0f);
			uiCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			playerLayerCamera.camera.rect = new Rect (currentOverscan*0.5f, currentOverscan*0.5f, 1f - currentOverscan, 1f - currentOverscan);
			UpdateOverscanButton();
			SaveOverscan(-1f);
		}
	}
}
