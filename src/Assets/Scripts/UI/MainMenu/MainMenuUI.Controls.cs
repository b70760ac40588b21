/*
 * Switches one player's panel of the main menu from the class and ready buttons to a controls
 * submenu of three setting rows. It also holds the per-screen widgets and per-controller settings
 * that the submenu uses. EnterControls reads the controller's settings to color and check the row
 * widgets, then slides the class-stat boxes and the class, controls and ready buttons away. After
 * that it slides the rows and a description box in from the panel's outer edge. Input for the
 * controller stays ignored until the controls button tween finishes and hands the cursor to the
 * first row.
 */
using static OuyaSDK;

using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener {

	/// <summary>
	/// Precondition: playerScreen[controller] and playerClass[controller] must hold valid indices,
	/// and that screen's widgets must exist, because every one is dereferenced without a check.
	/// Setting playerIgnoreInput here blocks presses while the tweens run; only the onComplete
	/// callbacks below clear it.
	/// </summary>
	private void EnterControls(int controller) {
		playerState[controller] = PLAYER_STATE_CONTROLS;
		playerIgnoreInput[controller] = true;
		int screen = playerScreen[controller];
		// Enabled toggles get red label text and a visible checkmark, disabled ones blue text and
		// a hidden checkmark. This is set before the rows slide in, so they arrive already showing
		// their state.
		autoLookAheadButtonText[screen].color = playerAutoLookAhead[controller] ? Color.red : Color.blue;
		autoLookAheadStateButtonCheckmark[screen].hidden = !playerAutoLookAhead[controller];
		lockonDirectionOverrideButtonText[screen].color = playerLockonDirectionOverride[controller] ? Color.red : Color.blue;
		lockonDirectionOverrideStateButtonCheckmark[screen].hidden = !playerLockonDirectionOverride[controller];

		// Only the three listed modes write a label; any other value leaves whatever text the box
		// already had.
		switch(targetDistanceControl[controller]) {
		case Targeting.DistanceControlType.RELATIVE:
			targetDistanceControlBoxText[screen].text = "Relative";
			break;
		case Targeting.DistanceControlType.TEAM_BASED:
			targetDistanceControlBoxText[screen].text = "Team Based";
			break;
		case Targeting.DistanceControlType.ABSOLUTE:
			targetDistanceControlBoxText[screen].text = "Absolute";
			break;
		}
		
		// Screens 2 and 3 always take this branch, and screen 1 takes it only with two or fewer
		// players. Here boxes go to y = -parentHeight with delays falling from .8 (icon) to .1
		// (offensive box). The else branch sends each box to its own height with delays rising
		// from 0 to .7, which reverses the stagger.
		if(screen >= 2 || ((numPlayers <= 2) && (screen == 1))) {
			//Move the class specfications off screen (ready button animation will bring them back)
			classIconBackground[screen, playerClass[controller]].positionTo(.5f, new Vector3(classIconBackground[screen, playerClass[controller]].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .8f);
			classDamageBox[screen].positionTo(.5f, new Vector3(classDamageBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .7f);
			classThrowSpeedBox[screen].positionTo(.5f, new Vector3(classThrowSpeedBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .6f);
			classSprintBox[screen].positionTo(.5f, new Vector3(classSprintBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .5f);
			classMoveSpeedBox[screen].positionTo(.5f, new Vector3(classMoveSpeedBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .4f);
			classHealthBox[screen].positionTo(.5f, new Vector3(classHealthBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .3f);
			classDefensiveAbilityBox[screen].positionTo(.5f, new Vector3(classDefensiveAbilityBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .2f);
			classOffensiveAbilityBox[screen].positionTo(.5f, new Vector3(classOffensiveAbilityBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, .1f);
		}
		else {
			classIconBackground[screen, playerClass[controller]].positionTo(.5f, new Vector3(classIconBackground[screen, playerClass[controller]].localPosition.x, classIconBackground[screen, playerClass[controller]].height), Easing.Quartic.easeIn, 0f);
			classDamageBox[screen].positionTo(.5f, new Vector3(classDamageBox[screen].localPosition.x, classDamageBox[screen].height), Easing.Quartic.easeIn, .1f);
			classThrowSpeedBox[screen].positionTo(.5f, new Vector3(classThrowSpeedBox[screen].localPosition.x, classThrowSpeedBox[screen].height), Easing.Quartic.easeIn, .2f);
			classSprintBox[screen].positionTo(.5f, new Vector3(classSprintBox[screen].localPosition.x, classSprintBox[screen].height), Easing.Quartic.easeIn, .3f);
			classMoveSpeedBox[screen].positionTo(.5f, new Vector3(classMoveSpeedBox[screen].localPosition.x, classMoveSpeedBox[screen].height), Easing.Quartic.easeIn, .4f);
			classHealthBox[screen].positionTo(.5f, new Vector3(classHealthBox[screen].localPosition.x, classHealthBox[screen].height), Easing.Quartic.easeIn, .5f);
			classDefensiveAbilityBox[screen].positionTo(.5f, new Vector3(classDefensiveAbilityBox[screen].localPosition.x, classDefensiveAbilityBox[screen].height), Easing.Quartic.easeIn, .6f);
			classOffensiveAbilityBox[screen].positionTo(.5f, new Vector3(classOffensiveAbilityBox[screen].localPosition.x, classOffensiveAbilityBox[screen].height), Easing.Quartic.easeIn, .7f);
		}

		//Differentiate between left and right joysticks
		if(screen % 2 == 0) {
			// Even screens clear each button to x = -width, fully past the left edge; the odd
			// branch uses x = parentWidth for the right edge.
			classButton[screen].positionTo(1f, new Vector3(-classButton[screen].width, classButton[screen].localPosition.y), Easing.Quartic.easeIn);
			// The callback fires after the .5 delay plus .5 duration, about one second in. It puts
			// the cursor on the first row, refreshes the description and only then re-enables
			// input, so presses cannot reach rows that are still sliding in.
			controlsButton[screen].positionTo(.500f, new Vector3(-controlsButton[screen].width, controlsButton[screen].localPosition.y), Easing.Quartic.easeIn, .5f).onComplete = () => {
				CursorPosition(controller, autoLookAheadButton[screen], false, false);
				UpdateDescription(controller);
				playerIgnoreInput[controller] = false;
			};
			readyButton[screen].positionTo(1f, new Vector3(-readyButton[screen].width, readyButton[screen].localPosition.y), Easing.Quartic.easeIn);

			// Rows sit at 20%, 40% and 60% from the top. The horizontal offset of -1.5 times the
			// widget's width, as a fraction of parentWidth, parks each widget past the left edge
			// before it slides in.
			autoLookAheadButton[screen].positionFromTopLeft(.2f, -(autoLookAheadButton[screen].width/parentWidth) * 1.5f);
			autoLookAheadStateButton[screen].positionFromTopLeft(.2f, -(autoLookAheadStateButton[screen].width/parentWidth) * 1.5f);

			lockonDirectionOverrideButton[screen].positionFromTopLeft(.4f, -(lockonDirectionOverrideButton[screen].width/parentWidth) * 1.5f);
			lockonDirectionOverrideStateButton[screen].positionFromTopLeft(.4f, -(lockonDirectionOverrideStateButton[screen].width/parentWidth) * 1.5f);

			targetDistanceControlButton[screen].positionFromTopLeft(.6f, -(targetDistanceControlButton[screen].width/parentWidth) * 1.5f);
			targetDistanceControlBox[screen].positionFromTopLeft(.6f, -(targetDistanceControlBox[screen].width/parentWidth) * 1.5f);

			// The description box is placed at the top on screens 2 and 3 and at the bottom (1
			// minus its height fraction) on screens 0 and 1, starting one width past the edge.
			controlsDescriptionBox[screen].positionFromTopLeft(screen >= 2 ? 0f : 1f - controlsDescriptionBox[screen].height/parentHeight, -controlsDescriptionBox[screen].width/parentWidth);

			// Value widgets start at 1s and labels at 1.2s, so each row's value lands before its
			// label. Labels go to 10% of parentWidth and values to half of it, scaled by .75 with
			// more than two players. For example, with parentWidth 800 and three players, 800 *
			// 0.5 * 0.75 = 300.
			autoLookAheadButton[screen].positionTo(.3f, new Vector3(parentWidth * .1f, autoLookAheadButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			autoLookAheadStateButton[screen].positionTo(.5f, new Vector3(parentWidth * 0.5f * ((numPlayers > 2) ? .75f : 1f), autoLookAheadStateButton[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			lockonDirectionOverrideButton[screen].positionTo(.3f, new Vector3(parentWidth * .1f, lockonDirectionOverrideButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			lockonDirectionOverrideStateButton[screen].positionTo(.5f, new Vector3(parentWidth * 0.5f * ((numPlayers > 2) ? .75f : 1f), lockonDirectionOverrideStateButton[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			targetDistanceControlButton[screen].positionTo(.3f, new Vector3(parentWidth * .1f, targetDistanceControlButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			targetDistanceControlBox[screen].positionTo(.5f, new Vector3(parentWidth * 0.5f * ((numPlayers > 2) ? .75f : 1f), targetDistanceControlBox[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			// Arrives last, at 1.5s. With more than two players it is right-aligned at parentWidth
			// - width; otherwise it is centered.
			controlsDescriptionBox[screen].positionTo(.5f, new Vector3((numPlayers > 2) ? parentWidth - controlsDescriptionBox[screen].width : parentWidth * 0.5f - controlsDescriptionBox[screen].width * .5f, controlsDescriptionBox[screen].localPosition.y), Easing.Quartic.easeOut, 1.5f);
		}
		else {
			// Mirror of the even branch: buttons leave past the right edge, and the same callback
			// timing gates input.
			classButton[screen].positionTo(1f, new Vector3(parentWidth, classButton[screen].localPosition.y), Easing.Quartic.easeIn);
			controlsButton[screen].positionTo(.500f, new Vector3(parentWidth, controlsButton[screen].localPosition.y), Easing.Quartic.easeIn, .5f).onComplete = () => {
				CursorPosition(controller, autoLookAheadButton[screen], false, false);
				UpdateDescription(controller);
				playerIgnoreInput[controller] = false;
			};
			readyButton[screen].positionTo(1f, new Vector3(parentWidth, readyButton[screen].localPosition.y), Easing.Quartic.easeIn);

			autoLookAheadButton[screen].positionFromTopRight(.2f, -(autoLookAheadButton[screen].width/parentWidth) * 1.5f);
			autoLookAheadStateButton[screen].positionFromTopRight(.2f, -(autoLookAheadStateButton[screen].width/parentWidth) * 1.5f);

			lockonDirectionOverrideButton[screen].positionFromTopRight(.4f, -(lockonDirectionOverrideButton[screen].width/parentWidth) * 1.5f);
			lockonDirectionOverrideStateButton[screen].positionFromTopRight(.4f, -(lockonDirectionOverrideStateButton[screen].width/parentWidth) * 1.5f);

			targetDistanceControlButton[screen].positionFromTopRight(.6f, -(targetDistanceControlButton[screen].width/parentWidth) * 1.5f);
			targetDistanceControlBox[screen].positionFromTopRight(.6f, -(targetDistanceControlBox[screen].width/parentWidth) * 1.5f);

			controlsDescriptionBox[screen].positionFromTopRight(screen >= 2 ? 0f : 1f - controlsDescriptionBox[screen].height/parentHeight, -controlsDescriptionBox[screen].width/parentWidth);

			// Right-side targets subtract the widget width so that its right edge lands on the
			// target. Labels end at 90% of parentWidth, and values end at half of it, scaled by
			// 1.25 with more than two players. For example, with parentWidth 800 and three
			// players, a value widget's right edge ends at 500.
			autoLookAheadButton[screen].positionTo(.3f, new Vector3((parentWidth * .9f) - autoLookAheadButton[screen].width, autoLookAheadButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			autoLookAheadStateButton[screen].positionTo(.5f, new Vector3((parentWidth * 0.5f * ((numPlayers > 2) ? 1.25f : 1f)) - autoLookAheadStateButton[screen].width, autoLookAheadStateButton[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			lockonDirectionOverrideButton[screen].positionTo(.3f, new Vector3((parentWidth * .9f) - lockonDirectionOverrideButton[screen].width, lockonDirectionOverrideButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			lockonDirectionOverrideStateButton[screen].positionTo(.5f, new Vector3((parentWidth * 0.5f * ((numPlayers > 2) ? 1.25f : 1f)) - lockonDirectionOverrideStateButton[screen].width, lockonDirectionOverrideStateButton[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			targetDistanceControlButton[screen].positionTo(.3f, new Vector3((parentWidth * .9f) - targetDistanceControlButton[screen].width, targetDistanceControlButton[screen].localPosition.y), Easing.Quartic.easeOut, 1.2f);
			targetDistanceControlBox[screen].positionTo(.5f, new Vector3((parentWidth * 0.5f * ((numPlayers > 2) ? 1.25f : 1f)) - targetDistanceControlBox[screen].width, targetDistanceControlBox[screen].localPosition.y), Easing.Quartic.easeOut, 1f);

			// With more than two players the box is left-aligned at x = 0, mirroring the
			// right-aligned even case; otherwise it is centered.
			controlsDescriptionBox[screen].positionTo(.5f, new Vector3((numPlayers > 2) ? 0f : parentWidth * 0.5f - controlsDescriptionBox[screen].width * .5f, controlsDescriptionBox[screen].localPosition.y), Easing.Quartic.easeOut, 1.5f);
		}
	}

	
	
	/// <summary>
	/// Widget arrays are indexed by screen number and sized for four screens. An index of 4 or
	/// more, or a slot left null, fails when EnterControls touches it.
	/// </summary>
	private UIButton[] classButton = new UIButton[4];
	private UIButton[] controlsButton = new UIButton[4];
	private UIButton[] readyButton = new UIButton[4];
	
	/// <summary>
	/// Class stat boxes that EnterControls slides away; classIconBackground is their per-class
	/// counterpart, indexed by screen and class.
	/// </summary>
	private UIButton[] classDamageBox = new UIButton[4];
	private UIButton[] classThrowSpeedBox = new UIButton[4];
	private UIButton[] classSprintBox = new UIButton[4];
	private UIButton[] classMoveSpeedBox = new UIButton[4];
	private UIButton[] classHealthBox = new UIButton[4];
	private UIButton[] classDefensiveAbilityBox = new UIButton[4];
	private UIButton[] classOffensiveAbilityBox = new UIButton[4];

	/// <summary>
	/// Each setting row has a label button with its own text instance and a value widget. The value
	/// widget is a state button plus checkmark for the two toggles, and a box with text for the
	/// distance mode.
	/// </summary>
	private UIButton[] autoLookAheadButton = new UIButton[4];
	private UITextInstance[] autoLookAheadButtonText = new UITextInstance[4];
	private UIStateButton[] autoLookAheadStateButton = new UIStateButton[4];
	private UIButton[] autoLookAheadStateButtonCheckmark = new UIButton[4];
	
	private UIButton[] lockonDirectionOverrideButton = new UIButton[4];
	private UITextInstance[] lockonDirectionOverrideButtonText = new UITextInstance[4];
	private UIStateButton[] lockonDirectionOverrideStateButton = new UIStateButton[4];
	private UIButton[] lockonDirectionOverrideStateButtonCheckmark = new UIButton[4];

	private UIButton[] targetDistanceControlButton = new UIButton[4];
	private UIButton[] targetDistanceControlBox = new UIButton[4];
	private UITextInstance[] targetDistanceControlBoxText = new UITextInstance[4];
	
	private UIButton[] controlsDescriptionBox = new UIButton[4];
	
	
	/// <summary>
	/// Settings are indexed by controller, not screen; EnterControls maps them to widgets through
	/// playerScreen. Until something sets them they hold false and the enum's default value.
	/// </summary>
	private bool[] playerAutoLookAhead = new bool[4];
	private bool[] playerLockonDirectionOverride = new bool[4];
	private Targeting.DistanceControlType[] targetDistanceControl = new Targeting.DistanceControlType[4];

	//This is for when the user taps the ready button and the screen animates, we don't want it to animate until
	//we actually get to the host's main menu
}
