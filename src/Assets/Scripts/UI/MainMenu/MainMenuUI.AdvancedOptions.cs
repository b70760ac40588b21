/*
 * Animates the main menu between the game-mode screen, the two advanced-options pages and a
 * profile-manager submenu inside advanced options. Each transition blocks player 0's input, tweens
 * the outgoing controls off screen and the incoming ones on, and then, in the onComplete callback
 * of one chosen tween, places the cursor, re-enables input and shows or hides the advanced-options
 * control groups. The value of advancedOptionsPage (1, or any other value for page 2) decides
 * which page is animated and which box hosts the exit callback. The profile-manager pair shares
 * playerSliding[0]: entry stores the switchID of the focused option, and exit uses it to put the
 * cursor back on that box and then resets it to -1. Every method works on index 0 of the
 * per-player arrays, whatever controller is passed.
 */
using UnityEngine;
using System.Linq;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener {
	/// <summary>
	/// The controller argument is never read; playerIgnoreInput, playerState and the cursor calls
	/// all use index 0.
	/// </summary>
	private void EnterAdvancedOptions(int controller)
    {
		this.menuState = STATE_ADVANCED_OPTIONS;
		// Input stays blocked until the advancedOptionsButton tween's onComplete below sets this
		// back to false, so presses during the slide-out are ignored.
		this.playerIgnoreInput[0] = true;

		this.StartCoroutine(this.BounceColor(this.advancedOptionsButtonText, 23, Color.red));

        this.playerState[0] = PLAYER_STATE_ADVANCED_OPTIONS;
        // Each game-mode label tweens to x = -width, which puts its right edge at 0, just past the
        // left edge. Each value box tweens to x = Screen.width, just past the right edge. The
        // description box goes right first, with a 0.5 delay.
        this.roundTypeDescriptionBox.positionTo(0.8f, new Vector3(Screen.width, 0f, 0f), Easing.Exponential.easeIn, 0.5f, true);
        this.roundTypeButton_Timed.positionTo(0.6f, new Vector3(-this.roundTypeButton_Timed.width, this.roundTypeButton_Timed.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.roundTypeButton_Overpower.positionTo(0.6f, new Vector3(-this.roundTypeButton_Overpower.width, this.roundTypeButton_Overpower.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width, this.roundTypeButton_Stock.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width, this.roundTypeButton_Zones.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.numberOfRoundsButton.positionTo(0.6f, new Vector3(-this.numberOfRoundsButton.width, this.numberOfRoundsButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width, this.numberOfRoundsBox.position.y, 0f), Easing.Quartic.easeIn, 0.2f, true);
		this.amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3(-this.amountOfRoundTypeValueButton.width, this.amountOfRoundTypeValueButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width, this.amountOfRoundTypeValueBox.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.liveUpgradesButton.positionTo(0.6f, new Vector3(-this.liveUpgradesButton.width, this.liveUpgradesButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width, this.liveUpgradesStateButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.cumulativeButton.positionTo(0.6f, new Vector3(-this.cumulativeButton.width, this.cumulativeButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        this.cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width, this.cumulativeStateButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
        // The next button and the advanced button drop to y = -Screen.height, below the visible
        // area.
        this.roundTypeNextButton.positionTo(0.6f, new Vector3(this.roundTypeNextButton.position.x, -Screen.height, 0f), Easing.Exponential.easeIn, 0.2f, true);

		// This is the last slide-out started, with the same 0.6 duration and 0.2 delay as the
		// others. Its onComplete therefore marks the end of the transition, and the cursor, input
		// and option controls wait for it.
		this.advancedOptionsButton.positionTo(0.6f, new Vector3(this.advancedOptionsButton.position.x, -Screen.height, 0f), Easing.Exponential.easeIn, 0.2f, true).onComplete = delegate()
		{
			// The cursor lands on the first box of the page being shown: moveSpeedMultiplierBox on
			// page 1, damageUpgradeCostBox otherwise.
			this.CursorPosition(0, (advancedOptionsPage == 1) ? moveSpeedMultiplierBox : damageUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);

			this.playerIgnoreInput[0] = false;

			// Called after the cursor has been placed on the page's first box.
			this.UpdateAdvancedSliderPosition(0);

			// The control groups are activated only once the game-mode controls are gone, so both
			// sets are never visible together.
			this.leftAdvancedOptionsControls.SetActive(true);
			this.rightAdvancedOptionsControls.SetActive(true);
		};

		// The page tweens start now, in parallel with the slide-outs above, rather than waiting
		// for the onComplete.
		if(advancedOptionsPage == 1)
        	this.EnterAdvancedOptionsPage1(0, 0.8f);
		else
			this.EnterAdvancedOptionsPage2(0, 0.8f);

		// A negative fraction of the screen height sets the slider just above the top edge. For
		// example, a 54-pixel slider on a 1080-pixel screen gives -0.05.
		advancedOptionsSlider.positionFromTopLeft(-(advancedOptionsSlider.height / Screen.height), 0.3f);
	}
	
	private void ExitAdvancedOptions(int controller)
	{
		// Mirrors EnterAdvancedOptions: the state returns to game-mode selection, and input stays
		// blocked until the page's last box finishes its exit tween.
		this.menuState = STATE_GAME_MODE;
		this.playerIgnoreInput[0] = true;
		this.playerState[0] = PLAYER_STATE_CHOOSE_GAME_TYPE;
		// The description box returns with its right edge against the screen's right edge.
		this.roundTypeDescriptionBox.positionTo(1f, new Vector3(Screen.width - this.roundTypeDescriptionBox.width, 0f, 0f), Easing.Quartic.easeOut, 1f, true);
		// Each control is first snapped to an off-screen start and then tweened to its slot, so it
		// always slides in from the side whatever position it was parked at. Timed and Overpower
		// slide in so their right edges sit at 30% and 45% of the width. With width 1920 and a
		// 200-pixel button, Timed ends at x = 576 - 200 = 376.
		this.roundTypeButton_Timed.positionFromTopRight(.225f, 1f);
		this.roundTypeButton_Timed.positionTo(0.6f, new Vector3(Screen.width * .30f - this.roundTypeButton_Timed.width, this.roundTypeButton_Timed.position.y, 0f), Easing.Quartic.easeOut, 0.8f, true);
		
		this.roundTypeButton_Overpower.positionFromTopRight(.225f, 1f);
		this.roundTypeButton_Overpower.positionTo(0.6f, new Vector3(Screen.width * .45f - this.roundTypeButton_Overpower.width, this.roundTypeButton_Overpower.position.y, 0f), Easing.Quartic.easeOut, 0.8f, true);
		
		// Stock and Zones are placed by their left edges, at 55% and 70% of the width.
		this.roundTypeButton_Stock.positionFromTopLeft(.225f, 1f);
		this.roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width * .55f, this.roundTypeButton_Stock.position.y, 0f), Easing.Quartic.easeOut, 0.8f, true);
		
		this.roundTypeButton_Zones.positionFromTopLeft(.225f, 1f);
		this.roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width * .70f, this.roundTypeButton_Zones.position.y, 0f), Easing.Quartic.easeOut, 0.8f, true);
		
		// The rows sit at 40%, 50%, 60% and 70% from the top. Labels start at x =
		// -width/Screen.width (just off the left) and end right-aligned at 47% of the width.
		// Values start at the right edge and end left-aligned at 53%, leaving a 6% gap. The delays
		// 0.95, 1.1, 1.25 and 1.4 bring the rows in top to bottom.
		this.numberOfRoundsButton.positionFromTopLeft(.400f, -this.numberOfRoundsButton.width / Screen.width);
		this.numberOfRoundsButton.positionTo(0.6f, new Vector3(Screen.width * .47f - this.numberOfRoundsButton.width, this.numberOfRoundsButton.position.y, 0f), Easing.Quartic.easeOut, 0.95f, true);
		this.numberOfRoundsBox.positionFromTopLeft(.400f, 1f);
		this.numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width * .53f, this.numberOfRoundsBox.position.y, 0f), Easing.Quartic.easeOut, 0.95f, true);
		
		this.amountOfRoundTypeValueButton.positionFromTopLeft(.500f, -this.amountOfRoundTypeValueButton.width / Screen.width);
		this.amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3(Screen.width * .47f - this.amountOfRoundTypeValueButton.width, this.amountOfRoundTypeValueButton.position.y, 0f), Easing.Quartic.easeOut, 1.1f, true);
		this.amountOfRoundTypeValueBox.positionFromTopLeft(.500f, 1f);
		this.amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width * .53f, this.amountOfRoundTypeValueBox.position.y, 0f), Easing.Quartic.easeOut, 1.1f, true);
		
		this.liveUpgradesButton.positionFromTopLeft(0.600f, -this.liveUpgradesButton.width / Screen.width);
		this.liveUpgradesButton.positionTo(0.6f, new Vector3(Screen.width * .47f - this.liveUpgradesButton.width, this.liveUpgradesButton.position.y, 0f), Easing.Quartic.easeOut, 1.25f, true);
		this.liveUpgradesStateButton.positionFromTopLeft(0.600f, 1f);
		this.liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width * .53f, this.liveUpgradesStateButton.position.y, 0f), Easing.Quartic.easeOut, 1.25f, true);
		
		this.cumulativeButton.positionFromTopLeft(0.700f, -this.cumulativeButton.width / Screen.width);
		this.cumulativeButton.positionTo(0.6f, new Vector3(Screen.width * .47f - this.cumulativeButton.width, this.cumulativeButton.position.y, 0f), Easing.Quartic.easeOut, 1.4f, true);
		this.cumulativeStateButton.positionFromTopLeft(0.700f, 1f);
		this.cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width * .53f, this.cumulativeStateButton.position.y, 0f), Easing.Quartic.easeOut, 1.4f, true);

		// A negative fraction from the bottom puts the button just below the screen before it
		// rises to 80% of the height, at delay 1.55.
		this.advancedOptionsButton.positionFromBottom(-(this.advancedOptionsButton.height / Screen.height));
		this.advancedOptionsButton.positionTo(0.6f, new Vector3(this.advancedOptionsButton.localPosition.x, -Screen.height * 0.8f, 0f), Easing.Quartic.easeOut, 1.55f, true);
		
		this.roundTypeNextButton.positionFromBottom(-(this.roundTypeNextButton.height / Screen.height));
		// It ends with its bottom edge on the screen's bottom (y = -Screen.height + height) and
		// arrives last, at delay 1.7.
		this.roundTypeNextButton.positionTo(0.6f, new Vector3(this.roundTypeNextButton.position.x, -Screen.height + this.roundTypeNextButton.height , 0f), Easing.Quartic.easeOut, 1.7f, true);

		if(advancedOptionsPage == 1) {
			this.ExitAdvancedOptionsPage1(0, 0.3f, 0f);

			// The page 1 exit tweens end with throwSpeedPowerupPotencyBox, so its Position
			// animation in UIAnimation._spriteAnimations hosts the completion callback. The
			// callback is attached only when such an animation is found.
			UIAnimation lastAni = UIAnimation._spriteAnimations[this.throwSpeedPowerupPotencyBox].Where(i => i.aniProperty == UIAnimationProperty.Position).FirstOrDefault();

			// Assigning onComplete replaces any callback already set on that animation.
			if(lastAni != null) lastAni.onComplete = delegate()
			{
				// Restores the game-mode description text and returns the cursor to the button
				// that opened advanced options.
				this.roundTypeDescriptionBoxText.text = MainMenuUI.DESCRIPTION_ADVANCED_OPTIONS;

				this.CursorPosition(0, this.advancedOptionsButton, false /*move cursor silently*/, false /*not a backup cursor*/);
				
				this.playerIgnoreInput[0] = false;
				
				// The option controls are hidden only after the page's last box has left the
				// screen.
				this.leftAdvancedOptionsControls.SetActive(false);
				this.rightAdvancedOptionsControls.SetActive(false);
			};
		} else {
			this.ExitAdvancedOptionsPage2(0, 0.3f, 0f);

			// On page 2, healthMaxUpgradesBox is the box whose Position animation hosts the same
			// completion callback.
			UIAnimation lastAni = UIAnimation._spriteAnimations[this.healthMaxUpgradesBox].Where(i => i.aniProperty == UIAnimationProperty.Position).FirstOrDefault();
		
			if(lastAni != null) lastAni.onComplete = delegate()
			{
				this.roundTypeDescriptionBoxText.text = MainMenuUI.DESCRIPTION_ADVANCED_OPTIONS;

				this.CursorPosition(0, this.advancedOptionsButton, false /*move cursor silently*/, false /*not a backup cursor*/);
				
				this.playerIgnoreInput[0] = false;
				
				this.leftAdvancedOptionsControls.SetActive(false);
				this.rightAdvancedOptionsControls.SetActive(false);
			};
		}

		// The slider rises to y = 2 × its height, off the top of the screen.
		this.advancedOptionsSlider.positionTo(0.5f, new Vector3(this.advancedOptionsSlider.localPosition.x, this.advancedOptionsSlider.height * 2f, 0f), Easing.Quintic.easeIn, 0.3f, true);
	}

	/// <summary>
	/// Opens the profile manager over the current advanced page. Unlike the other transitions, it
	/// does not block input and has no onComplete step. The cursor and state change at once while
	/// the buttons are still animating.
	/// </summary>
	private void EnterAdvancedOptionsProfileManager(int controller) {
		// Each of the three buttons is snapped to 100%, 120% or 140% from the top (below the
		// screen). It then rises so its centre sits at 35%, 50% or 65% of the height, with delays
		// of 0.2, 0.4 and 0.6. With a height of 1080 and an 80-pixel button, Load ends at y = -378
		// + 40 = -338.
		this.advancedOptionsLoadProfileButton.positionFromTopLeft(1f, 0.3f);
		this.advancedOptionsLoadProfileButton.positionTo(0.4f, new Vector3(this.advancedOptionsLoadProfileButton.localPosition.x, -(Screen.height * 0.35f) + this.advancedOptionsLoadProfileButton.height * 0.5f, 0f), Easing.Quintic.easeOut, 0.2f, true);
		this.advancedOptionsSaveProfileButton.positionFromTopLeft(1.2f, 0.3f);
		this.advancedOptionsSaveProfileButton.positionTo(0.4f, new Vector3(this.advancedOptionsSaveProfileButton.localPosition.x, -(Screen.height * 0.5f) + this.advancedOptionsSaveProfileButton.height * 0.5f, 0f), Easing.Quintic.easeOut, 0.4f, true);
		this.advancedOptionsMassDefaultButton.positionFromTopLeft(1.4f, 0.3f);
		this.advancedOptionsMassDefaultButton.positionTo(0.4f, new Vector3(this.advancedOptionsMassDefaultButton.localPosition.x, -(Screen.height * 0.65f) + this.advancedOptionsMassDefaultButton.height * 0.5f, 0f), Easing.Quintic.easeOut, 0.6f, true);
		
		// The slider moves to y = its own height. That is lower than the 2 × height used when
		// advanced options close.
		this.advancedOptionsSlider.positionTo(0.5f, new Vector3(this.advancedOptionsSlider.localPosition.x, this.advancedOptionsSlider.height * 1f, 0f), Easing.Exponential.easeIn, 0.5f, true);
		// The description box moves to 30% of the width, with its bottom near 95% of the screen
		// height, so it can show the profile help text.
		this.roundTypeDescriptionBox.positionTo(0.5f, new Vector3(Screen.width * .30f, -(Screen.height * .95f) + this.roundTypeDescriptionBox.height, 0f), Easing.Exponential.easeOut, 0.5f, true);

		// This must run before the CursorPosition call below, because currentCursorTarget[0] still
		// holds the option box being left. Its switchID is kept so the exit can return to it.
		this.playerSliding[0] = this.currentCursorTarget[0].userData.switchID;
		this.CursorPosition(0, this.advancedOptionsLoadProfileButton, false /*move cursor silently*/, false /*not a backup cursor*/);
		this.roundTypeDescriptionBoxText.text = MainMenuUI.DESCRIPTION_ADVANCED_LOAD_PROFILE;

		// The state switches last, after the cursor and text are already set for the submenu.
		this.playerState[0] = PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER;
	}

	private void ExitAdvancedOptionsProfileManager(int controller)
	{
		// Forcing controller to 0 ignores the argument, so the switch and CursorPosition below
		// always act for player 0.
		controller = 0;

		// The delays are reversed from entry (0.2, 0.1, 0), so the bottom button leaves first.
		this.advancedOptionsLoadProfileButton.positionTo(0.3f, new Vector3(this.advancedOptionsLoadProfileButton.localPosition.x, -Screen.height, 0f), Easing.Quintic.easeIn, 0.2f, true);
		this.advancedOptionsSaveProfileButton.positionTo(0.3f, new Vector3(this.advancedOptionsSaveProfileButton.localPosition.x, -(Screen.height * 1.2f), 0f), Easing.Quintic.easeIn, 0.1f, true);
		this.advancedOptionsMassDefaultButton.positionTo(0.3f, new Vector3(this.advancedOptionsMassDefaultButton.localPosition.x, -(Screen.height * 1.4f), 0f), Easing.Quintic.easeIn, 0, true);
		
		// Maps the switchID saved on entry back to its option box. For example, 54 puts the cursor
		// back on damageUpgradeCostBox. A value with no case, such as -1 or 33, leaves the cursor
		// where it is.
		switch(this.playerSliding[controller])
		{
		case 29:
			this.CursorPosition(controller, this.moveSpeedMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 30:
			this.CursorPosition(controller, this.throwSpeedMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 31:
			this.CursorPosition(controller, this.sprintSpeedMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 32:
			this.CursorPosition(controller, this.sprintRegenMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 34:
			this.CursorPosition(controller, this.respawnDelayBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 35:
			this.CursorPosition(controller, this.respawnShieldDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 36:
			this.CursorPosition(controller, this.powerupSpawnIntervalBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 37:
			this.CursorPosition(controller, this.powerupSpawnsBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 38:
			this.CursorPosition(controller, this.damageDealtPowerupDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 39:
			this.CursorPosition(controller, this.damageDealtPowerupPotencyBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 40:
			this.CursorPosition(controller, this.damageTakenPowerupDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 41:
			this.CursorPosition(controller, this.damageTakenPowerupPotencyBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 42:
			this.CursorPosition(controller, this.moveSpeedPowerupDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 43:
			this.CursorPosition(controller, this.moveSpeedPowerupPotencyBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 44:
			this.CursorPosition(controller, this.throwSpeedPowerupDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 45:
			this.CursorPosition(controller, this.throwSpeedPowerupPotencyBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 54:
			this.CursorPosition(controller, this.damageUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 55:
			this.CursorPosition(controller, this.throwSpeedUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 56:
			this.CursorPosition(controller, this.sprintUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 57:
			this.CursorPosition(controller, this.moveSpeedUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 58:
			this.CursorPosition(controller, this.healthUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 59:
			this.CursorPosition(controller, this.offensiveAbilityUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 60:
			this.CursorPosition(controller, this.defensiveAbilityUpgradeCostBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 61:
			this.CursorPosition(controller, this.damageUpgradeAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 62:
			this.CursorPosition(controller, this.throwSpeedUpgradeAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 63:
			this.CursorPosition(controller, this.sprintUpgradeAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 64:
			this.CursorPosition(controller, this.moveSpeedUpgradeAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 65:
			this.CursorPosition(controller, this.healthUpgradeAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 66:
			this.CursorPosition(controller, this.damageMaxUpgradesBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 67:
			this.CursorPosition(controller, this.throwSpeedMaxUpgradesBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 68:
			this.CursorPosition(controller, this.sprintMaxUpgradesBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 69:
			this.CursorPosition(controller, this.moveSpeedMaxUpgradesBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 70:
			this.CursorPosition(controller, this.healthMaxUpgradesBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 71:
			this.CursorPosition(controller, this.forceMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 72:
			this.CursorPosition(controller, this.hitCreditBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 73:
			this.CursorPosition(controller, this.killCreditBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 74:
			this.CursorPosition(controller, this.frostballSlowAmountBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 75:
			this.CursorPosition(controller, this.frostballSlowDurationBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		case 76:
			this.CursorPosition(controller, this.deathballDamageMultiplierBox, false /*move cursor silently*/, false /*not a backup cursor*/);
			break;
		}
		
		// Called after the cursor has been moved back to the option box.
		this.UpdateAdvancedSliderPosition(controller);

		// -1 marks that no option is remembered until the profile manager is entered again.
		this.playerSliding[0] = -1;
		// The state is restored last, so input is handled as normal advanced options from here on.
		this.playerState[0] = PLAYER_STATE_ADVANCED_OPTIONS;
	}
}
