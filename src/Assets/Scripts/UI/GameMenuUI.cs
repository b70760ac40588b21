/*
 * Runs the in-match pause menu: releasing the platform menu button toggles between a frozen state
 * (Time.timeScale 0, music paused, menu shown) and normal play. Start builds every button, info
 * box and the two-ball cursor once, all hidden, and links Return and Quit to each other through
 * UIObjectData so up and down navigation wraps. While paused, Update reads the left sticks of
 * players 1 to 4 to move the cursor and the O and A buttons to cancel or confirm. Choosing Quit
 * first swaps the two buttons into a "Quit?"/"Cancel" confirm step, and Forward and Cancel share
 * the tryingToQuit flag to track it. Separately, between rounds, A returns to the main menu once
 * timePassed reaches 5.
 */
using UnityEngine;
public class GameMenuUI : MonoBehaviour, OuyaSDK.IMenuButtonUpListener
{
	public GameObject dodgeballPrefab;

    const int ID_RETURN = 0;
    const int ID_QUIT = 1;
	const float RETRIGGER_DELAY = 0.3f;	//after pressing stick
	const float SCROLL_DELAY = 0.1f;	//if staying down
	/// <summary>
	/// Reference string whose measured height sets text scale: each scale argument below is the
	/// wanted text height divided by this height.
	/// </summary>
	const string TEXT_SIZE_CONST = "TPgq";
	float TEXT_SIZE_Y;
	
	/// <summary>
	/// Set in Start, so it is null until this component's Start has run.
	/// </summary>
	public static GameMenuUI instance;
	
	UIText textFont;
	
	GameObject cursor;
	/// <summary>
	/// Set only by CursorPosition. MoveUp, MoveDown and Forward read its userData, so it must be a
	/// button that Start gave a UIObjectData.
	/// </summary>
	UIObject currentCursorTarget;
	/// <summary>
	/// Scratch holder for the userData read by the move and confirm methods.
	/// </summary>
	UIObjectData data;

