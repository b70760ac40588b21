/*
 * Runs the team-spot and bot steps of the ready screen. Eight spots are split into two teams:
 * spots 0-3 on the left and 4-7 on the right, each row lower on screen as the index rises. Players
 * claim spots first, and once every joined controller is ready the menu moves on to bots, which
 * fill the spots that are still free. teamSpotTaken and teamBotSpotTaken hold the shared spot
 * state. After each claim, release, bot add or bot remove, a Refill method rebuilds the
 * FillButtonData neighbour links so cursors skip used spots, while tweens slide side boxes and
 * class boxes in or out.
 */
using UnityEngine;
using Easing;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener
{
	
	
	
	//Ready/Select Map Screen Stuff
	
	UIObject[] currentCursorTarget = new UIObject[4];
	bool[] spotTaken = new bool[12];
	/// <summary>
	/// Indexed by [controller, class]; only the entry at playerClass[controller] is moved when a
	/// spot is claimed or released.
	/// </summary>
	UIButton[,] classIconBackground = new UIButton[4, 10];
	/// <summary>
	/// A controller whose entry is -1 does not count when ClaimTeamSpot checks whether everyone is
	/// ready.
	/// </summary>
	int[] playerScreen = new int[4];
	int[] playerState = new int[4];
	int[] playerClass = new int[4];
	int[] playerTeam = new int[4];
	/// <summary>
	/// Spot 0-7 claimed by each controller, reset to -1 by UnclaimTeamSpot.
	/// </summary>
	int[] playerID = new int[] { -1, -1, -1, -1 };
	int[] botClass = new int[4];
	int[] botTeam = new int[4];
	/// <summary>
	/// Spot held by each of the four bot slots, -1 when the slot is free; AddBot fills the lowest
	/// free slot.
	/// </summary>
	int[] botID = new int[] { -1, -1, -1, -1 };
	bool[] playerIgnoreInput = new bool[4];
	
	/// <summary>
	/// One button per spot. On the bot screen the same button shows "Add Bot" or "Remove Bot".
	/// </summary>
	UIButton[] teamClaimSpotButton = new UIButton[8];
	UITextInstance[] teamClaimSpotButtonText = new UITextInstance[8];
	/// <summary>
	/// A bot spot sets both this flag and teamBotSpotTaken, so a spot that is taken but has no bot
	/// flag belongs to a player (or is briefly hidden by DisableAddBots).
	/// </summary>
	bool[] teamSpotTaken = new bool[8];
	bool[] teamBotSpotTaken = new bool[8];
	UIButton[] playerSideBox = new UIButton[4];
	UITextInstance[] playerSideBoxText = new UITextInstance[4];
	UIButton[] botSideBox = new UIButton[4];
	UITextInstance[] botSideBoxText = new UITextInstance[4];
	UIButton[] botClassBox = new UIButton[4];
	UIButton[] botClassStatsBox = new UIButton[7];
	
	int menuState = MENU_STATE_HOME; // MENU_STATE_DEAD while the menu takes no input, else MENU_STATE_HOME or one of the STATE_ ids

	void ExitChooseMap (int enteringPlayer) {
		
		// The argument is replaced by 0, so controller 0 gets the add-bots state and the cursor
		// below.
		enteringPlayer = 0;
		
		StartCoroutine("EnterRobots");
		
		playerState[enteringPlayer] = PLAYER_STATE_ADD_BOTS;
		menuState = STATE_ADD_BOTS;
		for (int i = 0; i < 7; i++) {
			// Lays out the seven stat boxes below the screen, then raises them. Boxes 0-3 form two
			// columns, with even i offset half a width left and odd i half a width right, on
			// target rows i/2 (0,0,1,1). Box 4 is centred on row 2, box 5 on row 3 and box 6 on
			// row 5. The first tween argument grows by 0.1 per box, so the boxes arrive staggered.
			botClassStatsBox[i].positionFromBottom((i == 6 ? 6 : i == 5 ? 4 : i / 2 + 1) * -botClassStatsBox[0].height / Screen.height, (i >= 4 ? 0 : ((i % 2 == 0) ? -0.5f : 0.5f) * botClassStatsBox[i].width / Screen.width));
			botClassStatsBox[i].positionTo (0.5f + (i * 0.1f), new Vector3 (botClassStatsBox[i].position.x, teamSelectionBox.position.y - teamSelectionBox.height - selectMapButton.height - ((i == 6 ? 5 : i == 5 ? 3 : i / 2) * botClassStatsBox[0].height)), Quartic.easeOut, 0.75f);
		}
		teamSelectionBoxText.colorTo (0.5f, Color.red, Linear.easeInOut);
		mapSelectionBox.positionTo (0.6f, new Vector3 (mapSelectionBox.position.x, mapSelectionBox.height), Exponential.easeIn);
		// The cursor moves onto selectMapButton only after map1 has slid off, and the button then
		// rises to just under the team box.
		map1.positionTo (0.5f, new Vector3 (map1.position.x, -Screen.height), Quartic.easeIn, 0.3f).onComplete = delegate(){
			CursorPosition(enteringPlayer, selectMapButton);
			selectMapButton.positionTo (0.4f, new Vector3 (selectMapButton.position.x, teamSelectionBox.position.y - teamSelectionBox.height), Quintic.easeOut);
		};
		map2.positionTo (0.5f, new Vector3 (map2.position.x, -Screen.height), Quartic.easeIn, 0.3f);
	}

	/// <summary>
	/// Gives a spot to a controller. It moves other cursors off that spot, slides the spot's button
	/// off-screen, and brings in the controller's side box and class icon on that row. When no
	/// joined controller is left choosing, it enters the bot screen.
	/// </summary>
	void ClaimTeamSpot(int controller, int spot) {
		
		teamSpotTaken[spot] = true;
		
		// Each other cursor on the claimed button moves to the nearest free spot on the same team.
		// The order is +1, -1, ±2, then ±3, and the center node is used when the team is full.
		// Example: for spot 3 the tries are 2, then 1, then 0, then center.
		for (int i = 0; i < 4; i++) {
			if (i != controller && currentCursorTarget [i] == teamClaimSpotButton [spot]) {
				if (spot != 3 && spot != 7 && !teamSpotTaken [spot + 1])
					CursorPosition(i, teamClaimSpotButton[spot + 1]);
				else if (spot != 0 && spot != 4 && !teamSpotTaken [spot - 1])
					CursorPosition(i, teamClaimSpotButton[spot - 1]);
				else if (spot % 4 < 2 && !teamSpotTaken [spot + 2])
					CursorPosition(i, teamClaimSpotButton[spot + 2]);
				else if (spot % 4 > 1 && !teamSpotTaken [spot - 2])
					CursorPosition(i, teamClaimSpotButton[spot - 2]);
				else if (spot % 4 == 0 && !teamSpotTaken [spot + 3])
					CursorPosition(i, teamClaimSpotButton[spot + 3]);
				else if (spot % 4 == 3 && !teamSpotTaken [spot - 3])
					CursorPosition(i, teamClaimSpotButton[spot - 3]);
				else
					CursorPosition(i, playerTeamCenterNode, true, true);
			}
		}
		
		// Left-team buttons exit past the left edge and right-team buttons past Screen.width.
		teamClaimSpotButton[spot].positionTo (0.5f, new Vector3((spot < 4) ? -teamClaimSpotButton[spot].width * 1.5f : Screen.width + teamClaimSpotButton[spot].width * 0.5f, teamClaimSpotButton[spot].position.y), Quintic.easeIn, 0.5f);

		// The label takes the colour of the spot, from player1Color for spot 0 up to player8Color
		// for spot 7; any other value gives black.
		playerSideBoxText[controller].color =
			(spot == 0) ?  Player.player1Color :
			(spot == 1) ?  Player.player2Color :
			(spot == 2) ?  Player.player3Color :
			(spot == 3) ?  Player.player4Color :
			(spot == 4) ?  Player.player5Color :
			(spot == 5) ?  Player.player6Color :
			(spot == 6) ?  Player.player7Color :
			(spot == 7) ?  Player.player8Color :
						   Color.black;
		
		if (spot < 4) {
			StartCoroutine(BounceColor(teamClaimSpotButtonText[spot], 15, Color.blue));
			// The row sits 0.2*(spot+1) of the screen height from the top, centred on the box, and
			// starts off-screen by the box plus icon width. Example: spot 2 lands at 60% height
			// and slides in to 1/8 of the screen width.
			playerSideBox[controller].positionFromTopLeft ((0.2f * (spot + 1)) - (playerSideBox[controller].height / 2 / Screen.height), - classIconBackground[controller, playerClass[controller]].width / Screen.width - playerSideBox[controller].width / Screen.width);
			playerSideBox[controller].positionTo(0.5f, new Vector3(Screen.width * 0.125f - playerSideBox[controller].width * 0.5f, playerSideBox[controller].position.y), Quintic.easeOut, 1);
			// The icon starts just past the left edge on the same row and stops touching the right
			// side of the side box.
			classIconBackground[controller, playerClass[controller]].position = new Vector3(-classIconBackground[controller, playerClass[controller]].width, -0.2f * (spot + 1) * Screen.height + classIconBackground[controller, playerClass[controller]].height / 2);
			classIconBackground[controller, playerClass[controller]].positionTo(0.5f, new Vector3(Screen.width * 0.125f + playerSideBox[controller].width * 0.5f, classIconBackground[controller, playerClass[controller]].position.y), Quintic.easeOut, 1);
			// Only this team's links are rebuilt, along with the center node.
			RefillTeamButtonData(0);
		} else {
			StartCoroutine(BounceColor(teamClaimSpotButtonText[spot], 15, Color.red));
			// Mirror of the left-team case: spot 5 gives 0.2*(5-3) = 40% height, with the boxes
			// sliding in to 7/8 of the screen width.
			playerSideBox[controller].positionFromTopRight ((0.2f * (spot - 3)) - (playerSideBox[controller].height / 2 / Screen.height), - classIconBackground[controller, playerClass[controller]].width / Screen.width - playerSideBox[controller].width / Screen.width);
			playerSideBox[controller].positionTo(0.5f, new Vector3(Screen.width * 0.875f - playerSideBox[controller].width * 0.5f, playerSideBox[controller].position.y), Quintic.easeOut, 1);
			classIconBackground[controller, playerClass[controller]].position = new Vector3(Screen.width, -0.2f * (spot - 3) * Screen.height + classIconBackground[controller, playerClass[controller]].height / 2);
			classIconBackground[controller, playerClass[controller]].positionTo(0.5f, new Vector3((Screen.width * 0.875f) - (playerSideBox[controller].width / 2) - classIconBackground[controller, playerClass[controller]].width, classIconBackground[controller, playerClass[controller]].position.y), Quintic.easeOut, 1);
			RefillTeamButtonData(1);
		}
		
		playerID[controller] = spot;
		playerState[controller] = PLAYER_STATE_READY;
		playerIgnoreInput[controller] = true;
		// Team 0 for spots 0-3, team 1 for spots 4-7.
		playerTeam[controller] = (spot < 4) ? 0 : 1;

		// Returns as soon as any joined controller is not ready, so only the last claimer reaches
		// EnterAddBots, and its index is passed on.
		for (int i = 0; i < 4; i++) {
			if (playerScreen[i] != -1 && playerState[i] != PLAYER_STATE_READY)
				return;
		}
		//All the players playing are done choosing their team spots, enter the bot selection screen
		menuState = STATE_ADD_BOTS;
		EnterAddBots (controller);
	}
	
	/// <summary>
	/// Reverses ClaimTeamSpot. The controller goes back to choosing with its cursor on the center
	/// node, and its boxes slide off the side.
	/// </summary>
	void UnclaimTeamSpot(int controller, int spot) {
		
		playerID[controller] = -1;
		playerIgnoreInput[controller] = false;
		playerState[controller] = PLAYER_STATE_CHOOSE_TEAM;
		CursorPosition (controller, playerTeamCenterNode, true, true);
		
		teamSpotTaken[spot] = false;

		if (spot < 4) {
			playerSideBox[controller].positionTo (0.2f, new Vector3(-playerSideBox[controller].width - classIconBackground[controller,playerClass[controller]].width, playerSideBox[controller].position.y), Quintic.easeOut);
			classIconBackground[controller, playerClass[controller]].positionTo (0.2f, new Vector3(-classIconBackground[controller,playerClass[controller]].width, classIconBackground[controller, playerClass[controller]].position.y), Quintic.easeOut);
			// Returns the button to 5% of the screen width; right-team buttons return to 95% minus
			// their width.
			teamClaimSpotButton[spot].positionTo (0.5f, new Vector3 (0.05f * Screen.width, teamClaimSpotButton [spot].position.y), Quintic.easeOut, 0.2f);
		} else {
			playerSideBox[controller].positionTo (0.2f, new Vector3(Screen.width + classIconBackground[controller, playerClass[controller]].width, playerSideBox[controller].position.y), Quintic.easeOut);
			classIconBackground[controller, playerClass[controller]].positionTo (0.2f, new Vector3(Screen.width, classIconBackground[controller, playerClass[controller]].position.y), Quintic.easeOut);
			teamClaimSpotButton[spot].positionTo (0.5f, new Vector3 (0.95f * Screen.width - teamClaimSpotButton [spot].width, teamClaimSpotButton [spot].position.y), Quintic.easeOut, 0.2f);
		}

		// Restores the spot's own colour on the label, which the claim had set bouncing.
		teamClaimSpotButtonText[spot].color =
			(spot == 0) ?  Player.player1Color :
			(spot == 1) ?  Player.player2Color :
			(spot == 2) ?  Player.player3Color :
			(spot == 3) ?  Player.player4Color :
			(spot == 4) ?  Player.player5Color :
			(spot == 5) ?  Player.player6Color :
			(spot == 6) ?  Player.player7Color :
			(spot == 7) ?  Player.player8Color :
						   Color.black;
		
		RefillTeamButtonData((spot < 4) ? 0 : 1);
	}
	
	/// <summary>
	/// Rebuilds cursor links for one team's free spots. The argument slot toward the screen edge
	/// gets null and the slot toward the middle gets playerTeamCenterNode. The other two slots get
	/// the nearest free spot with a lower index (higher on screen) and with a higher index.
	/// Example: with spots 1 and 2 taken, spot 0 has no lower link, and its higher link skips 1 and
	/// 2 to reach 3.
	/// </summary>
	void RefillTeamButtonData(int team) {
		if (team == 0) {
			for (int i = 0; i < 4; i++) {
				if (!teamSpotTaken [i]) {
					FillButtonData(teamClaimSpotButton[i], null, 
					               (i - 1 >= 0 && !teamSpotTaken[i - 1]) ? teamClaimSpotButton[i - 1] : 
					               (i - 2 >= 0 && !teamSpotTaken[i - 2]) ? teamClaimSpotButton[i - 2] : 
					               (i - 3 >= 0 && !teamSpotTaken[i - 3]) ? teamClaimSpotButton[i - 3] : null, 
						           playerTeamCenterNode, 
					               (i + 1 < 4 && !teamSpotTaken[i + 1]) ? teamClaimSpotButton[i + 1] : 
					               (i + 2 < 4 && !teamSpotTaken[i + 2]) ? teamClaimSpotButton[i + 2] :
					               (i + 3 < 4 && !teamSpotTaken[i + 3]) ? teamClaimSpotButton[i + 3] : null,
					               ID_CLAIM_TEAM_SPOT);
				}
			}
		} else {
			for (int i = 4; i < 8; i++) {
				if (!teamSpotTaken [i]) {
					FillButtonData(teamClaimSpotButton[i], playerTeamCenterNode, 
					               (i - 1 >= 4 && !teamSpotTaken[i - 1]) ? teamClaimSpotButton[i - 1] : 
					               (i - 2 >= 4 && !teamSpotTaken[i - 2]) ? teamClaimSpotButton[i - 2] :
					               (i - 3 >= 4 && !teamSpotTaken[i - 3]) ? teamClaimSpotButton[i - 3] : null, 
					               null, 
					               (i + 1 < 8 && !teamSpotTaken[i + 1]) ? teamClaimSpotButton[i + 1] : 
					               (i + 2 < 8 && !teamSpotTaken[i + 2]) ? teamClaimSpotButton[i + 2] :
					               (i + 3 < 8 && !teamSpotTaken[i + 3]) ? teamClaimSpotButton[i + 3] : null,
					               ID_CLAIM_TEAM_SPOT);
				}
			}
		}
		// The center node links to the first free spot of each team, or null when that team is
		// full, and is marked ID_IGNORE.
		FillButtonData(playerTeamCenterNode, !teamSpotTaken[0] ? teamClaimSpotButton[0] :
			               !teamSpotTaken[1] ? teamClaimSpotButton[1] :
			               !teamSpotTaken[2] ? teamClaimSpotButton[2] :
			               !teamSpotTaken[3] ? teamClaimSpotButton[3] : null, null,
			               !teamSpotTaken[4] ? teamClaimSpotButton[4] :
			               !teamSpotTaken[5] ? teamClaimSpotButton[5] :
			               !teamSpotTaken[6] ? teamClaimSpotButton[6] :
			               !teamSpotTaken[7] ? teamClaimSpotButton[7] : null, null, ID_IGNORE);
	}
	
	/// <summary>
	/// Puts a bot on a free spot. If no slot has botID below 0, slot 0 is reused.
	/// </summary>
	void AddBot(int spot) {
		
		int botIndex = (botID[0] < 0) ? 0 : (botID[1] < 0) ? 1 : (botID[2] < 0) ? 2 : (botID[3] < 0) ? 3 : 0;

		botID[botIndex] = spot;
		// Refreshes the stat boxes with the class already stored for this bot slot.
		UpdateBotClassStats (botClass[botIndex]);
		botTeam[botIndex] = (spot < 4) ? 0 : 1;
		
		// Marking the spot as both taken and bot-held keeps it reachable as a Remove Bot target in
		// RefillBotTeamButtonData.
		teamSpotTaken[spot] = true;
		teamBotSpotTaken[spot] = true;
		
		// The button stays beside its row instead of leaving. On rows 0-1 it sits above the bot's
		// side box, and on rows 2-3 half a box height below it. Its text switches to "Remove Bot"
		// only when the tween finishes.
		teamClaimSpotButton[spot].positionTo (0.3f, new Vector3((spot < 4) ? Screen.width * 0.125f - teamClaimSpotButton[spot].width * 0.5f : Screen.width * 0.875f - teamClaimSpotButton[spot].width * 0.5f, -0.2f * ((spot % 4) + 1) * Screen.height + ((spot % 4 >= 2) ? -botSideBox[botIndex].height * 0.5f : botSideBox[botIndex].height * 0.5f + teamClaimSpotButton[spot].height)), Quintic.easeOut, 0.5f).onComplete = delegate() {
			teamClaimSpotButtonText[spot].text = "Remove Bot";
		};
		
		botSideBoxText[botIndex].color =
			(spot == 0) ?  Player.player1Color :
			(spot == 1) ?  Player.player2Color :
			(spot == 2) ?  Player.player3Color :
			(spot == 3) ?  Player.player4Color :
			(spot == 4) ?  Player.player5Color :
			(spot == 5) ?  Player.player6Color :
			(spot == 6) ?  Player.player7Color :
			(spot == 7) ?  Player.player8Color :
						   Color.black;
		
		if (spot < 4) {
			StartCoroutine(BounceColor(teamClaimSpotButtonText[spot], 15, Color.blue));
			botSideBox[botIndex].positionFromTopLeft ((0.2f * (spot + 1)) - (botSideBox[botIndex].height / 2 / Screen.height), - botClassBox[botIndex].width / Screen.width - botSideBox[botIndex].width / Screen.width);
			botSideBox[botIndex].positionTo(0.5f, new Vector3(Screen.width * 0.125f - botSideBox[botIndex].width * 0.5f, botSideBox[botIndex].position.y), Quintic.easeOut, 1);
			botClassBox[botIndex].position = new Vector3(-botClassBox[botIndex].width, -0.2f * (spot + 1) * Screen.height + botClassBox[botIndex].height / 2);
			botClassBox[botIndex].positionTo(0.5f, new Vector3(Screen.width * 0.125f + botSideBox[botIndex].width * 0.5f, botClassBox[botIndex].position.y), Quintic.easeOut, 1);
			RefillBotTeamButtonData(0);
		} else {
			StartCoroutine(BounceColor(teamClaimSpotButtonText[spot], 15, Color.red));
			botSideBox[botIndex].positionFromTopRight ((0.2f * (spot - 3)) - (botSideBox[botIndex].height / 2 / Screen.height), - botClassBox[botIndex].width / Screen.width - botSideBox[botIndex].width / Screen.width);
			botSideBox[botIndex].positionTo(0.5f, new Vector3(Screen.width * 0.875f - botSideBox[botIndex].width * 0.5f, botSideBox[botIndex].position.y), Quintic.easeOut, 1);
			botClassBox[botIndex].position = new Vector3(Screen.width, -0.2f * (spot - 3) * Screen.height + botClassBox[botIndex].height / 2);
			botClassBox[botIndex].positionTo(0.5f, new Vector3((Screen.width * 0.875f) - (botSideBox[botIndex].width / 2) - botClassBox[botIndex].width, botClassBox[botIndex].position.y), Quintic.easeOut, 1);
			RefillBotTeamButtonData(1);
		}
		
		// At four bots, DisableAddBots below hides every remaining Add Bot button.
		numBots++;
		
		if (IsValidTeams()) {
			selectMapButtonText.text = "Select Map";
			selectMapButtonText.color = new Color(0,.5f,0);
		} else {
			selectMapButtonText.text = "Invalid Teams";
			selectMapButtonText.color = Color.red;
		}
		
		if (numBots == 4)
			DisableAddBots ();
		
	}
	
	/// <summary>
	/// Frees bot slot `bot` and its spot, slides the bot boxes out and brings the spot's button
	/// back from its screen edge as "Add Bot".
	/// </summary>
	void RemoveBot(int spot, int bot) {
		
		botID[bot] = -1;
		
		teamSpotTaken[spot] = false;
		teamBotSpotTaken[spot] = false;
		
		if (spot < 4) {
			botSideBox[bot].positionTo (0.2f, new Vector3(-botSideBox[bot].width - botClassBox[bot].width, botSideBox[bot].position.y), Quintic.easeOut);
			botClassBox[bot].positionTo (0.2f, new Vector3(-botClassBox[bot].width, botClassBox[bot].position.y), Quintic.easeOut);
			// The button is first placed off-screen on its row, at 0.2+0.2*spot from the top, so
			// the tween slides it in to 5% width at the row centre.
			teamClaimSpotButton [spot].positionFromTopLeft (0.2f + (0.2f * spot) - (teamClaimSpotButton [spot].height / 2 / Screen.height), - teamClaimSpotButton [spot].width / Screen.width);
			teamClaimSpotButton [spot].positionTo (0.5f, new Vector3 (0.05f * Screen.width, -0.2f * (spot + 1) * Screen.height + teamClaimSpotButton [spot].height / 2), Quintic.easeOut, 0.2f);
			RefillBotTeamButtonData(0);
		} else {
			botSideBox[bot].positionTo (0.2f, new Vector3(Screen.width + botClassBox[bot].width, botSideBox[bot].position.y), Quintic.easeOut);
			botClassBox[bot].positionTo (0.2f, new Vector3(Screen.width, botClassBox[bot].position.y), Quintic.easeOut);
			// Right-team version: for spot 5 the button starts at 0.4 from the top and lands at
			// 95% width minus its own width.
			teamClaimSpotButton [spot].positionFromTopRight (0.2f + (0.2f * (spot - 4)) - (teamClaimSpotButton [spot].height / 2 / Screen.height), - teamClaimSpotButton [spot].width / Screen.width);
			teamClaimSpotButton [spot].positionTo (0.5f, new Vector3 (0.95f * Screen.width - teamClaimSpotButton [spot].width, -0.2f * (spot - 3) * Screen.height + teamClaimSpotButton [spot].height / 2), Quintic.easeOut, 0.2f);
			RefillBotTeamButtonData(1);
		}

		teamClaimSpotButtonText[spot].color =
			(spot == 0) ?  Player.player1Color :
			(spot == 1) ?  Player.player2Color :
			(spot == 2) ?  Player.player3Color :
			(spot == 3) ?  Player.player4Color :
			(spot == 4) ?  Player.player5Color :
			(spot == 5) ?  Player.player6Color :
			(spot == 6) ?  Player.player7Color :
			(spot == 7) ?  Player.player8Color :
						   Color.black;
		teamClaimSpotButtonText[spot].text = "Add Bot";
		
		numBots--;
		
		if (IsValidTeams()) {
			selectMapButtonText.text = "Select Map";
			selectMapButtonText.color = new Color(0,.5f,0);
		} else {
			selectMapButtonText.text = "Invalid Teams";
			selectMapButtonText.color = Color.red;
		}
		
		// Reaching 3 means the count just dropped from four, so the hidden Add Bot buttons come
		// back.
		if (numBots == 3)
			EnableAddBots();
		
	}
	
	/// <summary>
	/// Hides every spot that holds neither a player nor a bot. The spots are marked taken only
	/// while the links are rebuilt, so the refill skips them as targets. The marks are then
	/// cleared, which leaves the spot state as it was for EnableAddBots to find again.
	/// </summary>
	void DisableAddBots() {
		bool[] tempSpotTaken = new bool[8];
		for (int i = 0; i < 8; i++) {
			if (!teamSpotTaken [i] && !teamBotSpotTaken [i]) {
				teamSpotTaken[i] = true;
				tempSpotTaken[i] = true;
				if (i < 4) {
					teamClaimSpotButton[i].positionTo (0.4f, new Vector3 (-teamClaimSpotButton[i].width, teamClaimSpotButton[i].localPosition.y), Quintic.easeIn, 0);
				} else {
					teamClaimSpotButton[i].positionTo (0.4f, new Vector3 (Screen.width, teamClaimSpotButton[i].localPosition.y), Quintic.easeIn, 0);
				}
			}
		}
		RefillBotTeamButtonData (0);
		RefillBotTeamButtonData (1);
		for (int i = 0; i < 8; i++) {
			if (tempSpotTaken[i]) {
				teamSpotTaken[i] = false;
			}
		}
	}
	
	/// <summary>
	/// Slides the free, non-bot spots back to 5% or 95% of the screen width and rebuilds both
	/// teams' links.
	/// </summary>
	void EnableAddBots() {
		for (int i = 0; i < 8; i++) {
			if (!teamSpotTaken [i] && !teamBotSpotTaken [i]) {
				if (i < 4) {
					teamClaimSpotButton[i].positionTo (0.2f, new Vector3 (0.05f * Screen.width, teamClaimSpotButton[i].localPosition.y), Quintic.easeIn, 0.2f);
				} else {
					teamClaimSpotButton[i].positionTo (0.2f, new Vector3 (0.95f * Screen.width - teamClaimSpotButton[i].width, teamClaimSpotButton[i].localPosition.y), Quintic.easeIn, 0.2f);
				}
			}
		}
		RefillBotTeamButtonData (0);
		RefillBotTeamButtonData (1);
	}
	
	/// <summary>
	/// Rebuilds bot-screen links for one team. Free spots get links as Add Bot buttons, and each
	/// bot spot gets links for both its button and its class box. Player-held spots are passed
	/// over. In the neighbour scans, `right` looks at higher indices and `left` at lower ones.
	/// </summary>
	void RefillBotTeamButtonData(int team) {
		if (team == 0) {
			for (int i = 0; i < 4; i++) {
				if (!teamSpotTaken[i]) {
					UIObject right = null;
					UIObject left = null;
					// A bot spot found while scanning down gives its button on rows 0-1 (button
					// above class box) and its class box on rows 2-3. This picks whichever of the
					// pair is met first from that direction.
					for (int j = i + 1; j < 4 && right == null; j++) {
						if (!teamSpotTaken[j]) {
							right = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 2)
								right = teamClaimSpotButton[j];
							else
								right = GetBotClassBoxForSpot(j);
						}
					}
					// Scanning up takes the reverse: the class box on rows 0-1 and the button on
					// rows 2-3. Example: from free spot 3, a bot on spot 1 gives spot 1's class
					// box.
					for (int j = i - 1; j >= 0 && left == null; j--) {
						if (!teamSpotTaken[j]) {
							left = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 2)
								left = GetBotClassBoxForSpot(j);
							else
								left = teamClaimSpotButton[j];
						}
					}
					// A free spot links toward selectMapButton on the middle side, with null
					// toward the screen edge.
					FillButtonData (teamClaimSpotButton[i], null, 
									left, 
									selectMapButton,
					               	right,
					               	ID_CLAIM_TEAM_SPOT);
				} else if (teamBotSpotTaken[i]) {
					UIObject right = null;
					UIObject left = null;
					for (int j = i + 1; j < 4 && right == null; j++) {
						if (!teamSpotTaken[j]) {
							right = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 2)
								right = teamClaimSpotButton[j];
							else
								right = GetBotClassBoxForSpot(j);
						}
					}
					for (int j = i - 1; j >= 0 && left == null; j--) {
						if (!teamSpotTaken[j]) {
							left = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 2)
								left = GetBotClassBoxForSpot(j);
							else
								left = teamClaimSpotButton[j];
						}
					}
					// On rows 0-1 the button links down to its own class box and up to `left`. On
					// rows 2-3 the class box is above the button, so the links swap.
					FillButtonData (teamClaimSpotButton[i], null, 
					                (i < 2) ? left : GetBotClassBoxForSpot (i),
									selectMapButton,
					                (i < 2) ? GetBotClassBoxForSpot (i) : right,
					                ID_REMOVE_BOT);
					// The class box gets the opposite pairing, so the button and box always link
					// to each other.
					FillButtonData (GetBotClassBoxForSpot (i), null, 
					                (i < 2) ? teamClaimSpotButton[i] : left,
									selectMapButton,
					                (i < 2) ? right : teamClaimSpotButton [i], 
					                ID_CHOOSE_BOT_CLASS);
				}
			}
		} else {
			// Same as team 0, mirrored: selectMapButton goes in the first link slot, the scan
			// bounds are 4-7, and the row split is at 6.
			for (int i = 4; i < 8; i++) {
				if (!teamSpotTaken[i]) {
					UIObject right = null;
					UIObject left = null;
					for (int j = i + 1; j < 8 && right == null; j++) {
						if (!teamSpotTaken[j]) {
							right = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 6)
								right = teamClaimSpotButton[j];
							else
								right = GetBotClassBoxForSpot(j);
						}
					}
					for (int j = i - 1; j >= 4 && left == null; j--) {
						if (!teamSpotTaken[j]) {
							left = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 6)
								left = GetBotClassBoxForSpot(j);
							else
								left = teamClaimSpotButton[j];
						}
					}
					FillButtonData (teamClaimSpotButton[i], 
					               	selectMapButton,
					               	left, 
					               	null,
					               	right,
					               	ID_CLAIM_TEAM_SPOT);
				} else if (teamBotSpotTaken[i]) {
					UIObject right = null;
					UIObject left = null;
					for (int j = i + 1; j < 8 && right == null; j++) {
						if (!teamSpotTaken[j]) {
							right = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 6)
								right = teamClaimSpotButton[j];
							else
								right = GetBotClassBoxForSpot(j);
						}
					}
					for (int j = i - 1; j >= 4 && left == null; j--) {
						if (!teamSpotTaken[j]) {
							left = teamClaimSpotButton[j];
						} else if (teamBotSpotTaken[j]) {
							if (j < 6)
								left = GetBotClassBoxForSpot(j);
							else
								left = teamClaimSpotButton[j];
						}
					}
					FillButtonData (teamClaimSpotButton[i], selectMapButton, 
					                (i < 6) ? left : GetBotClassBoxForSpot (i), 
					                null,
					                (i < 6) ? GetBotClassBoxForSpot (i) : right,
					                ID_REMOVE_BOT);
					FillButtonData (GetBotClassBoxForSpot (i), 
						            selectMapButton,
					                (i < 6) ? teamClaimSpotButton[i] : left,
					                null,
					                (i < 6) ? right : teamClaimSpotButton [i], 
					                ID_CHOOSE_BOT_CLASS);
				}
			}
			
		}
		// Built on every call, whichever team changed. The map button links to the first spot on
		// each side that is free or bot-held, or null if there is none.
		FillButtonData(selectMapButton, !teamSpotTaken[0] || teamBotSpotTaken[0] ? teamClaimSpotButton[0] : 
			               !teamSpotTaken[1] || teamBotSpotTaken[1] ? teamClaimSpotButton[1] : 
					       !teamSpotTaken[2] || teamBotSpotTaken[2] ? teamClaimSpotButton[2] : 
					       !teamSpotTaken[3] || teamBotSpotTaken[3] ? teamClaimSpotButton[3] : null,
			               null,
			               !teamSpotTaken[4] || teamBotSpotTaken[4] ? teamClaimSpotButton[4] : 
				           !teamSpotTaken[5] || teamBotSpotTaken[5] ? teamClaimSpotButton[5] : 
					       !teamSpotTaken[6] || teamBotSpotTaken[6] ? teamClaimSpotButton[6] : 
					       !teamSpotTaken[7] || teamBotSpotTaken[7] ? teamClaimSpotButton[7] : null,
					                null, ID_CONTINUE);
	}
}
