/*
 * Animates the main menu from the player-count choice into the per-player options screen, pacing
 * each stage with yields. It stops the title loops and sets menuState to MENU_STATE_DEAD, fades
 * the counts that were not chosen, brings in the screen dividers when numPlayers is above 1,
 * clears the menu buttons and docks the chosen label into numPlayersBox. Then, with no further
 * yield, it resizes each of the four players' widgets from Screen.width, Screen.height and
 * numPlayers. It leaves parentWidth and parentHeight set for the layout math that follows. It ends
 * by resetting every player's state and either laying out the single player's class panel or
 * wiring the claim-screen navigation graph for two or more players. numPlayers is read but never
 * set here, so it must already hold the chosen count when the coroutine starts.
 */
using System.Collections;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// textHandle is the count label that was picked, and it stays visible throughout. controller
	/// is used only in the one-player branch, as the index into playerState, playerScreen and
	/// playerClass. The yields add up to 0.2 + 0.8 + 0.8 + 0.55 = 2.35 seconds before the sizing
	/// loop runs.
	/// </summary>
	IEnumerator SelectPlayers(UIObject textHandle, int controller)
	{
	    // stop animating the main menu title
	    StopCoroutine("IntroAnimationLoopCenter");
	    // StopCoroutine with a string only stops coroutines that were started through the string
	    // overload of StartCoroutine.
	    StopCoroutine("IntroAnimationLoopEnter");
	    StopCoroutine("IntroAnimationLoopExit");
		
		// lock out the menus while we're changing states
		menuState = MENU_STATE_DEAD;

		// bounce the selected text
		StartCoroutine(BounceColor(textHandle, 31, Color.red));
		
		// This short pause lets the bounce start on the chosen label before everything around it
		// begins to fade.
		yield return new WaitForSeconds(0.2f);
		
		// all the fancy animation for selecting a player amount goes off-screen
		onePlayersShadowText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		// All four shadow labels fade out whatever was chosen, but a plain label fades only when
		// it is not textHandle, so the chosen count alone stays visible.
		twoPlayersShadowText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		threePlayersShadowText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		fourPlayersShadowText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		if (textHandle != onePlayersText) {
		  onePlayersText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		} // end if
		if (textHandle != twoPlayersText) {
		  twoPlayersText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		} // end if
		if (textHandle != threePlayersText) {
		  threePlayersText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		} // end if
		if (textHandle != fourPlayersText) {
		  fourPlayersText.alphaTo(1, 0, Easing.Linear.easeIn, 0);
		} // end if
		yield return new WaitForSeconds(0.8f);
		
		
		// if we're going to claim screens then those screens animate on-screen
		if (numPlayers > 1) {
		  // The vertical divider keeps the same centred x at both ends, Screen.width / 2 minus
		  // half its width. For a 1920-wide screen and a 20-wide divider that is x = 950, and it
		  // slides from y = Screen.height to y = 0 over 2 seconds.
		  verticalPageDivider.position = new Vector3(Screen.width * 0.5f - verticalPageDivider.width * 0.5f, Screen.height);
		  verticalPageDivider.color = new Color(1, 1, 1, 1);
		  verticalPageDivider.positionTo(2, new Vector3(Screen.width * 0.5f - verticalPageDivider.width * 0.5f, 0, 1), Easing.Linear.easeIn);
		} // end if numPlayers > 1
		
		if (numPlayers > 2) {
		  // The horizontal divider starts one screen width to the left and slides to x = 0. Its y
		  // is half the screen height down, less half of its width, so for a 1080 screen and a
		  // width of 20, y = -550.
		  horizontalPageDivider.position = new Vector3(-Screen.width, -Screen.height * 0.5f - horizontalPageDivider.width * 0.5f);
		  horizontalPageDivider.color = new Color(1, 1, 1, 1);
		  horizontalPageDivider.positionTo(2, new Vector3(0, -Screen.height * 0.5f - horizontalPageDivider.width * 0.5f, 1), Easing.Linear.easeIn);	  
		} // end if numPlayers > 2
		
		
		// move the selected text to the upper left-hand corner, we'll reparent it to the num players box so that it can be used later to backup
		textHandle.parentUIObject = null;
		// The label has just been detached, so this near-instant tween runs to the position it
		// already holds.
		textHandle.positionTo(0.01f, textHandle.position, Easing.Linear.easeOut);
		
		
		// the menu options, howto, credits, purchase, etc, animate off-screen
		howToPlayButton.positionTo(0.75f, new Vector3(0, howToPlayButton.height), Easing.Quartic.easeIn);
		overscanButton.positionTo(0.75f, new Vector3(overscanButton.position.x, overscanButton.height), Easing.Quartic.easeIn);
		creditsButton.positionTo(0.75f, new Vector3(creditsButton.position.x, creditsButton.height), Easing.Quartic.easeIn);
		purchaseButton.positionTo(0.75f, new Vector3(0, -Screen.height), Easing.Quartic.easeIn);
		onePlayersButton.positionTo(0.75f, new Vector3(-onePlayersButton.width * 2,   -Screen.height * 0.65f, 1), Easing.Quartic.easeIn);
		twoPlayersButton.positionTo(0.75f, new Vector3(Screen.width + twoPlayersButton.width, -Screen.height * 0.5f, 1), Easing.Quartic.easeIn);
		threePlayersButton.positionTo(0.75f, new Vector3(-threePlayersButton.width * 2, -Screen.height * 0.35f, 1), Easing.Quartic.easeIn);
		fourPlayersButton.positionTo(0.75f, new Vector3(Screen.width + fourPlayersButton.width, -Screen.height * 0.2f, 1), Easing.Quartic.easeIn);
		// At 0.8 seconds this wait outlasts the 0.75-second slide, so the screen is clear before
		// the box arrives.
		yield return new WaitForSeconds(0.8f);
			
		
		// the selected player amount moves into place on the number players box as part of its hierarchy
		numPlayersBox.positionFromTo(0.5f, new Vector3(-numPlayersBox.width, textHandle.position.y - textHandle.height * 0.5f + numPlayersBox.height * 0.5f, 0), textHandle.position + new Vector3(textHandle.width * 0.5f - numPlayersBox.width * 0.5f, -textHandle.height * 0.5f + numPlayersBox.height * 0.5f, 1), Easing.Quintic.easeOut);
		// At 0.55 seconds this wait is slightly longer than the 0.5-second tween, so the box is at
		// rest before the label is parented to it.
		yield return new WaitForSeconds(0.55f);
		
		
		// reparent it to center it
		textHandle.parentUIObject = numPlayersBox;
		// From here on the label is a child of the box, so it rides along as the box centres at x
		// = Screen.width / 2 minus half the box width.
		numPlayersBox.positionTo(0.5f, new Vector3(Screen.width * 0.5f - numPlayersBox.width * 0.5f, 0, 0), Easing.Quintic.easeOut);
	      
		
		
		// re-calcing sizes of various LUI controls based on resolution and data
		for (int i = 0; i < 4; i++) {
		  // cursor
		  CursorScale(cursor[i], Screen.width * 0.025f);
		  // With two or more players every cursor starts on the centre claim node. With one player
		  // the cursors are only scaled here, and the controller's cursor is placed at the end of
		  // the method.
		  if (numPlayers > 1) {
		    CursorPosition(i, centerClaimNodeButton, true, true);
		  } // end if numPlayers > 1
		 
		  // claim screen graphics  
		  claimScreenButton[i].setSize(Screen.width * ((numPlayers > 2) ? 0.2f : 0.15f), Screen.width * 0.05f);
		  // Assuming text height grows in proportion to textScale, this sets the label to half the
		  // button height. Example: a button 96 high with text 30 high at scale 1 gives 96 * 0.5 *
		  // 1 / 30 = 1.6. The same formula is used for the other labels with different fractions.
		  claimScreenText[i].textScale = claimScreenButton[i].height * 0.5f * claimScreenText[i].textScale / claimScreenText[i].height;
		  
		  // parent screen graphic
		  parentWindow[i].setSize(Screen.width * 0.5f, Screen.height * ((numPlayers > 2) ? 0.5f : 1));
		  // All four windows get the same size, so parentWidth and parentHeight end with the same
		  // values whichever iteration writes them last.
		  parentWidth = parentWindow[i].width;
		  parentHeight = parentWindow[i].height;
		  // Index 2 and above go to the lower half and odd indices to the right half, so 0 is
		  // top-left, 1 top-right, 2 bottom-left and 3 bottom-right.
		  parentWindow[i].positionFromTopLeft((i >= 2) ? 0.5f : 0, i % 2 == 1 ? 0.5f : 0);
		  
		  // class comparison UI
		  classButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  controlsButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  readyButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  classText[i].textScale = classButton[i].height * 0.5f * classText[i].textScale / classText[i].height;
	      controlsText[i].textScale = controlsButton[i].height * 0.5f * controlsText[i].textScale / controlsText[i].height;
		  readyText[i].textScale = readyButton[i].height * 0.5f * readyText[i].textScale / readyText[i].height;
		  // Each player has ten class slots, and every icon and its background get the same square
		  // size of 5% of the screen width.
		  for (int j = 0; j < 10; j++) {
		    classIconBackground[i, j].setSize(Screen.width * 0.05f, Screen.width * 0.05f);
		    classIcon[i, j].setSize(classIconBackground[i, j].width, classIconBackground[i, j].height);
		  } // end for j
		  classDamageBox[i].setSize(Screen.width * 0.225f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  classThrowSpeedBox[i].setSize(Screen.width * 0.225f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  classSprintBox[i].setSize(Screen.width * 0.225f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  classMoveSpeedBox[i].setSize(Screen.width * 0.225f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  classHealthBox[i].setSize(Screen.width * 0.225f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  // The ability boxes are not halved for three or more players, and at 0.1 of the screen
		  // width they are twice the height of a full-size stat row.
		  classDefensiveAbilityBox[i].setSize(Screen.width * 0.225f, Screen.width * 0.1f);
		  classOffensiveAbilityBox[i].setSize(Screen.width * 0.225f, Screen.width * 0.1f);
		  // Each stat row has three stars, each 60% of the row height, stepped in from the right
		  // edge by 2.5% per index.
		  for (int j = 0; j < 3; j++) {
		    classDamageStars[i, j].setSize(classDamageBox[i].height * 0.6f, classDamageBox[i].height * 0.6f);
		    classDamageStars[i, j].positionFromRight(j * 0.025f);
		    classThrowSpeedStars[i, j].setSize(classThrowSpeedBox[i].height * 0.6f, classThrowSpeedBox[i].height * 0.6f);
		    classThrowSpeedStars[i, j].positionFromRight(j * 0.025f);
		    classSprintStars[i, j].setSize(classSprintBox[i].height * 0.6f, classSprintBox[i].height * 0.6f);
		    classSprintStars[i, j].positionFromRight(j * 0.025f);
		    classMoveSpeedStars[i, j].setSize(classMoveSpeedBox[i].height * 0.6f, classMoveSpeedBox[i].height * 0.6f);
		    classMoveSpeedStars[i, j].positionFromRight(j * 0.025f);
		    classHealthStars[i, j].setSize(classHealthBox[i].height * 0.6f, classHealthBox[i].height * 0.6f);
		    classHealthStars[i, j].positionFromRight(j * 0.025f);		    
		  } // end for j
		  
		  classDamage[i].textScale = classDamageBox[i].height * 0.5f * classDamage[i].textScale / classDamage[i].height;
		  classThrowSpeed[i].textScale = classThrowSpeedBox[i].height * 0.5f * classThrowSpeed[i].textScale / classThrowSpeed[i].height;
  		  classSprint[i].textScale = classSprintBox[i].height * 0.5f * classSprint[i].textScale / classSprint[i].height;
		  classMoveSpeed[i].textScale = classMoveSpeedBox[i].height * 0.5f * classMoveSpeed[i].textScale / classMoveSpeed[i].height;
		  classHealth[i].textScale = classHealthBox[i].height * 0.5f * classHealth[i].textScale / classHealth[i].height;
		  classDefensiveAbility[i].textScale = (classDefensiveAbilityBox[i].height * 0.8f) * classDefensiveAbility[i].textScale / classDefensiveAbility[i].height * (classDefensiveAbility[i].text.Split('\n').Length / 6.0f);
		  classOffensiveAbility[i].textScale = (classOffensiveAbilityBox[i].height * 0.8f) * classOffensiveAbility[i].textScale / classOffensiveAbility[i].height * (classOffensiveAbility[i].text.Split('\n').Length / 6.0f);		  
		  
		  classDamage[i].positionFromLeft(0.05f);
		  classThrowSpeed[i].positionFromLeft(0.05f);
		  classSprint[i].positionFromLeft(0.05f);
		  classMoveSpeed[i].positionFromLeft(0.05f);
		  classHealth[i].positionFromLeft(0.05f);
		  // Both ability texts sit 11.25% from the top and 5% from the left of their placement
		  // area.
		  classDefensiveAbility[i].positionFromTopLeft(0.1125f, 0.05f);
		  classOffensiveAbility[i].positionFromTopLeft(0.1125f, 0.05f);
		
		  // vehicle stats UI
		  autoLookAheadButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  // This label is sized to 35% of the button height, while the target-distance labels
		  // below use 40% and most other labels use 50%.
		  autoLookAheadButtonText[i].textScale = autoLookAheadButton[i].height * 0.35f * autoLookAheadButtonText[i].textScale / autoLookAheadButtonText[i].height; 
		  autoLookAheadStateButton[i].setSize(Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  autoLookAheadStateButtonCheckmark[i].setSize(Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  // The checkmark is the same size as its state button and is centred on it.
		  autoLookAheadStateButtonCheckmark[i].positionFromCenter(0, 0);
		  
		  lockonDirectionOverrideButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  lockonDirectionOverrideButtonText[i].textScale = lockonDirectionOverrideButton[i].height * 0.5f * lockonDirectionOverrideButtonText[i].textScale / lockonDirectionOverrideButtonText[i].height; 
		  lockonDirectionOverrideStateButton[i].setSize(Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  lockonDirectionOverrideStateButtonCheckmark[i].setSize(Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  lockonDirectionOverrideStateButtonCheckmark[i].positionFromCenter(0, 0);
		  
		  targetDistanceControlButton[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  targetDistanceControlButtonText[i].textScale = targetDistanceControlButton[i].height * 0.4f * targetDistanceControlButtonText[i].textScale / targetDistanceControlButtonText[i].height;
		  targetDistanceControlBox[i].setSize(Screen.width * 0.15f * ((numPlayers > 2) ? 0.5f : 1), Screen.width * 0.05f * ((numPlayers > 2) ? 0.5f : 1));
		  targetDistanceControlBoxText[i].textScale = targetDistanceControlBox[i].height * 0.4f * targetDistanceControlBoxText[i].textScale / targetDistanceControlBoxText[i].height;
		} // end for i
	  
	  // normally we'n animate the players into place, but now we'll set the end result
	  menuState = STATE_PLAYER_OPTIONS;
	  // Every player is reset to choosing a screen, with input enabled and -1 meaning that no
	  // screen is held.
	  for (int i = 0; i < 4; i++) {
	    playerState[i] = PLAYER_STATE_CHOOSE_SCREEN;
		playerIgnoreInput[i] = false;
		playerScreen[i] = -1;
	  } // end for i
	  
	  
	  // simple case, one player total
	  if (numPlayers == 1) {
		// the player that dictated the num player count gets to claim the first TaserX screen
		playerState[controller] = PLAYER_STATE_MAIN_SCREEN;
		playerScreen[controller] = 0;
		
		// UI screen positioning values
		float baseX = classDamageBox[0].width / parentWidth, baseY = 0.1f, increment = classDamageBox[0].height / parentHeight;
		
		// where all the various UI stats and such will go on the screen
		classDamageBox[0].positionFromTopLeft(baseY, -baseX);
		classThrowSpeedBox[0].positionFromTopLeft(baseY + increment * 1, -baseX);
		classSprintBox[0].positionFromTopLeft(baseY + increment * 2, -baseX);
		classMoveSpeedBox[0].positionFromTopLeft(baseY + increment * 3, -baseX);
		classHealthBox[0].positionFromTopLeft(baseY + increment * 4, -baseX);
		classDefensiveAbilityBox[0].positionFromTopLeft(baseY + increment * 5, -baseX);
		// The offensive box is seven rows down because the defensive box above it is two rows
		// tall.
		classOffensiveAbilityBox[0].positionFromTopLeft(baseY + increment * 7, -baseX);
		// Only the icon of the controller's current class is placed, at one icon height above the
		// first row.
		classIconBackground[0, playerClass[controller]].positionFromTopLeft(baseY - (classIconBackground[0, playerClass[controller]].height / parentHeight), -baseX);

	    // The three buttons start 1.5 widths off the left edge, at 20%, 40% and 60% from the top.
	    classButton[0].positionFromTopLeft(0.2f, -(classButton[0].width / parentWidth) * 1.5f);
	    controlsButton[0].positionFromTopLeft(0.4f, -(controlsButton[0].width / parentWidth) * 1.5f);
		readyButton[0].positionFromTopLeft(0.6f, -(readyButton[0].width / parentWidth) * 1.5f);

	  	// Each button slides in to 20% of the window width after a delay of 1.6, 1.7 or 1.8
	  	// seconds, and its onComplete then eases it back to 10%, giving an overshoot and settle.
	  	// The lambda reads localPosition.y when it runs, not when it is created.
	  	classButton[0].positionTo(0.4f, new Vector3(parentWidth * 0.2f, classButton[0].localPosition.y, 0), Easing.Sinusoidal.easeOut, 1.6f).onComplete = () => { classButton[0].positionTo(0.2f, new Vector3(parentWidth * 0.1f, classButton[0].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
		controlsButton[0].positionTo(0.4f, new Vector3(parentWidth * 0.2f, controlsButton[0].localPosition.y, 0), Easing.Sinusoidal.easeOut, 1.7f).onComplete = () => {controlsButton[0].positionTo(0.2f, new Vector3(parentWidth * 0.1f, controlsButton[0].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
		readyButton[0].positionTo(0.4f, new Vector3(parentWidth * 0.2f, readyButton[0].localPosition.y, 0), Easing.Sinusoidal.easeOut, 1.8f).onComplete = () => {readyButton[0].positionTo(0.2f, new Vector3(parentWidth * 0.1f, readyButton[0].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
		  
		// anything parented to a window image will get recalc'd by the image's position
		// whereas anything on the edge will stand to recalc order is taken care of at platform update
		classIconBackground[0, playerClass[controller]].positionTo(1, new Vector3(0.825f * parentWidth - classIconBackground[0, playerClass[controller]].width, -parentHeight * 0.0125f), Easing.Quartic.easeOut, 0.8f);
	    // baseX is reused here as a pixel x that puts each box's right edge at 95% of the window
	    // width. Example: 0.95 * 960 - 432 = 480.
	    baseX = parentWidth * 0.95f - classDamageBox[0].width;
	    // baseY changes from a fraction to a downward pixel offset. Example: 0.1 * 1080 gives
	    // -108.
	    baseY *= -parentHeight;
		// Each row lands one classDamageBox height below the previous one, with delays 0.1 seconds
		// apart from 0.9 to 1.5.
		classDamageBox[0].positionTo(1, new Vector3(baseX, baseY, 0), Easing.Quartic.easeOut, 0.9f);
		classThrowSpeedBox[0].positionTo(1, new Vector3(baseX, baseY - classDamageBox[0].height, 0), Easing.Quartic.easeOut, 1.0f);
		classSprintBox[0].positionTo(1, new Vector3(baseX, baseY - classDamageBox[0].height * 2, 0), Easing.Quartic.easeOut, 1.1f);
		classMoveSpeedBox[0].positionTo(1, new Vector3(baseX, baseY - classDamageBox[0].height * 3, 0), Easing.Quartic.easeOut, 1.2f);
		classHealthBox[0].positionTo(1, new Vector3(baseX, baseY - classDamageBox[0].height * 4, 0), Easing.Quartic.easeOut, 1.3f);
		classDefensiveAbilityBox[0].positionTo(1, new Vector3(baseX + ((numPlayers > 2) ? -classDefensiveAbilityBox[0].width : 0), baseY - classDamageBox[0].height * 5, 0), Easing.Quartic.easeOut, 1.4f);
		classOffensiveAbilityBox[0].positionTo(1, new Vector3(baseX + ((numPlayers > 2) ? -classOffensiveAbilityBox[0].width : 0), baseY - classDamageBox[0].height * 7, 0), Easing.Quartic.easeOut, 1.5f);
		
		
		// The stats for the chosen class are filled in before the controller's cursor is placed on
		// the first option button.
		UpdateClassStats(controller, playerClass[controller]);
		CursorPosition(controller, classButton[0], false, false);
  	  } else if (numPlayers == 2) {
		// The centre node's neighbours are passed as left, top, right and bottom, and each link is
		// mirrored on the other button. That gives the chain claim 0, centre, claim 1, where only
		// the claim buttons carry ID_CLAIM_SCREEN.
		FillButtonData(centerClaimNodeButton, claimScreenButton[0], null, claimScreenButton[1], null, ID_IGNORE);
		FillButtonData(claimScreenButton[0], null, null, centerClaimNodeButton, null, ID_CLAIM_SCREEN);
		FillButtonData(claimScreenButton[1], centerClaimNodeButton, null, null, null, ID_CLAIM_SCREEN);
		
  	    // The left claim button starts one width past the window's left edge, slides in to 20% and
  	    // settles at 10%. The right one below mirrors it, ending with its right edge 10% from the
  	    // window's right edge.
  	    claimScreenButton[0].pixelsFromLeft((int)-claimScreenButton[0].width);
		claimScreenButton[0].positionTo(0.4f, new Vector3(parentWidth * 0.2f, claimScreenButton[0].position.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[0].positionTo(0.2f, new Vector3(parentWidth * 0.1f, claimScreenButton[0].position.y, 0), Easing.Sinusoidal.easeIn);};
		claimScreenButton[1].pixelsFromRight((int)-claimScreenButton[1].width);
		claimScreenButton[1].positionTo(0.4f, new Vector3(parentWidth * 0.8f - claimScreenButton[1].width, claimScreenButton[0].position.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[1].positionTo(0.2f, new Vector3(parentWidth * 0.9f - claimScreenButton[1].width, claimScreenButton[1].position.y, 0), Easing.Sinusoidal.easeIn);};		
  	  } else {
		// The centre node leads to four side nodes, and each side node links to the two claim
		// buttons it lies between. Example: from claim 0, moving right reaches the top node and
		// moving right again reaches claim 1.
		FillButtonData(centerClaimNodeButton, leftClaimNodeButton, topClaimNodeButton, rightClaimNodeButton, bottomClaimNodeButton, ID_IGNORE);
		FillButtonData(leftClaimNodeButton, null, claimScreenButton[0], centerClaimNodeButton, claimScreenButton[2], ID_IGNORE);
		FillButtonData(rightClaimNodeButton, centerClaimNodeButton, claimScreenButton[1], null, claimScreenButton[3], ID_IGNORE);
		FillButtonData(topClaimNodeButton, claimScreenButton[0], null, claimScreenButton[1], centerClaimNodeButton, ID_IGNORE);
		FillButtonData(bottomClaimNodeButton, claimScreenButton[2], centerClaimNodeButton, claimScreenButton[3], null, ID_IGNORE);
		FillButtonData(claimScreenButton[0], null, null, topClaimNodeButton, leftClaimNodeButton, ID_CLAIM_SCREEN);
		FillButtonData(claimScreenButton[1], topClaimNodeButton, null, null, rightClaimNodeButton, ID_CLAIM_SCREEN);
		FillButtonData(claimScreenButton[2], null, leftClaimNodeButton, bottomClaimNodeButton, null, ID_CLAIM_SCREEN);
		FillButtonData(claimScreenButton[3], bottomClaimNodeButton, rightClaimNodeButton, null, null, ID_CLAIM_SCREEN);

		// The top fraction 0.5 minus half the button height centres it vertically, and the
		// negative left fraction starts it one width outside the edge.
		claimScreenButton[0].positionFromTopLeft(0.5f - claimScreenButton[0].height * 0.5f / parentHeight, -claimScreenButton[0].width / parentWidth);
		claimScreenButton[0].positionTo(0.4f, new Vector3(parentWidth * 0.2f, claimScreenButton[0].localPosition.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[0].positionTo(0.2f, new Vector3(parentWidth * 0.1f, claimScreenButton[0].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
  	    // The right-hand buttons are placed from the top-right and end at 80% and then 90% of the
  	    // window minus their width, mirroring the left-hand pair.
  	    claimScreenButton[1].positionFromTopRight(0.5f - claimScreenButton[1].height * 0.5f / parentHeight, -claimScreenButton[1].width / parentWidth);
		claimScreenButton[1].positionTo(0.4f, new Vector3(parentWidth * 0.8f - claimScreenButton[1].width, claimScreenButton[1].localPosition.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[1].positionTo(0.2f, new Vector3(parentWidth * 0.9f - claimScreenButton[1].width, claimScreenButton[1].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
		claimScreenButton[2].positionFromTopLeft(0.5f - claimScreenButton[2].height * 0.5f / parentHeight, -claimScreenButton[2].width / parentWidth);
		claimScreenButton[2].positionTo(0.4f, new Vector3(parentWidth * 0.2f, claimScreenButton[2].localPosition.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[2].positionTo(0.2f, new Vector3(parentWidth * 0.1f, claimScreenButton[2].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
  	    claimScreenButton[3].positionFromTopRight(0.5f - claimScreenButton[3].height * 0.5f / parentHeight, -claimScreenButton[3].width / parentWidth);
		claimScreenButton[3].positionTo(0.4f, new Vector3(parentWidth * 0.8f - claimScreenButton[3].width, claimScreenButton[3].localPosition.y, 0), Easing.Sinusoidal.easeOut).onComplete = () => {claimScreenButton[3].positionTo(0.2f, new Vector3(parentWidth * 0.9f - claimScreenButton[3].width, claimScreenButton[3].localPosition.y, 0), Easing.Sinusoidal.easeIn);};
		
  	  } // end if
	}
}
