/*
 * Animates the main menu's move into team selection, back out to game-mode options, and on into
 * map selection. It also moves eight robot models on and off screen, with robots 0–3 on the left
 * and 4–7 on the right. EnterRobots and ExitRobots are per-frame coroutines started and stopped by
 * name from the transition methods, which set menuState and the per-player state, input and cursor
 * arrays. Cursor and input changes that depend on an element having arrived are put in a tween's
 * onComplete callback, so they happen only after that slide ends. A playerScreen value of -1 marks
 * a slot with no player.
 */
using UnityEngine;
using System.Collections;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener
{
	//Enter/Exit Menu Functions
	IEnumerator EnterRobots()
	{
		// Only inactive robots are reset to their starting pose, just off the left (x = -0.1
		// width, facing 90°) or right (x = 1.1 width, facing 270°) edge; a robot still active from
		// a cut-short exit keeps its current pose and carries on from there.
		if(!robotGameObjects[0].activeSelf)
		{
			robotGameObjects[0].transform.position = new Vector3(-Screen.width * 0.1f, -Screen.height * 0.275f, 0f);
			robotGameObjects[0].transform.eulerAngles = new Vector3(0f, 90f, 0f);
			robotGameObjects[0].SetActive(true);
		}
		if(!robotGameObjects[1].activeSelf)
		{
			robotGameObjects[1].transform.position = new Vector3(-Screen.width * 0.1f, -Screen.height * 0.475f, 0f);
			robotGameObjects[1].transform.eulerAngles = new Vector3(0f, 90f, 0f);
			robotGameObjects[1].SetActive(true);
		}
		if(!robotGameObjects[2].activeSelf)
		{
			robotGameObjects[2].transform.position = new Vector3(-Screen.width * 0.1f, -Screen.height * 0.75f, 0f);
			robotGameObjects[2].transform.eulerAngles = new Vector3(0f, 90f, 0f);
			robotGameObjects[2].SetActive(true);
		}
		if(!robotGameObjects[3].activeSelf)
		{
			robotGameObjects[3].transform.position = new Vector3(-Screen.width * 0.1f, -Screen.height, 0f);
			robotGameObjects[3].transform.eulerAngles = new Vector3(0f, 90f, 0f);
			robotGameObjects[3].SetActive(true);
		}
		if(!robotGameObjects[4].activeSelf)
		{
			robotGameObjects[4].transform.position = new Vector3(Screen.width * 1.1f, -Screen.height * 0.225f, 0f);
			robotGameObjects[4].transform.eulerAngles = new Vector3(0f, 270f, 0f);
			robotGameObjects[4].SetActive(true);
		}
		if(!robotGameObjects[5].activeSelf)
		{
			robotGameObjects[5].transform.position = new Vector3(Screen.width * 1.1f, -Screen.height * 0.45f, 0f);
			robotGameObjects[5].transform.eulerAngles = new Vector3(0f, 270f, 0f);
			robotGameObjects[5].SetActive(true);
		}
		if(!robotGameObjects[6].activeSelf)
		{
			robotGameObjects[6].transform.position = new Vector3(Screen.width * 1.1f, -Screen.height * 0.725f, 0f);
			robotGameObjects[6].transform.eulerAngles = new Vector3(0f, 270f, 0f);
			robotGameObjects[6].SetActive(true);
		}
		if(!robotGameObjects[7].activeSelf)
		{
			robotGameObjects[7].transform.position = new Vector3(Screen.width * 1.1f, -Screen.height * 0.95f, 0f);
			robotGameObjects[7].transform.eulerAngles = new Vector3(0f, 270f, 0f);
			robotGameObjects[7].SetActive(true);
		}
	
		// Each robot goes through three steps in order, tracked per index: turn to its walking
		// direction, walk inward, then turn to face 180°.
		bool[] done = new bool[8];
		bool[] phase1Done = new bool[8];
		bool[] phase2Done = new bool[8];
		bool allDone = false;
		
		while(!allDone)
		{	
			// allDone is reset every frame and any unfinished robot clears it again, so the loop
			// ends only in a frame where all eight have done set.
			allDone = true;
			for(int a = 0;a < 8;a++)
			{
			if(!done[a])
			{	
				allDone = false;
				if(!phase1Done[a])
				{
					// Left robots turn at -180°/s and right ones at +180°/s until they reach 90°
					// or 270°, then snap there; a robot placed at exactly 90° overshoots slightly
					// on its first frame and is snapped back, finishing this step at once.
					robotGameObjects[a].transform.eulerAngles += new Vector3(0f, (a < 4 ? -180 : 180) * Time.deltaTime, 0f);
					if(a < 4 && robotGameObjects[a].transform.eulerAngles.y <= 90 || a >= 4 && robotGameObjects[a].transform.eulerAngles.y >= 270)
					{
						robotGameObjects[a].transform.eulerAngles = new Vector3(0f, a < 4 ? 90 : 270, 0f);
						phase1Done[a] = true;
					}
				}
				else if(!phase2Done[a])
				{
					// Robots walk inward at 0.2 screen widths per second and snap to 0.22 or 0.78
					// width; on a 1000 px screen a left robot goes from -100 to 220 at 200 px/s,
					// taking about 1.6 s.
					robotGameObjects[a].transform.position += new Vector3((a < 4 ? 0.2f : -0.2f) * Screen.width * Time.deltaTime, 0f, 0f);
					if(a < 4 && robotGameObjects[a].transform.position.x >= 0.22f * Screen.width || a >= 4 && robotGameObjects[a].transform.position.x <= 0.78f * Screen.width)
					{	
						robotGameObjects[a].transform.position = new Vector3(a < 4 ? 0.22f * Screen.width : 0.78f * Screen.width, robotGameObjects[a].transform.position.y, 0f);
						phase2Done[a] = true;
					}
				}
				else
				{
					// The last turn runs toward 180°, increasing for left robots and decreasing
					// for right ones at 90°/s, and snaps to exactly 180° when it crosses; a 90°
					// turn takes about one second.
					if(a < 4 && robotGameObjects[a].transform.eulerAngles.y < 180 || a >= 4 && robotGameObjects[a].transform.eulerAngles.y > 180)
					{
						robotGameObjects[a].transform.eulerAngles += new Vector3(0f, (a < 4 ? 90 : -90) * Time.deltaTime, 0f);
						if(a < 4 && robotGameObjects[a].transform.eulerAngles.y >= 180 || a >= 4 && robotGameObjects[a].transform.eulerAngles.y <= 180)
						{
							robotGameObjects[a].transform.eulerAngles = new Vector3(0f, 180f, 0f);
							done[a] = true;
						}
					}
				}
			}	
			}
			// Waiting one frame per pass is why every step is scaled by Time.deltaTime.
			yield return 0;
		}	
	}
	
	IEnumerator ExitRobots()
	{
		// Unlike EnterRobots there are no phases: sliding out and turning happen in the same
		// frame, and done depends only on position.
		bool[] done = new bool[8];
		bool allDone = false;
		
		while(!allDone)
		{	
			allDone = true;
			for(int a = 0;a < 8;a++)
			{
			if(!done[a])
			{	
				allDone = false;
				// Robots slide outward at 0.35 widths per second to -0.1 or 1.1 width, then snap
				// and are deactivated, which is what lets EnterRobots reset them next time.
				if(a < 4 && robotGameObjects[a].transform.position.x > -0.1f * Screen.width || a >= 4 && robotGameObjects[a].transform.position.x < 1.1f * Screen.width)
				{
					robotGameObjects[a].transform.position += new Vector3((a < 4 ? -0.35f : 0.35f) * Screen.width * Time.deltaTime, 0f, 0f);
					if(a < 4 && robotGameObjects[a].transform.position.x <= -0.1f * Screen.width || a >= 4 && robotGameObjects[a].transform.position.x >= 1.1f * Screen.width)
					{	
						robotGameObjects[a].transform.position = new Vector3(a < 4 ? -0.1f * Screen.width : 1.1f * Screen.width, robotGameObjects[a].transform.position.y, 0f);
						done[a] = true;
						robotGameObjects[a].SetActive(false);
					}
				}
				// At the same time left robots turn up toward 270° and right ones down toward 90°
				// at 140°/s. From 180° this takes about 0.64 s, while the slide from 0.22 to -0.1
				// width takes about 0.91 s, so the turn normally ends first.
				if(a < 4 && robotGameObjects[a].transform.eulerAngles.y < 270 || a >= 4 && robotGameObjects[a].transform.eulerAngles.y > 90)
				{
					robotGameObjects[a].transform.eulerAngles += new Vector3(0f, (a < 4 ? 140 : -140) * Time.deltaTime, 0f);
					if(a < 4 && robotGameObjects[a].transform.eulerAngles.y >= 270 || a >= 4 && robotGameObjects[a].transform.eulerAngles.y <= 90)
					{
						robotGameObjects[a].transform.eulerAngles = new Vector3(0f, a < 4 ? 270 : 90, 0f);
					}
				}
			}	
			}
			yield return 0;
		}
		
	}
	
	void EnterChooseTeams()
	{
		// Starting by name lets the matching StopCoroutine by name cancel it; stopping ExitRobots
		// keeps the two coroutines from moving the same transforms in one frame.
		StartCoroutine("EnterRobots");
		StopCoroutine("ExitRobots");
		
		roundTypeBoxText.colorTo(1f, Color.gray, Easing.Linear.easeInOut, 0.5f, true);
		
		menuState = STATE_CHOOSE_TEAMS;
		StartCoroutine(BounceColor(roundTypeNextButtonText, 23, Color.red));
		// All four slots switch to team choosing, whether or not a player is present.
		for(int i = 0;i < 4;i++)
		{
			playerState[i] = PLAYER_STATE_CHOOSE_TEAM;
		}
		
		//GUI Teleport Options
		roundTypeDescriptionBox.positionTo(0.8f, new Vector3(Screen.width, 0f, 0f), Easing.Exponential.easeIn, 0.5f, true);
		// Each round-type option leaves fully: left-column items go to minus their own width and
		// right-column items to Screen.width.
		roundTypeButton_Timed.positionTo(0.6f, new Vector3(-roundTypeButton_Timed.width, roundTypeButton_Timed.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Overpower.positionTo(0.6f, new Vector3(-roundTypeButton_Overpower.width, roundTypeButton_Overpower.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width, roundTypeButton_Stock.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width, roundTypeButton_Zones.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		
		numberOfRoundsButton.positionTo(0.6f, new Vector3(-numberOfRoundsButton.width, numberOfRoundsButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width, numberOfRoundsBox.position.y, 0f), Easing.Quartic.easeIn, 0.2f, true);
		
		amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3(-amountOfRoundTypeValueButton.width, amountOfRoundTypeValueButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width, amountOfRoundTypeValueBox.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		
		liveUpgradesButton.positionTo(0.6f, new Vector3(-liveUpgradesButton.width, liveUpgradesButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width, liveUpgradesStateButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		
		cumulativeButton.positionTo(0.6f, new Vector3(-cumulativeButton.width, cumulativeButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);
		cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width, cumulativeStateButton.position.y, 0f), Easing.Exponential.easeIn, 0.2f, true);

		// This UI uses negative y downward, so -Screen.height puts these buttons below the bottom
		// edge.
		advancedOptionsButton.positionTo(0.6f, new Vector3(advancedOptionsButton.position.x, -Screen.height, 0f), Easing.Exponential.easeIn, 0.2f, true);
		
		// For each present player, input is re-enabled and the cursor moved to the team centre
		// node only when this tween finishes. The class icon background is detached from its
		// parent window here and reattached in ExitChooseTeams.
		roundTypeNextButton.positionTo(0.6f, new Vector3(roundTypeNextButton.position.x, -Screen.height, 0f), Easing.Exponential.easeIn, 0.2f, true).onComplete = delegate() {
			for(int i = 0;i < 4;i++)
			{
				if(playerScreen[i] != -1)
				{
                    CursorPosition(i, playerTeamCenterNode, true, true);
					playerIgnoreInput[i] = false;
					classIconBackground[i, playerClass[i]].parentUIObject = null;
				}
			}//end of for(int i = 0;i < 4;i++)
		};
		
		// The box is first placed just above the top edge, then slides down to sit right under
		// roundTypeBox.
		teamSelectionBox.positionFromTop(-teamSelectionBox.height / Screen.height);
		teamSelectionBox.positionTo(1.0f, new Vector3(teamSelectionBox.position.x, roundTypeBox.position.y - roundTypeBox.height), Easing.Exponential.easeOut, 0.2f, true);
		
		// Spots 0–3 form the left column and 4–7 the right, in rows at 0.2, 0.4, 0.6 and 0.8 of
		// screen height, centred by subtracting half the button height. For example, i = 5 gives
		// row 0.2 + 0.2 × 1 = 0.4. Each starts off its edge by its own width and slides to 5% or
		// 95% of screen width.
		for(int i = 0;i < 8;i++)
		{
			if(i < 4)
			{
				teamClaimSpotButton[i].positionFromTopLeft(0.2f + 0.2f * i - teamClaimSpotButton[i].height * 0.5f / Screen.height, -teamClaimSpotButton[i].width / Screen.width);
				teamClaimSpotButton[i].positionTo(0.5f, new Vector3(0.05f * Screen.width, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.8f, true);
			}
			else
			{
				teamClaimSpotButton[i].positionFromTopRight(0.2f + 0.2f * (i - 4) - teamClaimSpotButton[i].height * 0.5f / Screen.height, -teamClaimSpotButton[i].width / Screen.width);
				teamClaimSpotButton[i].positionTo(0.5f, new Vector3(0.95f * Screen.width - teamClaimSpotButton[i].width, teamClaimSpotButton[i].position.y), Easing.Quintic.easeOut, 0.8f, true);
			}
		}
		
		// Both team boxes start just outside opposite edges before sliding in.
		redTeamBox.positionFromLeft(-redTeamBox.width / Screen.width);
		blueTeamBox.positionFromRight(-blueTeamBox.width / Screen.width);
		
        // The onComplete chains a second tween that carries each box from its 10% or 90% stop to
        // the screen edge.
        redTeamBox.positionTo(0.5f, new Vector3(Screen.width * 0.1f, redTeamBox.position.y), //*Plus* the same time is used to pull them off of the screen
                              Easing.Sinusoidal.easeOut, 1f, true).onComplete = delegate() {
            //Wail back and forth
            redTeamBox.positionTo(0.25f, new Vector3(0f, redTeamBox.position.y), Easing.Sinusoidal.easeIn, 0f, true);
        };
        
        blueTeamBox.positionTo(0.5f, new Vector3(Screen.width * 0.9f - blueTeamBox.width, blueTeamBox.position.y),
                                Easing.Sinusoidal.easeOut, 1f, true).onComplete = delegate() {
            //Wail back and forth
            blueTeamBox.positionTo(0.25f, new Vector3(Screen.width - blueTeamBox.width, blueTeamBox.position.y), Easing.Sinusoidal.easeIn, 0f, true);
        };
    }
	
	/// <summary>
	/// enteringPlayer is overwritten with 0, so every later use in this method refers to player 0
	/// whatever was passed.
	/// </summary>
	void ExitChooseTeams(int enteringPlayer)
	{
		//Hack
		enteringPlayer = 0;
		
		// Mirror of EnterChooseTeams: start the exit and cancel any entry still running.
		StartCoroutine("ExitRobots");
		StopCoroutine("EnterRobots");
		
		roundTypeBoxText.colorTo(1f, Color.red, Easing.Linear.easeInOut, 0.5f, true);
		
		menuState = STATE_GAME_MODE;
		// Once the team box has left, every class icon background is reattached to its window.
		// Present players other than the entering one get their cursor on their own screen's ready
		// button.
		teamSelectionBox.positionTo(1f, new Vector3(teamSelectionBox.position.x, teamSelectionBox.height), Easing.Exponential.easeIn, 0.2f, true).onComplete = delegate() {
			for(int i = 0;i < 4;i++)
			{
				classIconBackground[i, playerClass[i]].parentUIObject = parentWindow[i];
				if(i != enteringPlayer && playerScreen[i] != -1)
				{
					CursorPosition(i, readyButton[playerScreen[i]], false, false);
				}
			}
		};
		
		// Each taken spot is released for whichever player's playerID equals the spot index. This
		// has to happen before the loop below clears playerID to -1, or no owner would be found.
		for(int i = 0;i < 8;i++)
		{
			if(teamSpotTaken[i])
			{
				for(int j = 0;j < 4;j++)
				{
					if(playerID[j] == i)
					{
						UnclaimTeamSpot(j, i);
					}
				}
			}
			// Left spots exit to 1.5 widths past the left edge; right spots go to half a width
			// past Screen.width.
			teamClaimSpotButton[i].positionTo(0.5f, new Vector3(i < 4 ? -teamClaimSpotButton[i].width * 1.5f : Screen.width + teamClaimSpotButton[i].width * 0.5f, teamClaimSpotButton[i].position.y), 
												Easing.Quintic.easeIn, 0.5f, true);
		}
		
		// All slots are blocked from input first, then only the entering player is let back in to
		// choose the game type.
		for(int i = 0;i < 4;i++)
		{
			playerIgnoreInput[i] = true;
			playerID[i] = -1;
			playerState[i] = PLAYER_STATE_IGNORE;
		}
		playerIgnoreInput[enteringPlayer] = false;
		playerState[enteringPlayer] = PLAYER_STATE_CHOOSE_GAME_TYPE;
		
		redTeamBox.positionTo(0.5f, new Vector3(-redTeamBox.width, redTeamBox.position.y), Easing.Sinusoidal.easeIn, 1f, true);
		blueTeamBox.positionTo(0.5f, new Vector3(Screen.width, blueTeamBox.position.y), Easing.Sinusoidal.easeIn, 1f, true);
		
		//GUI Teleport Options
		roundTypeDescriptionBox.positionFromTopRight(-roundTypeDescriptionBox.height / Screen.height, 0f);
		// The description box is put just above the top-right corner and drops into place against
		// the right edge.
		roundTypeDescriptionBox.positionTo(1f, new Vector3(Screen.width - roundTypeDescriptionBox.width, 0f, 0f), Easing.Quartic.easeOut, 1.5f, true);
		
		// Each option is first placed off-screen so it slides in rather than jumping. The last
		// numbers step up by 0.15 from 1 to 1.9, so rows arrive top to bottom. Labels end at 0.47
		// width and values start at 0.53 width, flanking the centre.
		roundTypeButton_Timed.positionFromTopRight(0.225f, 1);
		roundTypeButton_Timed.positionTo(0.6f, new Vector3(Screen.width * 0.3f - roundTypeButton_Timed.width, roundTypeButton_Timed.position.y, 0f), 
			Easing.Quartic.easeOut, 1f, true);
		
		roundTypeButton_Overpower.positionFromTopRight(0.225f, 1);
		roundTypeButton_Overpower.positionTo(0.6f, new Vector3(Screen.width * 0.45f - roundTypeButton_Overpower.width, roundTypeButton_Overpower.position.y, 0f), 
			Easing.Quartic.easeOut, 1f, true);
		
		roundTypeButton_Stock.positionFromTopLeft(0.225f, 1);
		roundTypeButton_Stock.positionTo(0.6f, new Vector3(Screen.width * 0.55f, roundTypeButton_Stock.position.y, 0f), 
			Easing.Quartic.easeOut, 1f, true);
		
		roundTypeButton_Zones.positionFromTopLeft(0.225f, 1);
		roundTypeButton_Zones.positionTo(0.6f, new Vector3(Screen.width * 0.7f, roundTypeButton_Zones.position.y, 0f), 
			Easing.Quartic.easeOut, 1f, true);
		
		numberOfRoundsButton.positionFromTopLeft(0.4f, -numberOfRoundsButton.width / Screen.width);
		numberOfRoundsButton.positionTo(0.6f, new Vector3(Screen.width * 0.47f - numberOfRoundsButton.width, numberOfRoundsButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.15f, true);
		
		numberOfRoundsBox.positionFromTopLeft(0.4f, 1);
		numberOfRoundsBox.positionTo(0.6f, new Vector3(Screen.width * 0.53f, numberOfRoundsBox.position.y), 
			Easing.Quartic.easeOut, 1.15f, true);
		
		amountOfRoundTypeValueButton.positionFromTopLeft(0.5f, -amountOfRoundTypeValueButton.width / Screen.width);
		amountOfRoundTypeValueButton.positionTo(0.6f, new Vector3(Screen.width * 0.47f - amountOfRoundTypeValueButton.width, amountOfRoundTypeValueButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.3f, true);
		
		amountOfRoundTypeValueBox.positionFromTopLeft(0.5f, 1);
		amountOfRoundTypeValueBox.positionTo(0.6f, new Vector3(Screen.width * 0.53f, amountOfRoundTypeValueBox.position.y), 
			Easing.Quartic.easeOut, 1.3f, true);
		
		liveUpgradesButton.positionFromTopLeft(0.6f, -liveUpgradesButton.width / Screen.width);
		liveUpgradesButton.positionTo(0.6f, new Vector3(Screen.width * 0.47f - liveUpgradesButton.width, liveUpgradesButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.45f, true);
		
		liveUpgradesStateButton.positionFromTopLeft(0.6f, 1);
		liveUpgradesStateButton.positionTo(0.6f, new Vector3(Screen.width * 0.53f, liveUpgradesStateButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.45f, true);
		
		cumulativeButton.positionFromTopLeft(0.7f, -cumulativeButton.width / Screen.width);
		cumulativeButton.positionTo(0.6f, new Vector3(Screen.width * 0.47f - cumulativeButton.width, cumulativeButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.6f, true);
		
		cumulativeStateButton.positionFromTopLeft(0.7f, 1);
		cumulativeStateButton.positionTo(0.6f, new Vector3(Screen.width * 0.53f, cumulativeStateButton.position.y, 0f), 
			Easing.Quartic.easeOut, 1.6f, true);
			
		advancedOptionsButton.positionFromTopLeft(0.8f, 1);
		advancedOptionsButton.positionTo(0.6f, new Vector3(Screen.width * 0.5f - advancedOptionsButton.width * 0.5f, advancedOptionsButton.position.y), 
			Easing.Quartic.easeOut, 1.75f, true);
		
		// The next button starts just below the bottom and rises so its bottom edge sits on the
		// screen's bottom.
		roundTypeNextButton.positionFromBottom(-roundTypeNextButton.height / Screen.height);
		roundTypeNextButton.positionTo(0.6f, new Vector3(roundTypeNextButton.position.x, -Screen.height + roundTypeNextButton.height, 0f), 
			Easing.Quartic.easeOut, 1.9f, true);
			
		// The entering player's cursor goes to the next button right away; other present players
		// are moved in the onComplete above.
		CursorPosition(enteringPlayer, roundTypeNextButton, false, false);
	}
	
	/// <summary>
	/// As in ExitChooseTeams, enteringPlayer is forced to 0.
	/// </summary>
	void EnterChooseMap(int enteringPlayer)
	{
		//Hack
		enteringPlayer = 0;
		
		// Robots leave when map selection starts; EnterRobots is not stopped here.
		StartCoroutine("ExitRobots");
		
		playerState[enteringPlayer] = PLAYER_STATE_CHOOSE_MAP;
		
		menuState = STATE_CHOOSE_MAP;
		// Seven stat boxes drop below the screen with values that shrink as i grows. Box 0 gets
		// 0.5 and 0.35, and box 6 gets 0.2 and 0.05.
		for(int i = 0;i < 7;i++)
		{
			botClassStatsBox[i].positionTo(0.5f - i * 0.05f, new Vector3(botClassStatsBox[i].position.x, -Screen.height), 
			Easing.Quartic.easeOut, 0.05f * (7 - i), true);
		}
		teamSelectionBoxText.colorTo(1f, Color.grey, Easing.Linear.easeInOut, 0.35f, true);
		// Only after the select-map button has left does the cursor move to map1 and the map box
		// slide down under the team box.
		selectMapButton.positionTo(0.6f, new Vector3(selectMapButton.position.x, selectMapButton.height), 
			Easing.Quintic.easeIn, 0.4f, true).onComplete = delegate() {
			CursorPosition(enteringPlayer, map1, false, false);
			mapSelectionBox.positionFromTop(-mapSelectionBox.height / Screen.height);
			mapSelectionBox.positionTo(0.6f, new Vector3(mapSelectionBox.position.x, teamSelectionBox.position.y - mapSelectionBox.height), Easing.Exponential.easeOut, 0f, true);
		};
		
		// Both maps start at the bottom edge, 0.55 in from their side, and rise to half the screen
		// height.
		map1.positionFromTopRight(1f, 0.55f);
		map1.positionTo(0.5f, new Vector3(map1.position.x, -Screen.height * 0.5f), Easing.Quartic.easeOut, 1f, true);
		
		map2.positionFromTopLeft(1f, 0.55f);
		map2.positionTo(0.5f, new Vector3(map2.position.x, -Screen.height * 0.5f), Easing.Quartic.easeOut, 1f, true);
	}
}