	void Start ()
	{
		// Registers for menu-button-up callbacks into OuyaMenuButtonUp. OnDestroy undoes this.
		OuyaSDK.registerMenuButtonUpListener(this);
		
		instance = this;
		textFont = new UIText("arial", "arial.png");
		TEXT_SIZE_Y = textFont.sizeForText(TEXT_SIZE_CONST).y;
		
		//Set up cursor look
		cursor = new GameObject();
		
		// The names "Ball 1" and "Ball 2" matter: CursorScale and CursorPosition find the balls by
		// them. The position set here is replaced the first time CursorPosition runs.
		GameObject ball = Instantiate(dodgeballPrefab) as GameObject;
		ball.name = "Ball 1";
		ball.transform.parent = cursor.transform;
		ball.transform.position = new Vector3(-Screen.height*0.075f, Screen.height*0.075f, 0);
        ball.renderer.material.SetColor("_Color", Color.red);

		ball = Instantiate(dodgeballPrefab) as GameObject;
		ball.name = "Ball 2";
		ball.transform.parent = cursor.transform;
		ball.transform.position = new Vector3(-Screen.height*0.075f, Screen.height*0.075f, 0);
        ball.renderer.material.SetColor("_Color", Color.red);

		// Ball size scales with screen height, e.g. 0.045 × 1080 = 48.6 units per axis.
		CursorScale(cursor, Screen.height*0.045f);
		cursor.SetActive(false);
		
		//return button and text
		returnGameButton = UIButton.create("button.png", "buttonInvert.png", 0, 0);
		// Sizes come from screen height, e.g. at 1080 this button is 243 × 81. Its y is -540 +
		// 121.5 = -418.5, and Quit's is -540 - 40.5 = -580.5, two button heights apart. Cancel,
		// Forward and Pause move the buttons back to these same slots.
		returnGameButton.setSize(Screen.height*0.225f, Screen.height*0.075f); 			
		returnGameButton.position = new Vector3(Screen.width*0.5f - returnGameButton.width*0.5f, 
									      	    -Screen.height*0.5f + returnGameButton.height*1.5f);		
		returnGameButton.hidden = true;
		// Scale = (half the button height) / (reference text height), so the label is half as tall
		// as the button.
		returnGameButtonText = textFont.addTextInstance("Return", 0, 0, returnGameButton.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
		                                             0, Color.blue);
		returnGameButtonText.parentUIObject = returnGameButton;
		returnGameButtonText.positionCenter();
		returnGameButtonText.hidden = true;
		
		//quit button and text
		quitGameButton = UIButton.create("button.png", "buttonInvert.png", 0, 0);
		quitGameButton.setSize(Screen.height*0.225f, Screen.height*0.075f); 			
		quitGameButton.position = new Vector3(Screen.width*0.5f - quitGameButton.width*0.5f, 
									      	    -Screen.height*0.5f - quitGameButton.height*0.5f);
		quitGameButton.hidden = true;		
		quitGameButtonText = textFont.addTextInstance("Quit", 0, 0, quitGameButton.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
		                                             0, Color.blue);
		quitGameButtonText.parentUIObject = quitGameButton;
		quitGameButtonText.positionCenter();			
		quitGameButtonText.hidden = true;

		//game mode box and text
		gameModeBox = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
		gameModeBox.setSize(Screen.height*0.45f, Screen.height*0.1f); 			
		gameModeBox.position = new Vector3(Screen.width*0.5f - gameModeBox.width*0.5f, 
									      	    -Screen.height*0.1f);
		gameModeBox.hidden = true;
		// The mode, round and scoring texts are built only here. Pause does not rewrite them.
		gameModeBoxText = textFont.addTextInstance(GameStats.instance.roundType.ToString(), 0, 0, gameModeBox.height*0.6f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
		                                             0, Color.red);
		gameModeBoxText.parentUIObject = gameModeBox;
		gameModeBoxText.positionCenter();
		gameModeBoxText.hidden = true;

		//round box and text
		roundBox = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
		roundBox.setSize(Screen.height*0.45f, Screen.height*0.1f); 
		roundBox.position = new Vector3(Screen.width*0.5f - roundBox.width*0.5f, 
		                                     -Screen.height*0.2f);
		roundBox.hidden = true;
		roundBoxText = textFont.addTextInstance("Round: " + (GameStats.instance.curRound+1) + "/" + GameStats.instance.numRounds, 0, 0, 
		                                             roundBox.height*0.6f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
		                                             0, Color.red);
		roundBoxText.parentUIObject = roundBox;
		roundBoxText.positionCenter();			
		roundBoxText.hidden = true;

		//score type box and text
		scoreTypeBox = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
		scoreTypeBox.setSize(Screen.height*0.45f, Screen.height*0.1f); 
		scoreTypeBox.position = new Vector3(Screen.width*0.5f - scoreTypeBox.width*0.5f, 
		                                      -Screen.height*0.7f);
		scoreTypeBox.hidden = true;
		scoreTypeBoxText = textFont.addTextInstance("Scoring: " + (GameStats.instance.cumulative ? "Cumulative" : "Final Round"), 0, 0, 
		                                             scoreTypeBox.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
		                                             0, Color.red);
		scoreTypeBoxText.parentUIObject = scoreTypeBox;
		scoreTypeBoxText.positionCenter();			
		scoreTypeBoxText.hidden = true;
		
		// The cumulative and score boxes exist only when cumulative is set. Pause and Unpause
		// check the same flag before touching them.
		if (GameStats.instance.cumulative) {			
			int redScore = GameStats.instance.GetCumulativeScore(0);
			int blueScore = GameStats.instance.GetCumulativeScore(1);
			
			//cumulative score box
			cumulativeBox = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
			cumulativeBox.setSize(Screen.height*0.45f, Screen.height*0.1f); 
			cumulativeBox.position = new Vector3(Screen.width*0.5f - cumulativeBox.width*0.5f, 
												  -Screen.height*0.8f);
			cumulativeBox.hidden = true;
			cumulativeBoxText = textFont.addTextInstance("Cumulative Score", 0, 0, 
																cumulativeBox.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
																0, redScore > blueScore ? Color.red : 
																	redScore < blueScore ? Color.blue : new Color(0, 0.75f, 0));
			cumulativeBoxText.parentUIObject = cumulativeBox;
			cumulativeBoxText.positionCenter();			
			cumulativeBoxText.hidden = true;

			//red score box
			redScoreBox = UIButton.create("boxTextureSquare.png", "boxTextureSquare.png", 0, 0);
			redScoreBox.setSize(Screen.height*0.1f, Screen.height*0.1f); 
			// Red box sits just left of the cumulative box and blue just right, both on the same
			// row.
			redScoreBox.position = new Vector3(Screen.width*0.5f - redScoreBox.width - cumulativeBox.width*0.5f, 
											      -Screen.height*0.8f);
			redScoreBox.hidden = true;
			redScoreBoxText = textFont.addTextInstance(redScore.ToString(), 0, 0, 
																redScoreBox.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
																0, Color.red);
			redScoreBoxText.parentUIObject = redScoreBox;
			redScoreBoxText.positionCenter();			
			redScoreBoxText.hidden = true;
			
			//blue score box
			blueScoreBox = UIButton.create("boxTextureSquare.png", "boxTextureSquare.png", 0, 0);
			blueScoreBox.setSize(Screen.height*0.1f, Screen.height*0.1f); 
			blueScoreBox.position = new Vector3(Screen.width*0.5f + cumulativeBox.width*0.5f, 
											      -Screen.height*0.8f);
			blueScoreBox.hidden = true;
			blueScoreBoxText = textFont.addTextInstance(blueScore.ToString(), 0, 0, 
																blueScoreBox.height*0.5f/textFont.sizeForText(TEXT_SIZE_CONST).y, 
																0, Color.blue);	
			blueScoreBoxText.parentUIObject = blueScoreBox;
			blueScoreBoxText.positionCenter();			
			blueScoreBoxText.hidden = true;

		}
		
		//User data.
		UIObjectData uiData = new UIObjectData();
		
		// Up and down both point at the other button, so with two entries navigation wraps.
		// switchID is what Forward branches on.
		uiData.nextUp = quitGameButton;
		uiData.nextDown = quitGameButton;
		uiData.switchID = ID_RETURN;
		returnGameButton.userData = uiData;
		
		uiData = new UIObjectData();
		uiData.nextUp = returnGameButton;
		uiData.nextDown = returnGameButton;
		uiData.switchID = ID_QUIT;
		quitGameButton.userData = uiData;
			
		// Cursor starts on Return. Pause does not move it, so it stays wherever it last was.
		CursorPosition(returnGameButton);
	}
	
