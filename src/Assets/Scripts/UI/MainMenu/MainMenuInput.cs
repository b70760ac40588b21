/*
 * Sends controller input from up to four players to one menu component on the same object:
 * MainMenuUI or UpgradesUI, chosen by whichUI. Start fetches only the matching component, so
 * whichUI has to be set before then. Each frame, Update first handles button presses and releases
 * for every player. It then reads each player's left stick and triggers. A stick tilt calls a Move
 * method once at once, then again on a hold-to-repeat timer. That timer state is kept in
 * per-player arrays indexed 0–3, and the same index is passed to the menu.
 */
using UnityEngine;

public class MainMenuInput : MonoBehaviour
{
    /// <summary>
    /// A fresh tilt moves once, then waits this long before the first repeat. After that, repeats
    /// come every scrollDelay. Holding down for half a second gives moves near 0s, just after 0.3s
    /// and just after 0.4s.
    /// </summary>
    const float retriggerDelay = 0.3f;
    const float scrollDelay = 0.1f;
	
	MainMenuUI menuUI;
	
	UpgradesUI upgradesUI;
	
	/// <summary>
	/// Chooses which component receives input; it is read in Start and on every call.
	/// </summary>
	public enum WhichUI
    {
		MAIN_MENUI_UI,
		UPGRADES_UI,
	};
	
	public WhichUI whichUI = WhichUI.MAIN_MENUI_UI;
	
	
    /// <summary>
    /// Per player and axis: true once a tilt's first move has been sent, so later moves wait on the
    /// delay timers below.
    /// </summary>
    bool[] leftStickVerticalInput = { false, false, false, false};
    bool[] leftStickHorizontalInput = { false, false, false, false };
    /// <summary>
    /// Set each frame when either stick axis is past its threshold; if it stays false, both
    /// direction flags are cleared.
    /// </summary>
    bool[] taken = { false, false, false, false };

    /// <summary>
    /// Countdown timers in seconds, per player and axis; a move fires when one reaches zero or
    /// below.
    /// </summary>
    float[] LSVInputDelay = new float[4];
    float[] LSHInputDelay = new float[4];

	// Use this for initialization
	void Start () {
		
		if( whichUI == WhichUI.MAIN_MENUI_UI )
		{
			menuUI = this.gameObject.GetComponent<MainMenuUI>();		
		}else if(whichUI == WhichUI.UPGRADES_UI )
		{
			upgradesUI = this.gameObject.GetComponent<UpgradesUI>();		
		}
	}
	
	// Update is called once per frame
	void Update () {
        handleButtonEvent();

        // Slot 0 maps to player1, and so on up to slot 3 and player4.
        for (int i = 0; i < 4; ++i)
        {
            OuyaSDK.OuyaPlayer player = (i == 0)
                ? OuyaSDK.OuyaPlayer.player1
                : (i == 1) ? OuyaSDK.OuyaPlayer.player2
                : (i == 2) ? OuyaSDK.OuyaPlayer.player3
                : OuyaSDK.OuyaPlayer.player4;
            PlayerUpdate(i, player);
        }
	}

