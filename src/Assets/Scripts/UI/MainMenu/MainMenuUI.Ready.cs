/*
 * Drives one player's panel in the split-screen main menu through three moves: leaving the
 * controls options, marking ready and taking ready back. Every method works on the per-controller
 * arrays playerState, playerIgnoreInput and playerScreen. The panel index from playerScreen
 * selects that player's widgets in the per-screen arrays. Even panel indices lay out from the left
 * edge and odd ones mirror to the right. Tween completion callbacks re-enable input and restore
 * the cursor. The menu moves on to choosing a game type only once the ready count reaches
 * numPlayers.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Returns a player from the controls options to the main screen. It hides the option widgets,
	/// places the class stat boxes and three menu buttons just outside the panel edge, then tweens
	/// them back in with staggered delays.
	/// </summary>
	private void CancelControls(int controller)
	{
		playerState[controller] = PLAYER_STATE_MAIN_SCREEN;
		// Input stays blocked until the options finish moving, and a completion callback below
		// clears this flag.
		playerIgnoreInput[controller] = true;
				
		int screen = playerScreen[controller];
		
		// Picks which way the options leave. On panel 2 or 3, or on panel 1 with two or fewer
		// players, they drop to -parentHeight. On any other panel they move to twice their own
		// height.
		if (screen >= 2 || (numPlayers <= 2 && screen == 1)) //if controls got moved up, move controls back down
		{
			// The callback sits on this button, which finishes at 1.4 s (0.4 s delay plus 1 s). It
			// moves the cursor to the controls button only if the player is still on the main
			// screen, and it frees input in either case.
			autoLookAheadButton[screen].positionTo(1f, new Vector3(autoLookAheadButton[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0.4f).onComplete = delegate {
				if (playerState[controller] == PLAYER_STATE_MAIN_SCREEN) {
					CursorPosition(controller, controlsButton[screen], false, false);
				}
				playerIgnoreInput[controller] = false;
			};
			autoLookAheadStateButton[screen].positionTo(1f, new Vector3(autoLookAheadStateButton[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0.4f);
			lockonDirectionOverrideButton[screen].positionTo(1f, new Vector3(lockonDirectionOverrideButton[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0.2f);
			lockonDirectionOverrideStateButton[screen].positionTo(1f, new Vector3(lockonDirectionOverrideStateButton[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0.2f);
			targetDistanceControlButton[screen].positionTo(1f, new Vector3(targetDistanceControlButton[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0f);
			targetDistanceControlBox[screen].positionTo(1f, new Vector3(targetDistanceControlBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0f);
			controlsDescriptionBox[screen].positionTo(1f, new Vector3(controlsDescriptionBox[screen].localPosition.x, -parentHeight), Easing.Quartic.easeIn, 0.6f);
		}
		else
		{
			autoLookAheadButton[screen].positionTo(1f, new Vector3(autoLookAheadButton[screen].localPosition.x, autoLookAheadButton[screen].height * 2f), Easing.Quartic.easeIn); //move options list back down
			autoLookAheadStateButton[screen].positionTo(1f, new Vector3(autoLookAheadStateButton[screen].localPosition.x, autoLookAheadStateButton[screen].height * 2f), Easing.Quartic.easeIn);
			lockonDirectionOverrideButton[screen].positionTo(1f, new Vector3(lockonDirectionOverrideButton[screen].localPosition.x, lockonDirectionOverrideButton[screen].height * 2f), Easing.Quartic.easeIn, 0.2f);
			lockonDirectionOverrideStateButton[screen].positionTo(1f, new Vector3(lockonDirectionOverrideStateButton[screen].localPosition.x, lockonDirectionOverrideStateButton[screen].height * 2f), Easing.Quartic.easeIn, 0.2f);
			targetDistanceControlButton[screen].positionTo(1f, new Vector3(targetDistanceControlButton[screen].localPosition.x, targetDistanceControlButton[screen].height * 2f), Easing.Quartic.easeIn, 0.4f);
			// In this branch the callback sits on the target distance box, which also ends at 1.4
			// s. The description box, with a 0.6 s delay, finishes after input has returned.
			targetDistanceControlBox[screen].positionTo(1f, new Vector3(targetDistanceControlBox[screen].localPosition.x, targetDistanceControlBox[screen].height * 2f), Easing.Quartic.easeIn, 0.4f).onComplete = delegate {
				if (playerState[controller] == PLAYER_STATE_MAIN_SCREEN) {
					CursorPosition(controller, controlsButton[screen], false, false);
				}
				playerIgnoreInput[controller] = false;
			};
			controlsDescriptionBox[screen].positionTo(1f, new Vector3(controlsDescriptionBox[screen].localPosition.x, controlsDescriptionBox[screen].height * 2f), Easing.Quartic.easeIn, 0.6f);
		}

		// Both values are fractions of the parent: boxSpacing is the damage box width over
		// parentWidth, and boxWidth is its height over parentHeight.
		float boxSpacing = classDamageBox[screen].width / parentWidth;
		
		// Fraction from the top where the stat column begins: 0.3 with more than two players, 0.1
		// otherwise.
		float boxStartX = numPlayers > 2 ? 0.3f : 0.1f;
		float boxWidth = classDamageBox[screen].height / parentHeight;
		
		if (screen % 2 == 0) //if division started on left-hand side
		{
			// the % width or height is how you get the position based on width or height of the specific screen
			//get local positions of things on left-hand side initially
			classDamageBox[screen].positionFromTopLeft(boxStartX, -boxSpacing);
			// Each box steps down by one damage-box height fraction and starts one box width
			// outside the edge. For example, boxStartX 0.1 and boxWidth 0.05 put the health box at
			// 0.1 + 0.05 × 4 = 0.3.
			classThrowSpeedBox[screen].positionFromTopLeft(boxStartX + boxWidth * 1, -boxSpacing);
			classSprintBox[screen].positionFromTopLeft(boxStartX + boxWidth * 2, -boxSpacing);
			classMoveSpeedBox[screen].positionFromTopLeft(boxStartX + boxWidth * 3, -boxSpacing);
			classHealthBox[screen].positionFromTopLeft(boxStartX + boxWidth * 4, -boxSpacing);
			// With more than two players the ability boxes start at twice the side offset and rows
			// -2 and 2. With fewer they take rows 5 and 7, leaving row 6 empty.
			classDefensiveAbilityBox[screen].positionFromTopLeft(boxStartX + boxWidth * (numPlayers > 2 ? -2 : 5), -boxSpacing * (numPlayers > 2 ? 2 : 1));
			classOffensiveAbilityBox[screen].positionFromTopLeft(boxStartX + boxWidth * (numPlayers > 2 ? 2 : 7), -boxSpacing * (numPlayers > 2 ? 2 : 1));
			classIconBackground[screen, playerClass[controller]].positionFromTopLeft(boxStartX - classIconBackground[screen, playerClass[controller]].height / parentHeight, -boxSpacing);
			// The buttons start 20%, 40% and 60% down, one and a half of their own widths outside
			// the edge.
			classButton[screen].positionFromTopLeft(0.2f, -(classButton[screen].width / parentWidth) * 1.5f);
			controlsButton[screen].positionFromTopLeft(0.4f, -(controlsButton[screen].width / parentWidth) * 1.5f);
			readyButton[screen].positionFromTopLeft(0.6f, -(readyButton[screen].width / parentWidth) * 1.5f);
			
			// Each button slides to 20% of the parent width (10% with more than two players), and
			// its callback eases it back to 10% (5%). On panel 3, or on panel 1 with two or fewer
			// players, the class button enters at 1.8 s and the ready button at 2 s. Other panels
			// reverse this, and the controls button always enters at 1.9 s.
			classButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.1f : 0.2f), classButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, screen > 2 || (numPlayers <= 2 && screen == 1) ? 1.8f : 2f).onComplete = delegate {
				classButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), classButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			controlsButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.1f : 0.2f), controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.9f).onComplete = delegate {
				controlsButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			readyButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.1f : 0.2f), readyButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, screen > 2 || (numPlayers <= 2 && screen == 1) ? 2f : 1.8f).onComplete = delegate {
				readyButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), readyButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			// The class icon crosses to 82.5% of the parent width minus its own width, just below
			// the top.
			classIconBackground[screen, playerClass[controller]].positionTo(1f, new Vector3 (0.825f * parentWidth - classIconBackground[screen, playerClass[controller]].width, - parentHeight * (numPlayers > 2 ? 0.125f : 0.0125f)), Easing.Quartic.easeOut, 1.2f);
		}
		else //if division started on right-hand side
		{
			//get local positions of things on right-hand side initially
			classDamageBox[screen].positionFromTopRight(boxStartX, -boxSpacing);
			classThrowSpeedBox[screen].positionFromTopRight(boxStartX + boxWidth * 1, -boxSpacing);
			classSprintBox[screen].positionFromTopRight(boxStartX + boxWidth * 2, -boxSpacing);
			classMoveSpeedBox[screen].positionFromTopRight(boxStartX + boxWidth * 3, -boxSpacing);
			classHealthBox[screen].positionFromTopRight(boxStartX + boxWidth * 4, -boxSpacing);
			classDefensiveAbilityBox[screen].positionFromTopRight(boxStartX + boxWidth * (numPlayers > 2 ? 0 : 5), -boxSpacing * (numPlayers > 2 ? 2 : 1));
			classOffensiveAbilityBox[screen].positionFromTopRight(boxStartX + boxWidth * (numPlayers > 2 ? 4 : 7), -boxSpacing * (numPlayers > 2 ? 2 : 1));
			classIconBackground[screen, playerClass[controller]].positionFromTopRight(boxStartX - classIconBackground[screen, playerClass[controller]].height / parentHeight, -boxSpacing);
			classButton[screen].positionFromTopRight(0.2f, -(classButton[screen].width / parentWidth) * 1.5f);
			controlsButton[screen].positionFromTopRight(0.4f, -(controlsButton[screen].width / parentWidth) * 1.5f);
			readyButton[screen].positionFromTopRight(0.6f, -(readyButton[screen].width / parentWidth) * 1.5f);
			
			// Mirrored targets are 80% (90% with more than two players) of the width minus
			// classButton's width, settling at 90% (95%) minus that same width.
			classButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width, classButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, screen > 2 || (numPlayers <= 2 && screen == 1) ? 1.8f : 2f).onComplete = delegate {
				classButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - classButton[screen].width, classButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			controlsButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width, controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, 1.9f).onComplete = delegate {
				controlsButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - classButton[screen].width, controlsButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			readyButton[screen].positionTo(0.4f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.9f : 0.8f) - classButton[screen].width, readyButton[screen].localPosition.y), Easing.Sinusoidal.easeOut, screen > 2 || (numPlayers <= 2 && screen == 1) ? 2f : 1.8f).onComplete = delegate {
				readyButton[screen].positionTo(0.2f, new Vector3 (parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - classButton[screen].width, readyButton[screen].localPosition.y), Easing.Sinusoidal.easeIn);
			};
			// The mirrored icon target is 17.5% of the parent width.
			classIconBackground[screen, playerClass[controller]].positionTo(1f, new Vector3 (0.175f * parentWidth, - parentHeight * (numPlayers > 2 ? 0.125f : 0.0125f)), Easing.Quartic.easeOut, 1.2f);
		}

		// From here both variables hold pixels: boxSpacing becomes the column's top y and
		// boxStartX its x. For example, boxStartX 0.1 gives y = -0.1 × parentHeight. They must
		// change only after the start positions above have been set.
		boxSpacing = -parentHeight * boxStartX;
		// On even panels the column's right edge sits at 95% of the width. On odd panels its left
		// edge sits at 5%.
		boxStartX = playerScreen[controller] % 2 == 0 ? parentWidth * 0.95f - classDamageBox[screen].width : parentWidth * 0.05f;
 		
		// Boxes settle into a column one damage-box height apart, each starting 0.1 s after the
		// one above it, from 1.3 s to 1.9 s.
		classDamageBox[screen].positionTo(1f, new Vector3 (boxStartX, boxSpacing), Easing.Quartic.easeOut, 1.3f);
		classThrowSpeedBox[screen].positionTo(1f, new Vector3(boxStartX, boxSpacing - classDamageBox[screen].height), Easing.Quartic.easeOut, 1.4f);
		classSprintBox[screen].positionTo(1f, new Vector3(boxStartX, boxSpacing - classDamageBox[screen].height * 2), Easing.Quartic.easeOut, 1.5f);
		classMoveSpeedBox[screen].positionTo(1f, new Vector3(boxStartX, boxSpacing - classDamageBox[screen].height * 3), Easing.Quartic.easeOut, 1.6f);
		classHealthBox[screen].positionTo(1f, new Vector3(boxStartX, boxSpacing - classDamageBox[screen].height * 4), Easing.Quartic.easeOut, 1.7f);
		// With more than two players the ability boxes sit beside the column. On odd panels they
		// go to its right; on even panels they go left by their own width. They sit two rows above
		// the top (the -2 multiplier) and two rows below it. With fewer players they stay in the
		// column at rows 5 and 7.
		classDefensiveAbilityBox[screen].positionTo(1f, new Vector3(boxStartX + (numPlayers > 2 ? (screen % 2 == 1 ? classDamageBox[screen].width : -classDefensiveAbilityBox[screen].width) : 0f), boxSpacing - classDamageBox[screen].height * (numPlayers > 2 ? -2 : 5)), Easing.Quartic.easeOut, 1.8f);
		classOffensiveAbilityBox[screen].positionTo(1f, new Vector3(boxStartX + (numPlayers > 2 ? (screen % 2 == 1 ? classDamageBox[screen].width : -classOffensiveAbilityBox[screen].width) : 0f), boxSpacing - classDamageBox[screen].height * (numPlayers > 2 ? 2 : 7)), Easing.Quartic.easeOut, 1.9f);
	}
	
	/// <summary>
	/// Marks the controller ready and gathers its three buttons onto the ready button, then into
	/// the panel's vertical middle. Once the ready count reaches numPlayers, it switches the menu
	/// to choosing a game type.
	/// </summary>
	private void PlayerReady(int controller)
	{
		playerState[controller] = PLAYER_STATE_READY;
		// Input stays blocked while the player is ready, and PlayerUnready clears it.
		playerIgnoreInput[controller] = true;
		
		StartCoroutine(BounceColor(readyText[playerScreen[controller]], 21, Color.red));
		// The class and controls buttons first slide onto the ready button's position with z
		// raised by 2. They then drop to a y of -parentHeight × 0.5 plus half the class button's
		// height.
		classButton[playerScreen[controller]].positionTo(1f, readyButton[playerScreen[controller]].localPosition + new Vector3(0f, 0f, 2f), Easing.Quintic.easeOut).onComplete = delegate {
			classButton[playerScreen[controller]].positionTo(0.5f, new Vector3(classButton[playerScreen[controller]].localPosition.x, -parentHeight * 0.5f + classButton[playerScreen[controller]].height * 0.5f, 2f), Easing.Quintic.easeOut);
		};
		controlsButton[playerScreen[controller]].positionTo(1f, readyButton[playerScreen[controller]].localPosition + new Vector3(0f, 0f, 2f), Easing.Quintic.easeOut).onComplete = delegate {
			controlsButton[playerScreen[controller]].positionTo(0.5f, new Vector3(classButton[playerScreen[controller]].localPosition.x, -parentHeight * 0.5f + classButton[playerScreen[controller]].height * 0.5f, 2f), Easing.Quintic.easeOut);
		};
		// Tweening the ready button to its current position makes a 1 s pause, so its own drop
		// starts when the other two arrive. Its final z is 0.
		readyButton[playerScreen[controller]].positionTo(1f, readyButton[playerScreen[controller]].localPosition, Easing.Linear.easeInOut).onComplete = delegate {
			readyButton[playerScreen[controller]].positionTo(0.5f, new Vector3(classButton[playerScreen[controller]].localPosition.x, -parentHeight * 0.5f + classButton[playerScreen[controller]].height * 0.5f), Easing.Quintic.easeOut);
		};
		
		int numPlayersReady = 0;
		
		// All four slots are counted whatever numPlayers is, so playerState needs at least four
		// entries.
		for (int i = 0; i < 4; i++)
		{
			if (playerState[i] == PLAYER_STATE_READY) 
			{
				numPlayersReady++;
			}
		}
		
		// For example, with three players and two ready, the method returns here and the menu
		// state is unchanged.
		if (numPlayersReady < numPlayers)
		{
			return;
		}

		menuState = STATE_GAME_MODE;
		
		// The controller that readied last is the one passed on.
		EnterChooseGameType(controller);
	}
	
	/// <summary>
	/// Undoes PlayerReady: the controller returns to the main screen and gets input back at once.
	/// Its ready text turns blue, and its buttons tween back to rows 20%, 40% and 60% down.
	/// </summary>
	private void PlayerUnready(int controller)
	{
		playerState[controller] = PLAYER_STATE_MAIN_SCREEN;
		playerIgnoreInput[controller] = false;
		readyText[playerScreen[controller]].color = Color.blue;
		
		// The x targets match where CancelControls lets the buttons settle. On even panels that is
		// 10% (5% with more than two players) from the left. On odd panels it is 90% (95%) minus
		// each button's width.
		if (playerScreen[controller] % 2 == 0)
		{
			classButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), -parentHeight * 0.2f), Easing.Quintic.easeOut);
			controlsButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), -parentHeight * 0.4f), Easing.Quintic.easeOut);
			readyButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.05f : 0.1f), -parentHeight * 0.6f), Easing.Quintic.easeOut);
		}
		else
		{
			classButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - classButton[playerScreen[controller]].width, -parentHeight * 0.2f), Easing.Quintic.easeOut);
			controlsButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - controlsButton[playerScreen[controller]].width, -parentHeight * 0.4f), Easing.Quintic.easeOut);
			readyButton[playerScreen[controller]].positionTo(0.5f, new Vector3(parentWidth * (numPlayers > 2 ? 0.95f : 0.9f) - readyButton[playerScreen[controller]].width, -parentHeight * 0.6f), Easing.Quintic.easeOut);
		}
	}
}