	/// <summary>
	/// True while a stick is held past the 0.2 dead zone. A first push moves at once and later
	/// moves wait on LSVInputDelay.
	/// </summary>
	bool leftStickVerticalInput = false;
	bool leftStickHorizontalInput = false;
	float LSVInputDelay = 0;
	float LSHInputDelay = 0;
	/// <summary>
	/// Written in LateUpdate so VerticalInputCheck can count real seconds between frames, because
	/// Time.deltaTime is 0 while paused.
	/// </summary>
	float lastRealtime = 0;
	/// <summary>
	/// Adds Time.deltaTime only while not in a round, so it does not grow while paused. It is not
	/// reset anywhere here.
	/// </summary>
	float timePassed = 0;
	/// <summary>
	/// True during the quit confirmation, when Return reads "Quit?" and Quit reads "Cancel".
	/// </summary>
	bool tryingToQuit = false;
	/// <summary>
	/// Set by Unpause and cleared in LateUpdate, so IsPaused still reports true for the rest of the
	/// frame the menu closed in.
	/// </summary>
	bool justLeftMenu = false;
	
	#region GUI

	#region Buttons
	UIButton returnGameButton;
	UITextInstance returnGameButtonText;
	UIButton quitGameButton;
	UITextInstance quitGameButtonText;
	#endregion
	#region GUI_GAME_INFO_UI
	UIButton gameModeBox;
	UITextInstance gameModeBoxText;
	UIButton roundBox;
	UITextInstance roundBoxText;
	UIButton scoreTypeBox;
	UITextInstance scoreTypeBoxText;
	UIButton cumulativeBox;
	UITextInstance cumulativeBoxText;
	UIButton redScoreBox;
	UITextInstance redScoreBoxText;
	UIButton blueScoreBox;
	UITextInstance blueScoreBoxText;	
	#endregion
	