    void PlayerUpdate( int index, OuyaSDK.OuyaPlayer player)
    {
        taken[index] = false;

        ///---------------------------------------------------
        /// UP/DOWN
        if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_Y, player) < -0.4f)
        {
            taken[index] = true;
            // First frame of this tilt: move right away and start the longer retrigger wait.
            if (!leftStickVerticalInput[index])
            {
                LSVInputDelay[index] = retriggerDelay;
                leftStickVerticalInput[index] = true;

				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveDown(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveDown(index);
				}
            }
            else if (LSVInputDelay[index] <= 0.0f)
            {
                LSVInputDelay[index] = scrollDelay;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveDown(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveDown(index);
				}
            }
            else
            {
                LSVInputDelay[index] -= Time.deltaTime;
            }

        }
        else if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_Y, player) > 0.4f)
        {
            taken[index] = true;
            // Moving the stick straight from down to up keeps the flag set, so the first up move
            // waits for whatever delay is left.
            if (!leftStickVerticalInput[index])
            {
                LSVInputDelay[index] = retriggerDelay;
                leftStickVerticalInput[index] = true;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveUp(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveUp(index);
				}
            }
            else if (LSVInputDelay[index] <= 0.0f)
            {
                LSVInputDelay[index] = scrollDelay;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveUp(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveUp(index);
				}
            }
            else
            {
                LSVInputDelay[index] -= Time.deltaTime;
            }
        }
        else
        {
            // The stick is back in the dead zone on this axis, so the next tilt counts as a fresh
            // press.
            leftStickVerticalInput[index] = false;
        }

        ///---------------------------------------------------
        /// LEFT/RIGHT
        if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_X, player) < -0.4f) 
        {
            taken[index] = true;
            if (!leftStickHorizontalInput[index])
            {
                LSHInputDelay[index] = retriggerDelay;
                leftStickHorizontalInput[index] = true;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveLeft(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveLeft(index);
				}
            }
            else if (LSHInputDelay[index] <= 0.0f)
            {
                LSHInputDelay[index] = scrollDelay;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveLeft(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveLeft(index);
				}
            }
            else
            {
                LSHInputDelay[index] -= Time.deltaTime;
            }



        }
        else if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LS_X, player) > 0.4f)
        {
            taken[index] = true;
            if (!leftStickHorizontalInput[index])
            {
                LSHInputDelay[index] = retriggerDelay;
                leftStickHorizontalInput[index] = true;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveRight(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveRight(index);
				}
            }
            else if (LSHInputDelay[index] <= 0.0f)
            {
                LSHInputDelay[index] = scrollDelay;
				
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.MoveRight(index);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.MoveRight(index);
				}
            }
            else
            {
                LSHInputDelay[index] -= Time.deltaTime;
            }
        }
        else
        {
            leftStickHorizontalInput[index] = false;
        }

        ///---------------------------------------------------
        /// TRIGGERS

        if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LT, player) > 0.5f && whichUI == WhichUI.MAIN_MENUI_UI )
        {
            // Triggers fire on every frame they are held past 0.5, with no delay, and only on the
            // main menu.
            menuUI.LeftTrigger(index);            
        }

        if (OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RT, player) > 0.5f && whichUI == WhichUI.MAIN_MENUI_UI )
        {
            menuUI.RightTrigger(index);
        }

        // Clears both flags when neither axis was active, which matches what the else branches
        // already did.
        if (!taken[index])
        {
            leftStickVerticalInput[index] = false;
            leftStickHorizontalInput[index] = false;
        }
    }

    /// <summary>
    /// Loops i from 1 to 4, casting i straight to OuyaPlayer, and passes i-1 so the slot matches
    /// PlayerUpdate's 0–3 index.
    /// </summary>
    void handleButtonEvent()
    {
        for (int i = 1; i <= 4; ++i)
        {
            ///---------------------------------------------------
            /// BUTTON EVENTS
            if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.Forward(i-1);                
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.Forward(i-1);
				}
				
            }
            else if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_A, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.Cancel(i-1);                                        
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.Cancel(i-1);
				}
								
            }
            else if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_L1, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.LeftBumper(i-1);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					// On the upgrades screen, L1 and R1 are held actions: pressing sends true, and
					// the release checks below send false.
					upgradesUI.TempDecloak(i-1, true);
				}
            }
            else if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_R1, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.MAIN_MENUI_UI )
				{
					menuUI.RightBumper(i-1);
				}else if(whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.TempUncover(i-1, true);
				}
            }
			else if( whichUI == WhichUI.MAIN_MENUI_UI && OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_U, (OuyaSDK.OuyaPlayer)i) )
            {
				menuUI.UButtonPressed(i-1); 
			}
			else if (whichUI == WhichUI.MAIN_MENUI_UI && OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_Y, (OuyaSDK.OuyaPlayer)i))
            {
				menuUI.YButtonPressed(i-1);                
            }
			// Press start..
			else if( i == 1 && whichUI == WhichUI.MAIN_MENUI_UI && OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_MENU, (OuyaSDK.OuyaPlayer)i )  )
            {
				// Only player one's menu button does this, and only on the main menu.
				menuUI.HackStartGame();                
            }
			
            ///---------------------------------------------------
            /// BUTTON UP EVENTS
            if (OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_L1, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.TempDecloak(i-1, false);					
				}
            }
            if (OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_R1, (OuyaSDK.OuyaPlayer)i))
            {
				if( whichUI == WhichUI.UPGRADES_UI )
				{
					upgradesUI.TempUncover(i-1, false);
				}
            }
        }
    }
}
