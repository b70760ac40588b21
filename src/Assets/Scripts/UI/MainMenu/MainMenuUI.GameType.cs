/*
 * Runs the menu transition into and out of the game-settings phase by starting tweens.
 * EnterChooseGameType slides the per-screen class panels off to the sides and fades the page
 * dividers. It then brings in the round-type settings controls on staggered delays.
 * CancelChooseGameType sends those controls back off screen, restores the dividers, and returns
 * each player slot to its claimed screen or a cursor. Both methods read the shared fields
 * numPlayers, playerScreen, spotTaken, playerIgnoreInput, parentWidth and parentHeight, and
 * EnterChooseGameType also writes playerState.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Enters the choose game type. Animations that begin the process of letting the user select game settings.
	/// </summary>
	/// <param name="enteringPlayer">Entering player.</param>
	private void EnterChooseGameType(int enteringPlayer)
	{
		// Hardcoded this so when someone selects Start - any player can mess around with settings.
		enteringPlayer = 0;
		
		// Because enteringPlayer was forced to 0, only player 0's input flag and state change
		// here; the other slots keep whatever values they had.
		playerIgnoreInput[enteringPlayer] = false;
		playerState[enteringPlayer] = PLAYER_STATE_CHOOSE_GAME_TYPE;
			
		// The label for the current player count turns grey on entry and red on cancel; with three
		// players the unclaimed claim buttons are also sent away.
		if(numPlayers == 2)
		{
			twoPlayersText.colorTo(1f, Color.gray, Easing.Linear.easeInOut, 0.5f, true);
		}
		else if(numPlayers == 3)
		{
			threePlayersText.colorTo(1f, Color.gray, Easing.Linear.easeInOut, 0.5f, true);
			
			for(int i = 0; i < 4; i++)
			{
				if(!spotTaken[i])
				{
					// Even indices are left-column screens and leave past the left edge by their
					// own width; odd indices leave past the right edge at parentWidth.
					if((i) % 2 == 0)
						claimScreenButton[i].positionTo(0.5f, new Vector3(-claimScreenButton[i].width, claimScreenButton[i].localPosition.y), Easing.Quintic.easeOut, 0, true);
					else
						claimScreenButton[i].positionTo(0.5f, new Vector3(parentWidth, claimScreenButton[i].localPosition.y), Easing.Quintic.easeOut, 0, true);
				}
			}
		}
		else if(numPlayers == 4)
		{
			fourPlayersText.colorTo(1f, Color.gray, Easing.Linear.easeInOut, 0.5f, true);
		}
		
		for(int i = 0; i < 4; i++)
		{
			// Even screens move left of their column and odd screens are offset by parentWidth.
			// For example, with parentWidth 640 and width 100, an even panel goes to x = -200 and
			// an odd one to x = 740.
			float parentOffset = (i % 2 == 0) ? 0 : parentWidth;
			classButton[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classButton[i].width * 2 : classButton[i].width), classButton[i].localPosition.y, 0), Easing.Quartic.easeOut, 0, true);
			controlsButton[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -controlsButton[i].width * 2 : controlsButton[i].width), controlsButton[i].localPosition.y, 0), Easing.Quartic.easeOut, 0, true);
			// This onComplete is set on each of the four ready-button tweens, so CursorPosition
			// for player 0 runs as each one finishes, after the 1s slide.
			readyButton[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -readyButton[i].width * 2 : readyButton[i].width), readyButton[i].localPosition.y, 0), Easing.Quartic.easeOut, 0, true)
				.onComplete = delegate { CursorPosition(0, numberOfRoundsButton, false, false); };
			
			// Delays rising from 0.3s to 0.9s make the stat boxes leave one after another.
			classDamageBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classDamageBox[i].width * 2 : classDamageBox[i].width), classDamageBox[i].localPosition.y, 0), Easing.Quartic.easeOut, 0.3f, true);
			classThrowSpeedBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classThrowSpeedBox[i].width * 2 : classThrowSpeedBox[i].width), classThrowSpeedBox[i].localPosition.y, 0), Easing.Quartic.easeOut, 0.4f, true);
			classSprintBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classSprintBox[i].width * 2 : classSprintBox[i].width), classSprintBox[i].localPosition.y, 0), Easing.Quartic.easeOut, 0.5f, true);
			classMoveSpeedBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classMoveSpeedBox[i].width * 2 : classMoveSpeedBox[i].width), classMoveSpeedBox[i].localPosition.y, 0), Easing.Quartic.easeOut, 0.6f, true);
			classHealthBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classHealthBox[i].width * 2 : classHealthBox[i].width), classHealthBox[i].localPosition.y, 0), Easing.Quartic.easeOut, 0.7f, true);
			// This box and the next one use a z target of 0.8f and 0.9f, where the boxes above use
			// 0.
			classDefensiveAbilityBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classDefensiveAbilityBox[i].width * 2 : classDefensiveAbilityBox[i].width), classDefensiveAbilityBox[i].localPosition.y, 0.8f), Easing.Quartic.easeOut, 0.8f, true);
			classOffensiveAbilityBox[i].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classOffensiveAbilityBox[i].width * 2 : classOffensiveAbilityBox[i].width), classOffensiveAbilityBox[i].localPosition.y, 0.9f), Easing.Quartic.easeOut, 0.9f, true);
			
			// Scans the players for the owner of screen i, and moves only that owner's chosen
			// class icon background; playerClass[j] picks the second index.
			for(int j = 0; j < 4; j++)
			{
				if(playerScreen[j] == i)
				{
					classIconBackground[i, playerClass[j]].positionTo(1f, new Vector3(parentOffset + ((i % 2 == 0) ? -classIconBackground[i, playerClass[j]].width * 2 : classIconBackground[i, playerClass[j]].width), classIconBackground[i, playerClass[j]].localPosition.y, 0.9f), Easing.Quartic.easeOut, 0.2f, true);
				}
			}
		}
		
		// Page Dividers
		verticalPageDivider.alphaTo(1f, 0f, Easing.Linear.easeInOut, 0.5f, true);
		// Both dividers fade to alpha 0 over 1s after a 0.5s delay; CancelChooseGameType sets
		// their colour back to opaque.
		horizontalPageDivider.alphaTo(1f, 0f, Easing.Linear.easeInOut, 0.5f, true);

		// The negative top fraction, height divided by Screen.height, places the box one height
		// above the top edge before it slides down to y = -(0.1 × Screen.height).
		roundTypeBox.positionFromTop(-roundTypeBox.height/Screen.height);
		roundTypeBox.positionTo(0.6f, new Vector3(roundTypeBox.position.x, -(Screen.height * 0.1f)), Easing.Quartic.easeOut, 0.85f, true);
		// The description box also starts above the screen and lands right-aligned at x =
		// Screen.width - width after 1.5s.
		roundTypeDescriptionBox.positionFromTopRight(-roundTypeDescriptionBox.height/Screen.height, 0);
		roundTypeDescriptionBox.positionTo(1f, new Vector3((Screen.width - roundTypeDescriptionBox.width), 0), Easing.Quartic.easeOut, 1.5f, true);
		
		// Buttons
		roundTypeButton_Timed.positionFromTopRight(0.225f, 1);
		// Timed and Overpower subtract their own width, so their right edges land at 30% and 45%
		// of screen width, while Stock and Zones have their left edges at 55% and 70%. On a
		// 1280-wide screen with a 150-wide Timed button, x = 384 - 150 = 234.
		roundTypeButton_Timed.positionTo(0.6f, new Vector3(((Screen.width*0.3f) - roundTypeButton_Timed.width), roundTypeButton_Timed.position.y), Easing.Quartic.easeOut, 1, true);
		roundTypeButton_Overpower.positionFromTopRight(0.225f, 1);
		roundTypeButton_Overpower.positionTo(0.6f, new Vector3(((Screen.width*0.45f) - roundTypeButton_Overpower.width), roundTypeButton_Overpower.position.y), Easing.Quartic.easeOut, 1, true);
		roundTypeButton_Stock.positionFromTopLeft(0.225f, 1);
		roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width*0.55f, roundTypeButton_Stock.position.y), Easing.Quartic.easeOut, 1, true);
		roundTypeButton_Zones.positionFromTopLeft(0.225f, 1);
		roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width*0.7f, roundTypeButton_Zones.position.y), Easing.Quartic.easeOut, 1, true);
		
		// Each settings row pairs a label whose right edge ends at 47% of screen width with a
		// value box starting at 53%. On a 1280-wide screen that is 601.6 and 678.4. Rows sit at
		// 0.4 to 0.7 of the height, and each lower row starts 0.15s later.
		numberOfRoundsButton.positionFromTopLeft(0.4f, -numberOfRoundsButton.width/Screen.width);
		numberOfRoundsButton.positionTo(0.6f, new Vector3((Screen.width*0.47f) - numberOfRoundsButton.width, numberOfRoundsButton.position.y), Easing.Quartic.easeOut, 1.15f, true);
		numberOfRoundsBox.positionFromTopLeft(0.4f, 1);
		numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width*0.53f, numberOfRoundsBox.position.y), Easing.Quartic.easeOut, 1.15f, true);
		
		amountOfRoundTypeValueButton.positionFromTopLeft(0.5f, -amountOfRoundTypeValueButton.width/Screen.width);
		amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3((Screen.width*0.47f) - amountOfRoundTypeValueButton.width, amountOfRoundTypeValueButton.position.y), Easing.Quartic.easeOut, 1.3f, true);
		amountOfRoundTypeValueBox.positionFromTopLeft(0.5f, 1);
		amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width*0.53f, amountOfRoundTypeValueBox.position.y), Easing.Quartic.easeOut, 1.3f, true);
		
		liveUpgradesButton.positionFromTopLeft(0.6f, -liveUpgradesButton.width/Screen.width);
		liveUpgradesButton.positionTo(0.6f, new Vector3((Screen.width*0.47f) - liveUpgradesButton.width, liveUpgradesButton.position.y), Easing.Quartic.easeOut, 1.45f, true);
		liveUpgradesStateButton.positionFromTopLeft(0.6f, 1);
		liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width*0.53f, liveUpgradesStateButton.position.y), Easing.Quartic.easeOut, 1.45f, true);
		
		cumulativeButton.positionFromTopLeft(0.7f, -cumulativeButton.width/Screen.width);
		cumulativeButton.positionTo(0.6f, new Vector3((Screen.width*0.47f) - cumulativeButton.width, cumulativeButton.position.y), Easing.Quartic.easeOut, 1.6f, true);
		cumulativeStateButton.positionFromTopLeft(0.7f, 1);
		cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width*0.53f, cumulativeStateButton.position.y), Easing.Quartic.easeOut, 1.6f, true);
		
		advancedOptionsButton.positionFromTopLeft(0.8f, 1);
		// Half the button's width is subtracted so it ends up centred horizontally.
		advancedOptionsButton.positionTo(0.6f, new Vector3((Screen.width*0.5f) - advancedOptionsButton.width*0.5f, advancedOptionsButton.position.y), Easing.Quartic.easeOut, 1.75f, true);
		
		roundTypeNextButton.positionFromBottom(-roundTypeNextButton.height/Screen.height);
		// The target y of -(Screen.height - height) leaves the Next button resting on the bottom
		// edge after entering from below.
		roundTypeNextButton.positionTo(0.6f, new Vector3(roundTypeNextButton.position.x, -(Screen.height - roundTypeNextButton.height)), Easing.Quartic.easeOut, 1.9f, true);
	}
	
	/// <summary>
	/// Responsible for all of the animations required to cancel to the claim screen while in the game selection phase.
	/// </summary>
	private void CancelChooseGameType()
	{
		// The menu state goes back to STATE_PLAYER_OPTIONS before any of the exit tweens start.
		menuState = STATE_PLAYER_OPTIONS;
		
		// They're no longer ready, clear out all of these game options.
		if(numPlayers == 2)
		{
			twoPlayersText.colorTo(1f, Color.red, Easing.Linear.easeInOut, 0.5f, true);
		}
		else if(numPlayers == 3)
		{
			threePlayersText.colorTo(1f, Color.red, Easing.Linear.easeInOut, 0.5f, true);
		}
		else if(numPlayers == 4)
		{
			fourPlayersText.colorTo(1f, Color.red, Easing.Linear.easeInOut, 0.5f, true);
		}
		
		// Big vertical page divider.
		verticalPageDivider.position = new Vector3(Screen.width * 0.5f - verticalPageDivider.width*0.5f, Screen.height);
		// The vertical divider is reset to full opacity because entry faded it to alpha 0; it then
		// slides from y = Screen.height to 0 over 2s.
		verticalPageDivider.color = new Color(1, 1, 1, 1);
		verticalPageDivider.positionTo(2f, new Vector3(Screen.width * 0.5f - verticalPageDivider.width*0.5f, 0, 1), Easing.Linear.easeIn);
		
		// Small horizontal page divider.
		if(numPlayers > 2)
		{
			// The horizontal divider is used only with more than two players; it starts one screen
			// width to the left and slides to x = 0.
			horizontalPageDivider.position = new Vector3(-Screen.width, -Screen.height * 0.5f - horizontalPageDivider.width * 0.5f);
			horizontalPageDivider.color = new Color(1, 1, 1, 1);
			horizontalPageDivider.positionTo(2f, new Vector3(0, -Screen.height * 0.5f - horizontalPageDivider.width*0.5f, 1), Easing.Linear.easeIn);
		}
			
		// Each settings control leaves toward the side it came from, left, right, up or down,
		// mostly with an exponential ease-in after 0.2s.
		roundTypeBox.positionTo(0.6f, new Vector3(roundTypeBox.position.x, roundTypeBox.height), Easing.Quartic.easeOut, 0.5f, true);
		roundTypeDescriptionBox.positionTo(0.8f, new Vector3(Screen.width, 0), Easing.Exponential.easeIn, 0.5f, true);
		roundTypeButton_Timed.positionTo(0.6f, new Vector3(-roundTypeButton_Timed.width, roundTypeButton_Timed.position.y), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Overpower.positionTo(0.6f, new Vector3(-roundTypeButton_Overpower.width, roundTypeButton_Overpower.position.y), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width, roundTypeButton_Stock.position.y), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width, roundTypeButton_Zones.position.y), Easing.Exponential.easeIn, 0.2f, true);
		numberOfRoundsButton.positionTo(0.6f, new Vector3(-numberOfRoundsButton.width, numberOfRoundsButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width, numberOfRoundsBox.position.y), Easing.Quartic.easeIn, 0.2f, true);
		amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3(-amountOfRoundTypeValueButton.width, amountOfRoundTypeValueButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width, amountOfRoundTypeValueBox.position.y), Easing.Exponential.easeIn, 0.2f, true);
		liveUpgradesButton.positionTo(0.6f, new Vector3(-liveUpgradesButton.width, liveUpgradesButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width, liveUpgradesStateButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		cumulativeButton.positionTo(0.6f, new Vector3(-cumulativeButton.width, cumulativeButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width, cumulativeStateButton.position.y), Easing.Exponential.easeIn, 0.2f, true);
		advancedOptionsButton.positionTo(0.6f, new Vector3(advancedOptionsButton.position.x, -Screen.height), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeNextButton.positionTo(0.6f, new Vector3(roundTypeNextButton.position.x, -Screen.height), Easing.Exponential.easeIn, 0.2f, true);
			
		// A slot with a claimed screen re-enters ClaimScreen. An unclaimed slot gets a cursor on
		// the centre claim node with input on when there is more than one player. Otherwise its
		// cursor is parked off screen and its input is ignored.
		for(int i = 0; i < 4; i ++)
		{
			if(playerScreen[i] != -1)
			{
				ClaimScreen(i, playerScreen[i]);
			}
			else
			{
				if(numPlayers > 1)
				{
					CursorPosition(i, centerClaimNodeButton, true, true);
					playerIgnoreInput[i] = false;
				}
				else
				{
					// Moving to 1.2 × width and -1.2 × height puts the cursor past the
					// bottom-right corner, out of view.
					cursor[i].transform.position = new Vector3(Screen.width * 1.2f, -Screen.height * 1.2f);
					playerIgnoreInput[i] = true;
				}
			}
		}
		
		// With more than two players, each unclaimed claim button comes back in, turned blue, from
		// just beyond its column's outer edge.
		if(numPlayers > 2)
		{
			for(int i = 0; i < 4; i ++)
			{
				if(!spotTaken[i])
				{
					// The delegate runs after the loop has moved on, so it needs this
					// per-iteration copy; the for-loop's i would already be 4 by then.
					int buttonIndex = i;
					if((i) % 2 == 0)
					{
						claimScreenText[i].setColorForAllLetters(Color.blue);
						// The top fraction centres the button vertically; with parentHeight 360
						// and height 60 it is 0.5 - 30/360 ≈ 0.417. The left value starts the
						// button one width outside the parent.
						claimScreenButton[i].positionFromTopLeft(0.5f - claimScreenButton[i].height*0.5f/parentHeight, -claimScreenButton[i].width/parentWidth);
						// The button overshoots to 20% of parentWidth in 0.4s after 1.5s, and its
						// onComplete eases it back to 10%.
						claimScreenButton[i].positionTo(0.4f, new Vector3(parentWidth*0.2f, claimScreenButton[i].localPosition.y), Easing.Sinusoidal.easeOut, 1.5f, true)
							.onComplete = delegate { claimScreenButton[buttonIndex].positionTo(0.2f, new Vector3(parentWidth*0.1f, claimScreenButton[buttonIndex].localPosition.y), Easing.Sinusoidal.easeIn, 0, true); };
					}
					else
					{
						claimScreenText[i].setColorForAllLetters(Color.blue);
						claimScreenButton[i].positionFromTopRight(0.5f - claimScreenButton[i].height*0.5f/parentHeight, -claimScreenButton[i].width/parentWidth);
						// On the right-hand column the right edge overshoots to 80% of parentWidth
						// and then settles at 90%, mirroring the left side.
						claimScreenButton[i].positionTo(0.4f, new Vector3(parentWidth * 0.8f - claimScreenButton[i].width, claimScreenButton[i].localPosition.y), Easing.Sinusoidal.easeOut, 1.5f, true)
							.onComplete = delegate { claimScreenButton[buttonIndex].positionTo(0.2f, new Vector3(parentWidth * 0.9f - claimScreenButton[buttonIndex].width, claimScreenButton[buttonIndex].localPosition.y), Easing.Sinusoidal.easeIn, 0, true); };
					}
				}
			}
		}
	}
}