	void OnDestroy() {
		OuyaSDK.unregisterMenuButtonUpListener(this);
	}

	// Update is called once per frame
	void Update () {

		// Buttons are handled before the stick, so a confirm acts on the target from before any
		// move this frame.
		HandleButtonEvent();
		if (!GameStats.instance.inRound && timePassed < 5)
			timePassed += Time.deltaTime;
		// Stick navigation happens only while paused.
		if (Time.timeScale == 0)
			VerticalInputCheck();
	}
	
	void LateUpdate() {
		justLeftMenu = false;
		lastRealtime = Time.realtimeSinceStartup;
	}
	
	void HandleButtonEvent() {
		if (Time.timeScale == 0)
		{
			// O wins over A when both go down in the same frame.
			if(OuyaExampleCommon.GetButtonDown(OuyaController.BUTTON_O)) 
			{
				Cancel();
			}
			else if(OuyaExampleCommon.GetButtonDown(OuyaController.BUTTON_A)) 
			{
				Forward();
			}	
		}
		// Between rounds, A leads back to the main menu after 5 seconds, unless quitting is
		// already set.
		if (!GameStats.instance.inRound && timePassed >= 5f && !GameStats.instance.quitting) {
			if(OuyaExampleCommon.GetButtonDown(OuyaController.BUTTON_A))
			{
				SoundSourcer.instance.PlayDumbSound(SoundSourcer.instance.forwardClip);
				GameStats.instance.QuitToMainMenu();
			}
		}
	}
	
	public void OuyaMenuButtonUp()
	{	
		PauseButtonPressed();
	}

	/// <summary>
	/// Picks the single strongest stick across players 1 to 4. E.g. 0.5 and -0.8 give maxPositive
	/// 0.5 and maxNegative -0.8. Since 0.8 &gt; 0.5, finalY is -0.8 and the cursor moves down. On
	/// equal size the positive side wins.
	/// </summary>
	void VerticalInputCheck () {
		float maxPositive = 0;
		float maxNegative = 0;
		
		for (int i = 1; i <= 4; i++) {
			float LY = OuyaExampleCommon.GetAxis(OuyaController.AXIS_LS_Y, (OuyaSDK.OuyaPlayer)i);
			
			maxPositive = Mathf.Max(maxPositive, LY);
			maxNegative = Mathf.Min(maxNegative, LY);
		}
		
		float finalY = (Mathf.Abs(maxNegative) > maxPositive) ? maxNegative : maxPositive;
		
		// First push moves once and waits RETRIGGER_DELAY (0.3 s). While held, it then repeats
		// every SCROLL_DELAY (0.1 s), counting down in real time.
		if (finalY > 0.2f) {
			if (!leftStickVerticalInput) {
				LSVInputDelay = RETRIGGER_DELAY;
				leftStickVerticalInput = true;
				MoveUp();
			}
			else {	
				if (LSVInputDelay <= 0) {
					LSVInputDelay = SCROLL_DELAY;
					MoveUp();
				}
				else {
					LSVInputDelay -= Time.realtimeSinceStartup - lastRealtime;
				}
			}
		}
		else if (finalY < -0.2f) {
			if (!leftStickVerticalInput) {
				LSVInputDelay = RETRIGGER_DELAY;
				leftStickVerticalInput = true;
				MoveDown();
			}
			else {	
				if (LSVInputDelay <= 0) {
					LSVInputDelay = SCROLL_DELAY;
					MoveDown();
				}
				else {
					LSVInputDelay -= Time.realtimeSinceStartup - lastRealtime;
				}
			}			
		}
		else {
			// Back inside the dead zone, the next push counts as a first push again and moves at
			// once.
			leftStickVerticalInput = false;
		}
	}
		
	public bool IsPaused() {
		// Also true for the rest of the frame in which Unpause ran, through justLeftMenu.
		return justLeftMenu || Time.timeScale == 0;
	}

