/*
 * Runs the main-menu screen-claim phase, where each of up to four controllers takes one screen
 * slot and that slot's class, controls and ready widgets tween in or out. Three arrays indexed by
 * controller (playerState, playerIgnoreInput, playerScreen) and the per-screen spotTaken flags are
 * shared by all three methods and have to stay consistent with each other, with playerScreen set
 * to -1 for a controller that has no screen. Even-numbered screens animate against the left edge
 * and odd-numbered screens against the right edge. ClaimScreen locks the controller's input until
 * its claim button has slid away. UnclaimScreen reverses that work, and with a single player it
 * defers to CancelNumberOfPlayers, which tears down every visible screen and resets all four
 * controllers.
 */
using UnityEngine;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener {

	/// <summary>
	/// Leaves player-count selection. The numPlayersBox tween moves it to a y equal to its own
	/// height over one second, and StartDropinAnimation runs only when that tween completes, so the
	/// next animation never overlaps this one.
	/// </summary>
	private void CancelNumberOfPlayers () {
		// Visual
		menuState = MENU_STATE_DEAD;
		numPlayersBox.positionTo (1.0f,
		                          new Vector3 (numPlayersBox.position.x, numPlayersBox.height),
		                          Easing.Exponential.easeIn).onComplete = () => { StartDropinAnimation (); };
		verticalPageDivider.alphaTo (1.0f, 0.0f, Easing.Linear.easeInOut);
		horizontalPageDivider.alphaTo(1.0f, 0.0f, Easing.Linear.easeInOut);
		
		// Controllers still inside the controls or class-choice view are closed through
		// CancelControls or ClassPicked first. This has to happen before their state is
		// overwritten below, because those branches read the old playerState value.
		for (int c = 0; c < 4; c++) {
			if (playerState[c] == PLAYER_STATE_CONTROLS) {
				CancelControls (c);
			} else if (playerState[c] == PLAYER_STATE_CHOOSE_CLASS) {
				// The cursor is moved onto the icon of the controller's current class
				// (playerClass[c] on its screen) before ClassPicked runs, so the pick happens with
				// the cursor on that icon.
				CursorPosition (c, classIconBackground[playerScreen[c], playerClass[c]], true, false);
				ClassPicked (c);
			}
			
			// Data
			playerState[c] = PLAYER_STATE_IGNORE;
			// Every controller is locked here, and only controller 0 is unlocked again at the end
			// of the method.
			playerIgnoreInput[c] = true;
			spotTaken[c] = false;

			// Cursors
			cursor[c].transform.position = new Vector3(Screen.width, Screen.height);
		}
		
		// All Screen Buttons
		for (int s = 0; s < (numPlayers == 1 ? 1 : (numPlayers == 2 ? 2 : 4)); s++) {
			// The loop bound maps numPlayers 1 to one screen, 2 to two screens, and any other
			// value to all four. Each widget leaves toward its own edge: even screens go to x = -2
			// × width and odd screens to parentWidth + width. For example, a width of 100 with a
			// parentWidth of 1280 gives -200 or 1380.
			claimScreenButton[s].positionTo (1.0f,
			                               new Vector3 (((s % 2 == 0) ? -claimScreenButton[s].width * 2.0f : parentWidth + claimScreenButton[s].width),
			             											claimScreenButton[s].localPosition.y, 0.0f),
			                               Easing.Exponential.easeIn);
			classButton[s].positionTo (1.0f,
			                         new Vector3 ((s % 2 == 0) ? -classButton[s].width * 2.0f : parentWidth + classButton[s].width,
			             										classButton[s].localPosition.y, 0.0f),
			                         Easing.Exponential.easeIn);
			controlsButton[s].positionTo (1.0f,
			                            new Vector3 ((s % 2 == 0) ? -controlsButton[s].width * 2.0f : parentWidth + controlsButton[s].width,
			             										controlsButton[s].localPosition.y, 0.0f),
			                            Easing.Exponential.easeIn);
			readyButton[s].positionTo (1.0f,
			                         new Vector3 ((s % 2 == 0) ? -readyButton[s].width * 2.0f : parentWidth + readyButton[s].width,
			             										readyButton[s].localPosition.y, 0.0f),
			                         Easing.Exponential.easeIn);
			
			// The seven stat and ability boxes follow the same edge rule as the buttons above.
			classDamageBox[s].positionTo (1.0f,
			                            new Vector3 ((s % 2 == 0) ? -classDamageBox[s].width * 2.0f : parentWidth + classDamageBox[s].width,
			             										classDamageBox[s].localPosition.y, 0.0f),
			                            Easing.Exponential.easeIn);
			classThrowSpeedBox[s].positionTo (1.0f,
			                                new Vector3 ((s % 2 == 0) ? -classThrowSpeedBox[s].width * 2.0f : parentWidth + classThrowSpeedBox[s].width,
			             										classThrowSpeedBox[s].localPosition.y, 0.0f),
			                                Easing.Exponential.easeIn);
			classSprintBox[s].positionTo (1.0f,
			                            new Vector3 ((s % 2 == 0) ? -classSprintBox[s].width * 2.0f : parentWidth + classSprintBox[s].width,
			             										classSprintBox[s].localPosition.y, 0.0f),
			                            Easing.Exponential.easeIn);
			classMoveSpeedBox[s].positionTo (1.0f,
			                               new Vector3 ((s % 2 == 0) ? -classMoveSpeedBox[s].width * 2.0f : parentWidth + classMoveSpeedBox[s].width,
			             										classMoveSpeedBox[s].localPosition.y, 0.0f),
			                               Easing.Exponential.easeIn);
			classHealthBox[s].positionTo (1.0f,
			                            new Vector3 ((s % 2 == 0) ? -classHealthBox[s].width * 2.0f : parentWidth + classHealthBox[s].width,
			             										classHealthBox[s].localPosition.y, 0.0f),
			                            Easing.Exponential.easeIn);
			classDefensiveAbilityBox[s].positionTo (1.0f,
			                                      new Vector3 ((s % 2 == 0) ? -classDefensiveAbilityBox[s].width * 2.0f : parentWidth + classDefensiveAbilityBox[s].width,
			             										classDefensiveAbilityBox[s].localPosition.y, 0.0f),
			                                      Easing.Exponential.easeIn);
			classOffensiveAbilityBox[s].positionTo (1.0f,
			                                      new Vector3 ((s % 2 == 0) ? -classOffensiveAbilityBox[s].width * 2.0f : parentWidth + classOffensiveAbilityBox[s].width,
			             										classOffensiveAbilityBox[s].localPosition.y, 0.0f),
			                                      Easing.Exponential.easeIn);
			
			// The second index of classIconBackground covers ten class icons per screen, and all
			// ten are sent off, not just the selected one.
			for (int i = 0; i < 10; i++) {
				classIconBackground[s, i].positionTo (1.0f,
				                                    new Vector3 ((s % 2 == 0) ? -classIconBackground[s, i].width * 2.0f : parentWidth + classIconBackground[s, i].width,
			             										classIconBackground[s, i].localPosition.y, 0.0f),
				                                    Easing.Exponential.easeIn);
			}
		}
		
		// Controller 0 is the only one left able to act after cancelling.
		playerIgnoreInput[0] = false;
	}

	/// <summary>
	/// Assigns a screen to a controller and animates that screen's widgets in. Both arguments index
	/// four-element arrays, and playerClass[controller] must be a valid icon index. The
	/// controller's input stays locked until the claim-button tween's onComplete re-enables it.
	/// </summary>
	private void ClaimScreen (int controller, int screen) {
		// Data
		playerState[controller] = PLAYER_STATE_MAIN_SCREEN;
		playerIgnoreInput[controller] = true;
		playerScreen[controller] = screen;
		spotTaken[screen] = true;

		// Visual
		for (int c = 0; c < 4; c++) {
			// Any other cursor resting on this now-taken claim button is sent back to the centre
			// claim node.
			if (c != controller && currentCursorTarget[c] == claimScreenButton[screen]) {
				CursorPosition (c, centerClaimNodeButton, true, true);
			}
		}
		// The claim text bounces toward red. UnclaimScreen later sets it back to blue directly.
		StartCoroutine (BounceColor (claimScreenText[screen], 21, Color.red));
		// Taken spots are counted after this claim is recorded.
		int numClaimed = 0;
		for (int c = 0; c < 4; c++) {
			if (spotTaken[c]) {
				numClaimed++;
			}
		}
		// Once every player slot is filled, controllers without a screen (playerScreen < 0) are
		// parked far outside the view at (1.2 × width, -1.2 × height) and locked. UnclaimScreen
		// undoes this when a slot frees up again.
		if (numClaimed == numPlayers) {
			for (int c = 0; c < 4; c++) {
				if (playerScreen[c] < 0) {
					cursor[c].transform.position = new Vector3(Screen.width * 1.2f, -Screen.height * 1.2f);
					playerIgnoreInput[c] = true;
				}
			}
		}
		
		// Class box positions
		float visualWidth = classDamageBox[screen].width / parentWidth;
		// Stat rows start 0.3 of the height down with three or four players, and 0.1 down
		// otherwise.
		float visualStartPositionFraction = (numPlayers > 2) ? 0.3f : 0.1f;
		float visualHeight = classDamageBox[screen].height / parentHeight;
		// Even screens are laid out from the left edge. Each widget is first placed outside that
		// edge and then tweened in.
		if (screen % 2 == 0) {
			// A negative horizontal fraction equal to the box's own width fraction puts its start
			// point one width outside the left edge.
			classDamageBox[screen].positionFromTopLeft (visualStartPositionFraction, -visualWidth);
			classThrowSpeedBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight, -visualWidth);
			classSprintBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight * 2.0f, -visualWidth);
			classMoveSpeedBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight * 3.0f, -visualWidth);
			classHealthBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight * 4.0f, -visualWidth);
			// With more than two players the ability boxes start two widths out, at rows -2 and +2
			// relative to the first stat row. Otherwise they start at rows 5 and 7. For example,
			// with a start of 0.3 and a visualHeight of 0.05, row -2 lands at 0.2.
			classDefensiveAbilityBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight * ((numPlayers > 2) ? -2 : 5),
			                                                    -visualWidth * ((numPlayers > 2) ? 2 : 1));
			classOffensiveAbilityBox[screen].positionFromTopLeft (visualStartPositionFraction + visualHeight * ((numPlayers > 2) ? 2 : 7),
			                                                    -visualWidth * ((numPlayers > 2) ? 2 : 1));
			
			// The selected class icon starts one icon height above the first stat row.
			classIconBackground[screen, playerClass[controller]].positionFromTopLeft (visualStartPositionFraction - (classIconBackground[screen, playerClass[controller]].height / parentHeight), -visualWidth);
			
			// The three buttons start at 0.2, 0.4 and 0.6 of the height, 1.5 widths outside the
			// edge.
			classButton[screen].positionFromTopLeft (0.2f, -((classButton[screen].width / parentWidth) * 1.5f));
			controlsButton[screen].positionFromTopLeft (0.4f, -((controlsButton[screen].width / parentWidth) * 1.5f));
			readyButton[screen].positionFromTopLeft (0.6f, -((readyButton[screen].width / parentWidth) * 1.5f));
			
			// Each button uses two tweens: 0.4 s in to 0.1 × parentWidth (three or four players)
			// or 0.2 × parentWidth, then 0.2 s back to half that. With a parentWidth of 1000 and
			// four players, that is 100 and then 50. The last arguments, 1.6, 1.7 and 1.8, differ
			// per button so the buttons arrive one after another.
			classButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.1f : 0.2f), classButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.6f).onComplete = () => {
				classButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.05f : 0.1f), classButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			controlsButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.1f : 0.2f), controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.7f).onComplete = () => {
				controlsButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.05f : 0.1f), controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			readyButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.1f : 0.2f), readyButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.8f).onComplete = () => {
				readyButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.05f : 0.1f), readyButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			// The ready label is reset to blue whenever a screen is claimed.
			readyText[screen].setColorForAllLetters (Color.blue);
			
			// The icon ends 0.825 of the width across, minus its own width. Its y is negative
			// (-0.125 or -0.0125 of the height) because local y is measured downward as negative
			// here.
			classIconBackground[screen, playerClass[controller]].positionTo (1.0f, new Vector3(0.825f * parentWidth - classIconBackground[screen, playerClass[controller]].width, -parentHeight * ((numPlayers > 2) ? 0.125f : 0.0125f)), Easing.Quartic.easeOut, 0.8f);
			// This onComplete is the only point where ClaimScreen re-enables the controller's
			// input, after shrinking its cursor for three or four players and moving the cursor
			// onto the class button. Input therefore stays blocked until the claim button has
			// fully left.
			claimScreenButton[screen].positionTo (0.5f, new Vector3(-claimScreenButton[screen].width * 1.5f, claimScreenButton[screen].localPosition.y), Easing.Quartic.easeIn, 0.4f).onComplete = () => {
				if (numPlayers > 2) {
					CursorScale (cursor[controller], Screen.width * 0.015f);
				}
				CursorPosition (controller, classButton[screen], false, false);
				playerIgnoreInput[controller] = false;
			};
		} else {
			// Mirror of the even-screen layout, measured from the right edge.
			classDamageBox[screen].positionFromTopRight (visualStartPositionFraction, -visualWidth);
			classThrowSpeedBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight, -visualWidth);
			classSprintBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight * 2.0f, -visualWidth);
			classMoveSpeedBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight * 3.0f, -visualWidth);
			classHealthBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight * 4.0f, -visualWidth);
			// On odd screens the ability boxes start at rows 0 and 4 in the three-or-four-player
			// layout, unlike rows -2 and 2 on even screens. Only their final tween targets below
			// are shared.
			classDefensiveAbilityBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight * ((numPlayers > 2) ? 0 : 5),
			                                                     -visualWidth * ((numPlayers > 2) ? 2 : 1));
			classOffensiveAbilityBox[screen].positionFromTopRight (visualStartPositionFraction + visualHeight * ((numPlayers > 2) ? 4 : 7),
			                                                     -visualWidth * ((numPlayers > 2) ? 2 : 1));
			
			classIconBackground[screen, playerClass[controller]].positionFromTopRight (visualStartPositionFraction - (classIconBackground[screen, playerClass[controller]].height / parentHeight), -visualWidth);
			
			classButton[screen].positionFromTopRight (0.2f, -((classButton[screen].width / parentWidth) * 1.5f));
			controlsButton[screen].positionFromTopRight (0.4f, -((controlsButton[screen].width / parentWidth) * 1.5f));
			readyButton[screen].positionFromTopRight (0.6f, -((readyButton[screen].width / parentWidth) * 1.5f));
			
			// Targets are 0.9 or 0.8 of the width minus classButton's width, then 0.95 or 0.9
			// minus that width. Subtracting the width makes the right edge of the button land at
			// the stated fraction.
			classButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.9f : 0.8f) - classButton[screen].width, classButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.6f).onComplete = () => {
				classButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.95f : 0.9f) - classButton[screen].width, classButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			controlsButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.9f : 0.8f) - classButton[screen].width, controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.7f).onComplete = () => {
				controlsButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.95f : 0.9f) - classButton[screen].width, controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			readyButton[screen].positionTo (0.4f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.9f : 0.8f) - classButton[screen].width, readyButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.8f).onComplete = () => {
				readyButton[screen].positionTo (0.2f, new Vector3(parentWidth * ((numPlayers > 2) ? 0.95f : 0.9f) - classButton[screen].width, readyButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			readyText[screen].setColorForAllLetters (Color.blue);
			
			// The icon ends 0.175 of the width across, mirroring the 0.825 used on the left side.
			classIconBackground[screen, playerClass[controller]].positionTo (1.0f, new Vector3(parentWidth * 0.175f, -parentHeight * ((numPlayers > 2) ? 0.125f : 0.0125f)), Easing.Quartic.easeOut, 0.8f);
			// The claim button exits half its width past the right edge. Its onComplete unlocks
			// input exactly as on the left side.
			claimScreenButton[screen].positionTo (0.5f, new Vector3(parentWidth + claimScreenButton[screen].width * 0.5f, claimScreenButton[screen].localPosition.y), Easing.Quartic.easeIn, 0.4f).onComplete = () => {
				if (numPlayers > 2) {
					CursorScale (cursor[controller], Screen.width * 0.015f);
				}
				CursorPosition (controller, classButton[screen], false, false);
				playerIgnoreInput[controller] = false;
			};
		}
		
		// Class Stats
		float xDestination = (playerScreen[controller] % 2 == 0) ? parentWidth * 0.95f - classDamageBox[screen].width : parentWidth * 0.05f, yDestination = visualStartPositionFraction;
		// The vertical fraction becomes a local y by multiplying it by -parentHeight, so 0.3 with
		// a height of 720 gives -216. Even screens put the stat column at 0.95 of the width minus
		// a box width, and odd screens at 0.05.
		yDestination *= -parentHeight;
		// Rows stack down by classDamageBox's height, and each row's last argument rises by 0.1
		// from 0.9, so rows arrive top to bottom.
		classDamageBox[screen].positionTo (1.0f, new Vector3(xDestination, yDestination), Easing.Quartic.easeOut, 0.9f);
		classThrowSpeedBox[screen].positionTo (1.0f, new Vector3(xDestination, yDestination - classDamageBox[screen].height), Easing.Quartic.easeOut, 1.0f);
		classSprintBox[screen].positionTo (1.0f, new Vector3(xDestination, yDestination - classDamageBox[screen].height * 2.0f), Easing.Quartic.easeOut, 1.1f);
		classMoveSpeedBox[screen].positionTo (1.0f, new Vector3(xDestination, yDestination - classDamageBox[screen].height * 3.0f), Easing.Quartic.easeOut, 1.2f);
		classHealthBox[screen].positionTo (1.0f, new Vector3(xDestination, yDestination - classDamageBox[screen].height * 4.0f), Easing.Quartic.easeOut, 1.3f);
		// With more than two players the ability boxes sit beside the column. Odd screens shift
		// them right by one damage-box width, and even screens shift them left by their own width.
		// Subtracting height × -2 places the defensive box two rows above the start; with -216 and
		// a height of 40 that gives -136. With two or fewer players they sit at rows 5 and 7 under
		// the column.
		classDefensiveAbilityBox[screen].positionTo (1.0f, new Vector3(xDestination + ((numPlayers > 2) ? ((screen % 2 == 1) ? classDamageBox[screen].width : -classDefensiveAbilityBox[screen].width) : 0.0f),
		                                                               yDestination - classDamageBox[screen].height * ((numPlayers > 2) ? -2 : 5)), Easing.Quartic.easeOut, 1.4f);
		classOffensiveAbilityBox[screen].positionTo (1.0f, new Vector3(xDestination + ((numPlayers > 2) ? ((screen % 2 == 1) ? classDamageBox[screen].width : -classOffensiveAbilityBox[screen].width) : 0.0f),
		                                                               yDestination - classDamageBox[screen].height * ((numPlayers > 2) ? 2 : 7)), Easing.Quartic.easeOut, 1.5f);
		// Stat contents are refreshed for the controller's current class after the layout is set.
		UpdateClassStats (controller, playerClass[controller]);
	}

	/// <summary>
	/// Releases a controller's screen. With more than one player, the controller goes back to
	/// choosing a screen with input enabled straight away, unlike ClaimScreen.
	/// </summary>
	private void UnclaimScreen (int controller) {
		// We can't unclaim a screen if we're in singleplayer
		if (numPlayers == 1) {
			CancelNumberOfPlayers ();
			return;
		}

		// Data
		playerState[controller] = PLAYER_STATE_CHOOSE_SCREEN;
		playerIgnoreInput[controller] = false;
		// The spot is cleared before counting, so the count reflects the state after this release.
		spotTaken[playerScreen[controller]] = false;
		// The screen index is saved here because playerScreen is reset to -1 further down, while
		// the visual code still needs it.
		int screen = playerScreen[controller];
		int numClaimed = 0;
		for (int c = 0; c < 4; c++) {
			if (spotTaken[c]) {
				numClaimed++;
			}
		}
		// A count of numPlayers - 1 means the roster was full before this release, so the
		// controllers that ClaimScreen parked get their cursors and input back. This controller
		// still holds its screen at this point, so the playerScreen < 0 check skips it.
		if (numClaimed == numPlayers - 1) {
			for (int c = 0; c < 4; c++) {
				if (playerScreen[c] < 0) {
					CursorPosition (c, centerClaimNodeButton, true, true);
					playerIgnoreInput[c] = false;
				}
			}
		}
		// Setting -1 marks the controller as having no screen, which is the value the < 0 checks
		// above rely on.
		playerScreen[controller] = -1;

		// Visual
		if (screen % 2 == 0) {
			// Widgets slide out past their own edge over one second. The stat boxes carry delays
			// from 0.6 on the top row down to none on the offensive box, so the lowest box leaves
			// first, and the icon follows at 0.7.
			classButton[screen].positionTo (1.0f,
			                              new Vector3 (-classButton[screen].width, classButton[screen].localPosition.y),
			                              Easing.Quartic.easeIn);
			controlsButton[screen].positionTo (1.0f,
			                                 new Vector3 (-controlsButton[screen].width, controlsButton[screen].localPosition.y),
			                                 Easing.Quartic.easeIn);
			readyButton[screen].positionTo (1.0f,
			                              new Vector3 (-readyButton[screen].width, readyButton[screen].localPosition.y),
			                              Easing.Quartic.easeIn);
			
			classDamageBox[screen].positionTo (1.0f,
			                                 new Vector3 (-classDamageBox[screen].width, classDamageBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.6f);
			classThrowSpeedBox[screen].positionTo (1.0f,
			                                     new Vector3 (-classThrowSpeedBox[screen].width, classThrowSpeedBox[screen].localPosition.y),
			                                     Easing.Quartic.easeIn, 0.5f);
			classSprintBox[screen].positionTo (1.0f,
			                                 new Vector3 (-classSprintBox[screen].width, classSprintBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.4f);
			classMoveSpeedBox[screen].positionTo (1.0f,
			                                    new Vector3 (-classMoveSpeedBox[screen].width, classMoveSpeedBox[screen].localPosition.y),
			                                    Easing.Quartic.easeIn, 0.3f);
			classHealthBox[screen].positionTo (1.0f,
			                                 new Vector3 (-classHealthBox[screen].width, classHealthBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.2f);
			classDefensiveAbilityBox[screen].positionTo (1.0f,
			                                           new Vector3 (-classDefensiveAbilityBox[screen].width, classDefensiveAbilityBox[screen].localPosition.y),
			                                           Easing.Quartic.easeIn, 0.1f);
			classOffensiveAbilityBox[screen].positionTo (1.0f,
			                                           new Vector3 (-classOffensiveAbilityBox[screen].width, classOffensiveAbilityBox[screen].localPosition.y),
			                                           Easing.Quartic.easeIn);
			
			classIconBackground[screen, playerClass[controller]].positionTo (1.0f,
			                                                         new Vector3 (-classIconBackground[screen, playerClass[controller]].width, classIconBackground[screen, playerClass[controller]].localPosition.y),
			                                                         Easing.Quartic.easeIn, 0.7f);
			
			// The claim button is placed one width outside the left edge and centred vertically:
			// 0.5 minus half its height fraction. A height of 80 in 720 gives about 0.444.
			claimScreenButton[screen].positionFromTopLeft (0.5f - claimScreenButton[screen].height * 0.5f / parentHeight, -claimScreenButton[screen].width / parentWidth);
			// Same two-stage entry as the class buttons: in to 0.2 of the width, then back to 0.1,
			// with a last argument of 1.5.
			claimScreenButton[screen].positionTo (0.4f, new Vector3(parentWidth * 0.2f, claimScreenButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.5f).onComplete = () => {
				claimScreenButton[screen].positionTo (0.2f, new Vector3(parentWidth * 0.1f, claimScreenButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
		} else {
			classButton[screen].positionTo (1.0f,
			                              new Vector3 (parentWidth + classButton[screen].width, classButton[screen].localPosition.y),
			                              Easing.Quartic.easeIn);
			controlsButton[screen].positionTo (1.0f,
			                                 new Vector3 (parentWidth + controlsButton[screen].width, controlsButton[screen].localPosition.y),
			                                 Easing.Quartic.easeIn);
			readyButton[screen].positionTo (1.0f,
			                              new Vector3 (parentWidth + readyButton[screen].width, readyButton[screen].localPosition.y),
			                              Easing.Quartic.easeIn);
			
			classDamageBox[screen].positionTo (1.0f,
			                                 new Vector3 (parentWidth + classDamageBox[screen].width, classDamageBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.6f);
			classThrowSpeedBox[screen].positionTo (1.0f,
			                                     new Vector3 (parentWidth + classThrowSpeedBox[screen].width, classThrowSpeedBox[screen].localPosition.y),
			                                     Easing.Quartic.easeIn, 0.5f);
			classSprintBox[screen].positionTo (1.0f,
			                                 new Vector3 (parentWidth + classSprintBox[screen].width, classSprintBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.4f);
			classMoveSpeedBox[screen].positionTo (1.0f,
			                                    new Vector3 (parentWidth + classMoveSpeedBox[screen].width, classMoveSpeedBox[screen].localPosition.y),
			                                    Easing.Quartic.easeIn, 0.3f);
			classHealthBox[screen].positionTo (1.0f,
			                                 new Vector3 (parentWidth + classHealthBox[screen].width, classHealthBox[screen].localPosition.y),
			                                 Easing.Quartic.easeIn, 0.2f);
			classDefensiveAbilityBox[screen].positionTo (1.0f,
			                                           new Vector3 (parentWidth + classDefensiveAbilityBox[screen].width, classDefensiveAbilityBox[screen].localPosition.y),
			                                           Easing.Quartic.easeIn, 0.1f);
			classOffensiveAbilityBox[screen].positionTo (1.0f,
			                                           new Vector3 (parentWidth + classOffensiveAbilityBox[screen].width, classOffensiveAbilityBox[screen].localPosition.y),
			                                           Easing.Quartic.easeIn);
			
			classIconBackground[screen, playerClass[controller]].positionTo (1.0f,
			                                                               new Vector3 (parentWidth + classIconBackground[screen, playerClass[controller]].width, classIconBackground[screen, playerClass[controller]].localPosition.y),
			                                                               Easing.Quartic.easeIn, 0.7f);
			
			// Mirror on the right, targeting 0.8 and then 0.9 of the width minus the button's
			// width.
			claimScreenButton[screen].positionFromTopRight (0.5f - claimScreenButton[screen].height * 0.5f / parentHeight, -claimScreenButton[screen].width / parentWidth);
			claimScreenButton[screen].positionTo (0.4f, new Vector3(parentWidth * 0.8f - claimScreenButton[screen].width, claimScreenButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.5f).onComplete = () => {
				claimScreenButton[screen].positionTo (0.2f, new Vector3(parentWidth * 0.9f - claimScreenButton[screen].width, claimScreenButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
		}
		
		// Player
		CursorScale (cursor[controller], Screen.width * 0.025f);
		// The cursor is restored to the larger 0.025 × Screen.width scale, replacing the 0.015
		// scale set for three or four players, and returned to the centre claim node.
		CursorPosition (controller, centerClaimNodeButton, true, true);
		// This undoes the red bounce that ClaimScreen started on this screen's claim text.
		claimScreenText[screen].color = Color.blue;
	}
}
