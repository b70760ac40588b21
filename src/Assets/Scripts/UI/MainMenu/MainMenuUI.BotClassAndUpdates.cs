/*
 * Drives the parts of the main menu where a bot's class is picked and where stats, slider labels,
 * descriptions and the advanced-options slider are refreshed. EnterChooseBotClass switches
 * controller 0 into PLAYER_STATE_CHOOSE_BOT_CLASS and slides the row of class boxes up.
 * BotClassChosen later reads which box the cursor rests on, stores that class in botClass and
 * returns to PLAYER_STATE_ADD_BOTS. The remaining methods rewrite text and star visibility from
 * the CLASS_* tables, keyed on currentCursorTarget and playerScreen. FillButtonData attaches the
 * UIObjectData whose switchID UpdateAdvancedSliderPosition switches on.
 */
using UnityEngine;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener
{
    
    /// <summary>
    /// Opens the class picker for one bot. The bot's own class box and icon are hidden, so the
    /// matching selection box can seem to take their place. Each class box is then animated into a
    /// row along the bottom of the screen.
    /// </summary>
    private void EnterChooseBotClass(int controller, int bot)
    {
        // The incoming controller is overwritten, so state and cursor always belong to controller
        // 0, whichever controller called.
        controller = 0;
        
        botClassBox[bot].hidden = true;
        botClassBoxIcon[bot].hidden = true;
        
        playerState[controller] = PLAYER_STATE_CHOOSE_BOT_CLASS;

        for(int i = 0; i < TOTAL_CLASSES; i++)
        {
            // The bot's current class starts exactly where its class box was, and the cursor is
            // put on it. It then moves with no delay over ANIMATION_TIME_SELECTED.
            if(botClass[bot] == i)
            {
                botClassSelectionBox[i].position = botClassBox[bot].position;
                CursorPosition(controller, botClassSelectionBox[i], true, false);
            }
            else
            {
                // Other boxes start one box height below the bottom edge. They are shifted
                // sideways by (i - 5) box widths; the offsets are divided by screen size, as
                // positionFromBottom is given fractions of it.
                botClassSelectionBox[i].positionFromBottom(-botClassSelectionBox[i].height / Screen.height, (-5 + i) * botClassSelectionBox[i].width / Screen.width);
            }
            
            // Target x is half the screen width plus (i - 5) box widths, so index 5 starts at the
            // centre and the rest line up to either side. Unselected boxes wait
            // ANIMATION_TIME_UNSELECTED + |5 - i| * 0.1 s; for example i = 2 waits 0.3 s longer
            // than i = 5, so the row fans out from the middle.
            botClassSelectionBox[i].positionTo((botClass[bot] == i) ? ANIMATION_TIME_SELECTED : ANIMATION_TIME_UNSELECTED, new Vector3(Screen.width * 0.5f + (-5 + i) * botClassSelectionBox[i].width, -Screen.height + botClassSelectionBox[i].height), Easing.Exponential.easeOut, (botClass[bot] == i) ? 0 : (ANIMATION_TIME_UNSELECTED + Mathf.Abs(5 - i) * 0.1f), true);
        
            botClassSelectionBox[i].hidden = false;
            botClassSelectionBoxIcon[i].hidden = false;
        }
    }
    
    /// <summary>
    /// Commits the picker choice for a bot and animates the class box back beside the bot's side
    /// box. It must follow EnterChooseBotClass, since it relies on the cursor resting on one of the
    /// botClassSelectionBox entries.
    /// </summary>
    private void BotClassChosen(int controller, int bot)
    {
        // As in EnterChooseBotClass, only controller 0's cursor and state are used.
        controller = 0;
        
        for(int i = 0; i < TOTAL_CLASSES; i++)
        {
            // The class is whichever selection box the cursor rests on. If none matches,
            // botClass[bot] keeps its previous value.
            if(currentCursorTarget[controller] == botClassSelectionBox[i])
            {
                botClass[bot] = i;
            }
        }
        
        // The icon is destroyed and rebuilt rather than edited, so its image matches the new
        // class. The file name is one-based: class 0 loads "classIcon1.png".
        botClassBoxIcon[bot].destroy();
        botClassBoxIcon[bot] = UIButton.create(alphaToolkit, "classIcon" + (botClass[bot] + 1) + ".png", "classIcon" + (botClass[bot] + 1) + ".png", Screen.width, Screen.height );
        botClassBoxIcon[bot].parentUIObject = botClassBox[bot];
        // A square icon one tenth of the screen height, centred on its parent box and moved one
        // unit along -z from it.
        botClassBoxIcon[bot].setSize( Screen.height * 0.1f, Screen.height * 0.1f );
        botClassBoxIcon[bot].pixelsFromCenter( 0, 0 );
        botClassBoxIcon[bot].position += Vector3.back;

        // The class box jumps to the chosen selection box's spot, so the change reads as that box
        // flying back to the bot.
        botClassBox[bot].position = botClassSelectionBox[botClass[bot]].position;
        botClassBox[bot].hidden = false;
        CursorPosition(controller, botClassBox[bot], true, false);
        
        playerState[controller] = PLAYER_STATE_ADD_BOTS;
        
        // Bots with botID below 4 get the class box to the right of their side box (offset by the
        // side box's width). All others get it to the left (offset by the class box's own width).
        // The move waits ANIMATION_TIME_UNSELECTED before starting.
        botClassBox[bot].positionTo(0.5f, botSideBox[bot].position + new Vector3((botID[bot] < 4) ? botSideBox[bot].width : -botClassBox[bot].width, 0), Easing.Exponential.easeOut, ANIMATION_TIME_UNSELECTED, true);
        
        // The chosen selection box is hidden, as the class box now stands in its place.
        botClassSelectionBox[botClass[bot]].hidden = true;
        botClassSelectionBoxIcon[botClass[bot]].hidden = true;
        
        // Every selection box drops to y = -Screen.height, using the same |5 - i| * 0.1 s stagger
        // as on entry. The hidden one moves too.
        for(int i = 0; i < TOTAL_CLASSES; i++)
        {
            botClassSelectionBox[i].positionTo(ANIMATION_TIME_UNSELECTED, new Vector3(botClassSelectionBox[i].position.x, -Screen.height), Easing.Exponential.easeOut, ANIMATION_TIME_UNSELECTED + Mathf.Abs(5 - i) * 0.1f, true);
        }
    }
    
    /// <summary>
    /// Linear search of botID for the bot occupying a given spot. Returns that bot's class box, the
    /// first match if several share the spot. Returns null when no bot uses the spot, so callers
    /// must check for null.
    /// </summary>
    private UIObject GetBotClassBoxForSpot(int spot)
    {
        for(int i = 0; i < MAX_BOTS; i++)
        {
            if(botID[i] == spot)
            {
                return botClassBox[i];
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Fills the bot stats panel from the CLASS_* tables. A negative class shows the labels with no
    /// values, for example "Damage: ". Any other value must be a valid index into every table.
    /// </summary>
    private void UpdateBotClassStats(int botClass)
    {
        botClassStatsBoxText[STAT_DAMAGE].text = (botClass < 0) ? "Damage: " :  "Damage: " + CLASS_DAMAGE[botClass];
        botClassStatsBoxText[STAT_THROW_SPEED].text = (botClass < 0) ? "Throw Speed: " :  "Throw Speed: " + CLASS_THROW_SPEED[botClass];
        botClassStatsBoxText[STAT_SPRINT].text = (botClass < 0) ? "Sprint: " :  "Sprint: " + CLASS_SPRINT[botClass];
        botClassStatsBoxText[STAT_MOVE_SPEED].text = (botClass < 0) ? "Move Speed: " :  "Move Speed: " + CLASS_MOVE_SPEED[botClass];
        botClassStatsBoxText[STAT_HEALTH].text = (botClass < 0) ? "Health: " :  "Health: " + CLASS_HEALTH[botClass];
        botClassStatsBoxText[STAT_DEFENSIVE_ABILITY].text = (botClass < 0) ? "Def. Ability: " :  "Def. Ability: " + CLASS_DEFENSIVE_ABILITY[botClass];
        botClassStatsBoxText[STAT_OFFENSIVE_ABILITY].text = (botClass < 0) ? "Off. Ability: " :  "Off. Ability: " + CLASS_OFFENSIVE_ABILITY[botClass];
    }
    
    /// <summary>
    /// Builds fresh navigation data for a button, replacing whatever userData it had. The four
    /// neighbours are where the cursor moves on left, up, right and down input. switchID is the key
    /// later read by UpdateAdvancedSliderPosition and similar switches.
    /// </summary>
    private void FillButtonData(UIObject button, UIObject left, UIObject up, UIObject right, UIObject down, int switchID)
    {
        UIObjectData uiData = new UIObjectData();
        uiData.nextLeft = left;
        uiData.nextUp = up;
        uiData.nextRight = right;
        uiData.nextDown = down;
        uiData.switchID = switchID;
        
        button.userData = uiData;
    }
    
    /// <summary>
    /// Finds which class icon on this controller's screen the cursor is on and shows that class's
    /// stats. If the cursor is on none of them, the panel is left as it was.
    /// </summary>
    private void UpdateClassStats(int controller)
    {
        for(int i = 0; i < TOTAL_CLASSES; i++)
        {
            if(currentCursorTarget[controller] == classIconBackground[playerScreen[controller], i])
            {
                UpdateClassStats(controller, i);
            }
        }
    }
    
    /// <summary>
    /// Refreshes the label of whichever value this controller is currently sliding. Slide modes
    /// other than the two handled here change nothing.
    /// </summary>
    private void UpdateSlider(int controller)
    {
        if(playerSliding[controller] == SWITCH_NUMBER_OF_ROUNDS_SLIDE)
        {
            numberOfRoundsBoxText.text = currentNumberOfRounds.ToString();
            return;
        }
        
        if(playerSliding[controller] == SWITCH_ROUND_TYPE_VALUE_SLIDE)
        {
            // The unit follows the round type: timed and zones count minutes, overpower counts
            // kills, and every other type counts lives. Values above 1 take the plural, so 3 gives
            // "3 Lives". Values of 1 or less take the singular, so 1 gives "1 Life" and 0 gives "0
            // Life".
            if(currentSelectedRoundTypeValue > 1)
            amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + ((currentSelectedRoundType == ID_ROUND_TYPE_TIMED || currentSelectedRoundType == ID_ROUND_TYPE_ZONES) ? " Minutes" : ((currentSelectedRoundType == ID_ROUND_TYPE_OVERPOWER) ? " Kills" : " Lives" ));
            else
            amountOfRoundTypeValueBoxText.text = currentSelectedRoundTypeValue.ToString() + ((currentSelectedRoundType == ID_ROUND_TYPE_TIMED || currentSelectedRoundType == ID_ROUND_TYPE_ZONES) ? " Minute" : ((currentSelectedRoundType == ID_ROUND_TYPE_OVERPOWER) ? " Kill" : " Life" ));
        }
    }
    
    /// <summary>
    /// Writes all seven stat lines for one class onto this controller's screen. Only five stats
    /// have star rows. Stars 1 and 2 are shown or hidden from thresholds, while star 0 is never
    /// touched here. Defensive and offensive ability get text only.
    /// </summary>
    private void UpdateClassStats(int controller, int classID)
    {
        classDamage[playerScreen[controller]].text = "Damage: " + CLASS_DAMAGE[classID];
        classThrowSpeed[playerScreen[controller]].text = "Throw Speed: " + CLASS_THROW_SPEED[classID];
        classSprint[playerScreen[controller]].text = "Sprint: " + CLASS_SPRINT[classID];
        classMoveSpeed[playerScreen[controller]].text = "Move Speed: " + CLASS_MOVE_SPEED[classID];
        classHealth[playerScreen[controller]].text = "Health: " + CLASS_HEALTH[classID];
        classDefensiveAbility[playerScreen[controller]].text = "Def. Ability: " + CLASS_DEFENSIVE_ABILITY[classID];
        classOffensiveAbility[playerScreen[controller]].text = "Off. Ability: " + CLASS_OFFENSIVE_ABILITY[classID];
        
        // Damage thresholds are 2 and 3. A class with damage 2 shows star 1 and hides star 2;
        // damage 1 hides both.
        if(CLASS_DAMAGE[classID] >= 2)
        {
            classDamageStars[playerScreen[controller], 1].hidden = false;
            
            if(CLASS_DAMAGE[classID] >= 3)
            {
                classDamageStars[playerScreen[controller], 2].hidden = false;
            }
            else
            {
                classDamageStars[playerScreen[controller], 2].hidden = true;
            }
        }
        else
        {
            classDamageStars[playerScreen[controller], 1].hidden = true;
            classDamageStars[playerScreen[controller], 2].hidden = true;
        }
        
        // Throw speed uses a larger scale, with thresholds at 20 and 25. A value of 22 shows star
        // 1 only.
        if(CLASS_THROW_SPEED[classID] >= 20)
        {
            classThrowSpeedStars[playerScreen[controller], 1].hidden = false;
            
            if(CLASS_THROW_SPEED[classID] >= 25)
            {
                classThrowSpeedStars[playerScreen[controller], 2].hidden = false;
            }
            else
            {
                classThrowSpeedStars[playerScreen[controller], 2].hidden = true;
            }
        }
        else
        {
            classThrowSpeedStars[playerScreen[controller], 1].hidden = true;
            classThrowSpeedStars[playerScreen[controller], 2].hidden = true;
        }
        
        // Sprint shows star 1 from 3 and star 2 from 5. A value of 4 therefore shows one extra
        // star.
        if(CLASS_SPRINT[classID] >= 3)
        {
            classSprintStars[playerScreen[controller], 1].hidden = false;
            
            if(CLASS_SPRINT[classID] >= 5)
            {
                classSprintStars[playerScreen[controller], 2].hidden = false;
            }
            else
            {
                classSprintStars[playerScreen[controller], 2].hidden = true;
            }
        }
        else
        {
            classSprintStars[playerScreen[controller], 1].hidden = true;
            classSprintStars[playerScreen[controller], 2].hidden = true;
        }
        
        // Move speed has the narrowest band: star 1 from 4, star 2 from 5.
        if(CLASS_MOVE_SPEED[classID] >= 4)
        {
            classMoveSpeedStars[playerScreen[controller], 1].hidden = false;
            
            if(CLASS_MOVE_SPEED[classID] >= 5)
            {
                classMoveSpeedStars[playerScreen[controller], 2].hidden = false;
            }
            else
            {
                classMoveSpeedStars[playerScreen[controller], 2].hidden = true;
            }
        }
        else
        {
            classMoveSpeedStars[playerScreen[controller], 1].hidden = true;
            classMoveSpeedStars[playerScreen[controller], 2].hidden = true;
        }
        
        // Health uses the same thresholds as sprint: 3 for star 1 and 5 for star 2.
        if(CLASS_HEALTH[classID] >= 3)
        {
            classHealthStars[playerScreen[controller], 1].hidden = false;
            
            if(CLASS_HEALTH[classID] >= 5)
            {
                classHealthStars[playerScreen[controller], 2].hidden = false;
            }
            else
            {
                classHealthStars[playerScreen[controller], 2].hidden = true;
            }
        }
        else
        {
            classHealthStars[playerScreen[controller], 1].hidden = true;
            classHealthStars[playerScreen[controller], 2].hidden = true;
        }
    }
    
    /// <summary>
    /// currentOverscan is a fraction shown as a percentage with one decimal place. For example,
    /// 0.05 becomes "Overscan: 5.0%" and 0.125 becomes "Overscan: 12.5%".
    /// </summary>
    private void UpdateOverscanButton()
    {
        overscanButtonText.text = "Overscan: " + (currentOverscan * 100).ToString("#0.0") + "%";
    }
    
    /// <summary>
    /// Sets the controls help text from the button the cursor is on. Buttons are looked up by
    /// playerScreen[controller], but the distance-control setting by controller itself. Any other
    /// cursor target leaves the text unchanged.
    /// </summary>
    private void UpdateDescription(int controller)
    {
        if(currentCursorTarget[controller] == autoLookAheadButton[playerScreen[controller]])
        {
            controlsDescriptionBoxText[playerScreen[controller]].text = CONTROLS_DESCRIPTION_AUTO_LOOKAHEAD;
        }
        else if(currentCursorTarget[controller] == lockonDirectionOverrideButton[playerScreen[controller]])
        {
            controlsDescriptionBoxText[playerScreen[controller]].text = CONTROLS_DESCRIPTION_LOCKON_PULL;
        }
        else if(currentCursorTarget[controller] == targetDistanceControlButton[playerScreen[controller]])
        {
            // The help text shows the setting currently chosen, not the button in general. It has
            // to be refreshed after that setting changes for the text to match.
            switch(targetDistanceControl[controller])
            {
                case Targeting.DistanceControlType.ABSOLUTE:
                    controlsDescriptionBoxText[playerScreen[controller]].text = CONTROLS_DESCRIPTION_DC_ABSOLUTE;
                    break;
                
                case Targeting.DistanceControlType.RELATIVE:
                    controlsDescriptionBoxText[playerScreen[controller]].text = CONTROLS_DESCRIPTION_DC_RELATIVE;
                    break;
                
                case Targeting.DistanceControlType.TEAM_BASED:
                    controlsDescriptionBoxText[playerScreen[controller]].text = CONTROLS_DESCRIPTION_DC_TEAM_BASED;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Moves the shared advanced-options slider and description box next to the setting under
    /// controller 0's cursor. Each value is mapped to a 0–1 slider position with (value - min) /
    /// (max - min). A switchID matching no case leaves the slider value and text alone, but still
    /// repositions them with leftSide true.
    /// </summary>
    private void UpdateAdvancedSliderPosition(int controller)
    {
        controller = 0;
        bool leftSide = true;
        
        // userData here is the UIObjectData built by FillButtonData. Its switchID decides which
        // setting the slider shows.
        switch(currentCursorTarget[controller].userData.switchID)
        {
            case ID_ADVANCED_MOVE_SPEED_MULTIPLIER:
            // The range is 0.1 to 3.0. For example, 1.0 maps to 0.9 / 2.9 ≈ 0.31, and 3.0 maps to
            // 1.
            advancedOptionsSlider.value = (curMoveSpeedMultiplier - 0.1f) / 2.9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_MULTIPLIER;
            break;
            
            case ID_ADVANCED_THROW_SPEED_MULTIPLIER:
            advancedOptionsSlider.value = (curThrowSpeedMultiplier - 0.1f) / 2.9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_MULTIPLIER;
            break;
            
            case ID_ADVANCED_SPRINT_SPEED_MULTIPLIER:
            advancedOptionsSlider.value = (curSprintSpeedMultiplier - 0.1f) / 2.9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SPRINT_SPEED_MULTIPLIER;
            break;
            
            case ID_ADVANCED_SPRINT_REGEN_MULTIPLIER:
            // Divisors without an offset map 0 to the slider's start. Here, 5 gives 0.5.
            advancedOptionsSlider.value = (curSprintRegenMultiplier / 10f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SPRINT_REGEN_MULTIPLIER;
            break;
            
            case ID_ADVANCED_RESPAWN_DELAY:
            // The respawn delay range is 1 to 30 seconds, so 10 gives 9 / 29 ≈ 0.31.
            advancedOptionsSlider.value = (curRespawnDelay - 1f) / 29f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_RESPAWN_DELAY;
            break;
            
            case SWITCH_SET_RESPAWN_SHIELD_DURATION:
            advancedOptionsSlider.value = curRespawnShieldDuration / 30f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_RESPAWN_SHIELD_DURATION;
            break;
            
            case SWITCH_SET_POWERUP_SPAWN_INTERVAL:
            // The interval range is 2 to 300, so the minimum of 2 puts the slider at 0.
            advancedOptionsSlider.value = (curPowerupSpawnInterval - 2f) / 298f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_POWERUP_SPAWN_INTERVAL;
            break;
            
            case SWITCH_SET_POWERUP_SPAWNS:
            advancedOptionsSlider.value = curPowerupSpawns / 4f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_POWERUP_SPAWNS;
            break;
            
            case SWITCH_FORCE_MULTIPLIER_SLIDE:
            advancedOptionsSlider.value = (curForceMultiplier / 5f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_FORCE_MULTIPLIER;
            break;
            
            case SWITCH_SET_DAMAGE_DEALT_POWERUP_DURATION:
            // Powerup, credit, upgrade-amount and max-upgrade settings clear leftSide. That flips
            // both the slider and the description box to their other placement.
            leftSide = false;
            advancedOptionsSlider.value = (curDamageDealtPowerupDuration - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_DEALT_POWERUP_DURATION;
            break;
            
            case SWITCH_SET_DAMAGE_DEALT_POWERUP_POTENCY:
            leftSide = false;
            advancedOptionsSlider.value = curDamageDealtPowerupPotency / 10f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_DEALT_POWERUP_POTENCY;
            break;
            
            case SWITCH_SET_DAMAGE_TAKEN_POWERUP_DURATION:
            leftSide = false;
            advancedOptionsSlider.value = (curDamageTakenPowerupDuration - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_TAKEN_POWERUP_DURATION;
            break;
            
            case SWITCH_SET_DAMAGE_TAKEN_POWERUP_POTENCY:
            leftSide = false;
            advancedOptionsSlider.value = curDamageTakenPowerupPotency / 10f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_TAKEN_POWERUP_POTENCY;
            break;
            
            case SWITCH_SET_MOVE_SPEED_POWERUP_DURATION:
            leftSide = false;
            advancedOptionsSlider.value = (curMoveSpeedPowerupDuration - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_POWERUP_DURATION;
            break;
            
            case SWITCH_SET_MOVE_SPEED_POWERUP_POTENCY:
            leftSide = false;
            // Move speed potency runs from 1 to 10, so 5 gives 4 / 9 ≈ 0.44.
            advancedOptionsSlider.value = (curMoveSpeedPowerupPotency - 1f) / 9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_POWERUP_POTENCY;
            break;
            
            case SWITCH_SET_THROW_SPEED_POWERUP_DURATION:
            leftSide = false;
            advancedOptionsSlider.value = (curThrowSpeedPowerupDuration - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_POWERUP_DURATION;
            break;
            
            case SWITCH_SET_THROW_SPEED_POWERUP_POTENCY:
            leftSide = false;
            advancedOptionsSlider.value = (curThrowSpeedPowerupPotency - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_POWERUP_POTENCY;
            break;
            
            case SWITCH_HIT_CREDIT_SLIDE:
            leftSide = false;
            advancedOptionsSlider.value = (curHitCredit / 20f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_HIT_CREDIT;
            break;
            
            case SWITCH_KILL_CREDIT_SLIDE:
            leftSide = false;
            advancedOptionsSlider.value = (curKillCredit / 20f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_KILL_CREDIT;
            break;
            
            case SWITCH_SET_DAMAGE_UPGRADE_COST:
            // Every upgrade cost shares the range 1 to 50. A cost of 25 gives 24 / 49 ≈ 0.49.
            advancedOptionsSlider.value = (curDamageUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_UPGRADE_COST;
            break;
            
            case SWITCH_SET_THROW_SPEED_UPGRADE_COST:
            advancedOptionsSlider.value = (curThrowSpeedUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_UPGRADE_COST;
            break;
            
            case SWITCH_SET_SPRINT_UPGRADE_COST:
            advancedOptionsSlider.value = (curSprintUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SPRINT_UPGRADE_COST;
            break;
            
            case SWITCH_SET_MOVE_SPEED_UPGRADE_COST:
            advancedOptionsSlider.value = (curMoveSpeedUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_UPGRADE_COST;
            break;
            
            case SWITCH_SET_HEALTH_UPGRADE_COST:
            advancedOptionsSlider.value = (curHealthUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_HEALTH_UPGRADE_COST;
            break;
            
            case SWITCH_SET_OFFENSIVE_ABILITY_UPGRADE_COST:
            advancedOptionsSlider.value = (curOffensiveAbilityUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_OFFENSIVE_ABILITY_UPGRADE_COST;
            break;
            
            case SWITCH_SET_DEFENSIVE_ABILITY_UPGRADE_COST:
            advancedOptionsSlider.value = (curDefensiveAbilityUpgradeCost - 1f) / 49f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DEFENSIVE_ABILITY_UPGRADE_COST;
            break;
            
            case SWITCH_FROSTBALL_SLOW_AMOUNT_SLIDE:
            // Dividing by 1 means the stored slow amount is already the slider position, between 0
            // and 1.
            advancedOptionsSlider.value = (curFrostballSlowAmount / 1f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_FROSTBALL_SLOW_AMOUNT;
            break;
            
            case SWITCH_FROSTBALL_SLOW_DURATION_SLIDE:
            advancedOptionsSlider.value = (curFrostballSlowDuration - 1f) / 59f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_FROSTBALL_SLOW_DURATION;
            break;
            
            case SWITCH_DEATHBALL_DAMAGE_MULTIPLIER_SLIDE:
            advancedOptionsSlider.value = (curDeathballDamageMultiplier - 1f) / 9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER;
            break;
            
            case SWITCH_SET_DAMAGE_UPGRADE_AMOUNT:
            leftSide = false;
            advancedOptionsSlider.value = (curDamageUpgradeAmount - 1f) / 9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_UPGRADE_AMOUNT;
            break;
            
            case SWITCH_SET_THROW_SPEED_UPGRADE_AMOUNT:
            leftSide = false;
            advancedOptionsSlider.value = (curThrowSpeedUpgradeAmount - 1f) / 29f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_UPGRADE_AMOUNT;
            break;
            
            case SWITCH_SET_SPRINT_UPGRADE_AMOUNT:
            leftSide = false;
            advancedOptionsSlider.value = (curSprintUpgradeAmount - 1f) / 29f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SPRINT_UPGRADE_AMOUNT;
            break;
            
            case SWITCH_SET_MOVE_SPEED_UPGRADE_AMOUNT:
            leftSide = false;
            advancedOptionsSlider.value = (curMoveSpeedUpgradeAmount - 1f) / 9f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_UPGRADE_AMOUNT;
            break;
            
            case SWITCH_SET_HEALTH_UPGRADE_AMOUNT:
            leftSide = false;
            advancedOptionsSlider.value = (curHealthUpgradeAmount - 1f) / 4f;
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_HEALTH_UPGRADE_AMOUNT;
            break;
            
            case SWITCH_SET_DAMAGE_MAX_UPGRADES:
            leftSide = false;
            // Max upgrades run from 0 to 50, so 10 gives 0.2.
            advancedOptionsSlider.value = (curDamageMaxUpgrades  / 50f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_DAMAGE_MAX_UPGRADES;
            break;
            
            case SWITCH_SET_THROW_SPEED_MAX_UPGRADES:
            leftSide = false;
            advancedOptionsSlider.value = (curThrowSpeedMaxUpgrades  / 50f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_THROW_SPEED_MAX_UPGRADES;
            break;
            
            case SWITCH_SET_SPRINT_MAX_UPGRADES:
            leftSide = false;
            advancedOptionsSlider.value = (curSprintMaxUpgrades  / 50f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_SPRINT_MAX_UPGRADES;
            break;
            
            case SWITCH_SET_MOVE_SPEED_MAX_UPGRADES:
            leftSide = false;
            advancedOptionsSlider.value = (curMoveSpeedMaxUpgrades  / 50f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_MOVE_SPEED_MAX_UPGRADES;
            break;
            
            case SWITCH_SET_HEALTH_MAX_UPGRADES:
            leftSide = false;
            advancedOptionsSlider.value = (curHealthMaxUpgrades  / 50f);
            roundTypeDescriptionBoxText.text = DESCRIPTION_ADVANCED_HEALTH_MAX_UPGRADES;
            break;
        }
        
        // The description box is first placed so its centre lines up with the setting row's
        // centre, then clamped. With Screen.height 1000 and a box 300 high, a value of -100 is
        // raised to -200. A value of -800 would put the box bottom at -1100, past -950, so it
        // becomes -650.
        float yOffset = currentCursorTarget[controller].localPosition.y - currentCursorTarget[controller].height * 0.5f + roundTypeDescriptionBox.height * 0.5f;
        
        if(yOffset > -Screen.height * 0.2f)
        {
            yOffset = -Screen.height * 0.2f;
        }
        else if(yOffset - roundTypeDescriptionBox.height < -Screen.height * 0.95f)
        {
            yOffset = -Screen.height * 0.95f + roundTypeDescriptionBox.height;
        }
        
        // The slider follows the row vertically with no clamping. With leftSide it starts at 30%
        // of the width; otherwise its right edge sits at 70%. The description box sits with its
        // right edge at 75% of the width on the left-side layout, or starts at 25% otherwise.
        advancedOptionsSlider.positionTo(ANIMATION_TIME_SELECTED, new Vector3((leftSide) ? Screen.width * 0.3f : Screen.width * 0.7f - advancedOptionsSlider.width, currentCursorTarget[controller].localPosition.y - currentCursorTarget[controller].height * 0.5f + advancedOptionsSlider.height * 0.5f), Easing.Exponential.easeOut, 0f, true);
        roundTypeDescriptionBox.positionTo(ANIMATION_TIME_SELECTED, new Vector3((leftSide) ? Screen.width * 0.75f - roundTypeDescriptionBox.width : Screen.width * 0.25f , yOffset), Easing.Exponential.easeOut, 0f, true);
    }
}