	void PauseButtonPressed () {
		// So a menu-button release in the same frame the menu closed takes the Unpause branch
		// again, not Pause.
		if (!IsPaused())
			Pause();
		else
			Unpause();
	}
	
	void MoveDown () {
		// If no neighbour is set, the cursor stays put.
		data = currentCursorTarget.userData;
		if (data.nextDown != null)
			CursorPosition(data.nextDown);
	}
	
	void MoveUp () {
		data = currentCursorTarget.userData;
		if (data.nextUp != null)
			CursorPosition(data.nextUp);
	}
	
	//back button
	void Cancel() {
		// In the confirm step, the buttons slide back to their normal slots over 0.3 s and get
		// their labels back. Otherwise O closes the menu.
		if (tryingToQuit) {
			returnGameButton.positionTo(0.3f, 
								  new Vector3(Screen.width*0.5f - returnGameButton.width*0.5f, 
	            								 -Screen.height*0.5f + returnGameButton.height*1.5f), 
	            								 Easing.Quartic.easeOut, 0);
			quitGameButton.positionTo(0.3f, 
								new Vector3(Screen.width*0.5f - quitGameButton.width*0.5f, 
	            								 -Screen.height*0.5f - quitGameButton.height*0.5f),
	            								 Easing.Quartic.easeOut, 0);
			quitGameButtonText.text = "Quit";
			returnGameButtonText.text = "Return";
			returnGameButtonText.color = Color.blue;
			tryingToQuit = false;
		}
		else
			Unpause();
	}
	
	//forward button
	void Forward() {
		data = currentCursorTarget.userData;
		// In the confirm step the Return button reads "Quit?", so confirming it quits. Otherwise
		// it resumes play.
		if (data.switchID == ID_RETURN) {
			if (tryingToQuit)
				GameStats.instance.QuitToMainMenu();
			else
				Unpause();
		}
		else if (data.switchID == ID_QUIT) {
			// Quit toggles the confirm step. Entering it swaps the two buttons' slots and relabels
			// them. Leaving it restores the layout, the same as Cancel does.
			if(tryingToQuit) {
				returnGameButton.positionTo(0.3f, 
								  new Vector3(Screen.width*0.5f - returnGameButton.width*0.5f, 
	            								 -Screen.height*0.5f + returnGameButton.height*1.5f), 
	            								 Easing.Quartic.easeOut, 0);
				quitGameButton.positionTo(0.3f, 
								 new Vector3(Screen.width*0.5f - quitGameButton.width*0.5f, 
	            								 -Screen.height*0.5f - quitGameButton.height*0.5f),
	            								 Easing.Quartic.easeOut, 0);
				quitGameButtonText.text = "Quit";
				returnGameButtonText.text = "Return";
				returnGameButtonText.color = Color.blue;
			}
			else {
				returnGameButton.positionTo(0.3f, 
								  new Vector3(Screen.width*0.5f - returnGameButton.width*0.5f, 
	            								 -Screen.height*0.5f - returnGameButton.height*0.5f), 
	            								 Easing.Quartic.easeOut, 0);	
				quitGameButton.positionTo(0.3f,
								  new Vector3(Screen.width*0.5f - quitGameButton.width*0.5f, 
	            								 -Screen.height*0.5f + quitGameButton.height*1.5f),
	            								 Easing.Quartic.easeOut, 0);
				quitGameButtonText.text = "Cancel";
				returnGameButtonText.text = "Quit?";
				returnGameButtonText.color = Color.red;
			}
			// Flipped after either branch, so each A on Quit moves in or out of the confirm step.
			tryingToQuit = !tryingToQuit;
		}
	}
	
	void CursorPosition(UIObject cursorTarget) {
		
		// Parenting to the target means the cursor rides along while the button tweens during the
		// confirm swap.
		cursor.transform.parent = cursorTarget.client.transform;
		// If the sprite's origin is not at its centre, a half-width and negative half-height
		// offset moves the cursor to the centre.
		cursor.transform.localPosition = (cursorTarget as UISprite).gameObjectOriginInCenter ? 
	        new Vector3(0, 0, -5) : new Vector3(cursorTarget.width*0.5f, -cursorTarget.height*0.5f, -5);
		
		currentCursorTarget = cursorTarget;
		
		//placing balls on both sides of the target
		GameObject ball = cursor.transform.Find("Ball 1").gameObject;
		// Balls sit just outside each edge, e.g. width 243 and scale 48.6 give ±(121.5 + 29.16) =
		// ±150.66.
		ball.transform.localPosition = new Vector3(-cursorTarget.width*0.5f - ball.transform.localScale.x*0.6f, 0, 0);
			
		ball = cursor.transform.Find("Ball 2").gameObject;
		ball.transform.localPosition = new Vector3(cursorTarget.width*0.5f + ball.transform.localScale.x*0.6f, 0, 0);
	}
	
	void CursorScale(GameObject cursorCenter, float scale) {
		// i runs 1 and 2, matching the two ball names set in Start.
		for (int i = 1; i < 3; i++) {
			GameObject ball = cursorCenter.transform.Find("Ball "+i).gameObject;
			ball.transform.localScale = Vector3.one*scale;
		}
	}
	#endregion
	
	void Pause () {
		// Zero timeScale freezes deltaTime-driven play, but Update still runs, which is how the
		// menu keeps taking input.
		Time.timeScale = 0;
		SoundSourcer.instance.audio.Pause();

		returnGameButton.hidden = false;
		returnGameButtonText.hidden = false;
		quitGameButton.hidden = false;
		quitGameButtonText.hidden = false;
		gameModeBox.hidden = false;
		gameModeBoxText.hidden = false;
		roundBox.hidden = false;
		roundBoxText.hidden = false;
		scoreTypeBox.hidden = false;
		scoreTypeBoxText.hidden = false;
		if (GameStats.instance.cumulative) {
			// Scores are read fresh on each pause because they change between rounds.
			int redScore = GameStats.instance.GetCumulativeScore(0);
			int blueScore = GameStats.instance.GetCumulativeScore(1);
			cumulativeBoxText.color = redScore > blueScore ? Color.red : 
				redScore < blueScore ? Color.blue : new Color(0, 0.75f, 0);
			redScoreBoxText.text = redScore.ToString();
			blueScoreBoxText.text = blueScore.ToString();
			cumulativeBox.hidden = false;
			cumulativeBoxText.hidden = false;
			redScoreBox.hidden = false;
			redScoreBoxText.hidden = false;
			blueScoreBox.hidden = false;
			blueScoreBoxText.hidden = false;
		}
		cursor.SetActive(true);
		
		// Resets layout and labels instantly, since Unpause clears tryingToQuit without moving the
		// buttons back.
		returnGameButton.position = new Vector3(Screen.width*0.5f - returnGameButton.width*0.5f, 
	            			      -Screen.height*0.5f + returnGameButton.height*1.5f);
		returnGameButtonText.text = "Return";
		returnGameButtonText.color = Color.blue;
		quitGameButton.position = new Vector3(Screen.width*0.5f - quitGameButton.width*0.5f, 
	            			      -Screen.height*0.5f - quitGameButton.height*0.5f);
		quitGameButtonText.text = "Quit";
	}
	
	void Unpause() {
		Time.timeScale = 1;
		SoundSourcer.instance.audio.Play();
		returnGameButton.hidden = true;
		returnGameButtonText.hidden = true;
		quitGameButton.hidden = true;
		quitGameButtonText.hidden = true;
		gameModeBox.hidden = true;
		gameModeBoxText.hidden = true;
		roundBox.hidden = true;
		roundBoxText.hidden = true;
		scoreTypeBox.hidden = true;
		scoreTypeBoxText.hidden = true;
		if (GameStats.instance.cumulative) {
			cumulativeBox.hidden = true;
			cumulativeBoxText.hidden = true;
			redScoreBox.hidden = true;
			redScoreBoxText.hidden = true;
			blueScoreBox.hidden = true;
			blueScoreBoxText.hidden = true;
		}
		cursor.SetActive(false);	
		// Clears the confirm step, so the next Pause opens with normal labels.
		justLeftMenu = true;
		tryingToQuit = false;
	}
}
