/*
 * Builds the entire main menu in one Start pass. It first registers this object for OuyaSDK
 * product, purchase and receipt callbacks and requests receipts while the game is locked. It then
 * fills the per-class stat tables and fits both cameras to the saved overscan. Next it creates
 * every menu element, most placed off-screen or hidden: the main buttons, four how-to-play pages,
 * credits, purchase options, four player panels, round and advanced options, team and bot
 * selection, and map choice. All text comes from one font and is scaled through TEXT_SIZE_Y, and
 * FillButtonData wires each group for directional navigation. The toolkits are marked
 * uninitialized before any of this is created and re-enabled just before the drop-in animation
 * starts.
 */
using UnityEngine;

// The main use for this class is for the Main Menu
public partial class MainMenuUI : MonoBehaviour, OuyaSDK.IGetProductsListener, OuyaSDK.IPurchaseListener, OuyaSDK.IGetReceiptsListener
{
	/// <summary>
	/// Unity calls Start once, before this object's first Update. Every UI object assigned below
	/// exists only from the point where this method creates it, so the method must run to the end
	/// before the menu can use these objects. The drop-in animation at the very end starts only
	/// after all of them have been created.
	/// </summary>
	private void Start()
	{	
		// Registers listener methods as callback; note this is done in Start() not Awake()
		OuyaSDK.registerGetProductsListener(this);
		OuyaSDK.registerPurchaseListener(this);
		OuyaSDK.registerGetReceiptsListener(this);
		
		// Receipts are requested only while the game is still locked, and the reply arrives
		// through the receipts listener registered just above. That is why registration has to
		// come first. When the game is already unlocked, no request is made.
		if (!OuyaSDK.IsGameUnlocked())
		{
			OuyaSDK.requestReceiptList();	
		}

        // Per-class stat tables use one slot for each class index from 0 to 9. Each index matches
        // the icon file classIcon(index+1).png loaded for the class grid further down. Index 0 is
        // what every player panel shows at first, because playerClass starts at 0. Adding a class
        // means growing every table and the 10-wide icon loops together.
        CLASS_DAMAGE[0] = 2;
        CLASS_DAMAGE[1] = 3;
        CLASS_DAMAGE[2] = 1;
        CLASS_DAMAGE[3] = 2;
        CLASS_DAMAGE[4] = 3;
        CLASS_DAMAGE[5] = 3;
        CLASS_DAMAGE[6] = 3;
        CLASS_DAMAGE[7] = 2;
        CLASS_DAMAGE[8] = 2;
        CLASS_DAMAGE[9] = 3;

        // Throw speed uses a coarser scale than the other stats, with only 15, 20 and 25
        // occurring. The player stat label prints the raw number, so class 0 shows "Throw Speed:
        // 20".
        CLASS_THROW_SPEED[0] = 20;
        CLASS_THROW_SPEED[1] = 20;
        CLASS_THROW_SPEED[2] = 25;
        CLASS_THROW_SPEED[3] = 15;
        CLASS_THROW_SPEED[4] = 25;
        CLASS_THROW_SPEED[5] = 20;
        CLASS_THROW_SPEED[6] = 15;
        CLASS_THROW_SPEED[7] = 25;
        CLASS_THROW_SPEED[8] = 20;
        CLASS_THROW_SPEED[9] = 20;

        // Sprint values range from 1 up to 6 (class 3), so this table is not limited to the 1 to 3
        // range that damage uses.
        CLASS_SPRINT[0] = 3;
        CLASS_SPRINT[1] = 1;
        CLASS_SPRINT[2] = 3;
        CLASS_SPRINT[3] = 6;
        CLASS_SPRINT[4] = 2;
        CLASS_SPRINT[5] = 1;
        CLASS_SPRINT[6] = 2;
        CLASS_SPRINT[7] = 1;
        CLASS_SPRINT[8] = 4;
        CLASS_SPRINT[9] = 1;

        // Move speed stays between 3 and 5 for every class. Like the other tables, it is printed
        // raw into the player and bot stat labels.
        CLASS_MOVE_SPEED[0] = 4;
        CLASS_MOVE_SPEED[1] = 3;
        CLASS_MOVE_SPEED[2] = 5;
        CLASS_MOVE_SPEED[3] = 4;
        CLASS_MOVE_SPEED[4] = 3;
        CLASS_MOVE_SPEED[5] = 5;
        CLASS_MOVE_SPEED[6] = 3;
        CLASS_MOVE_SPEED[7] = 4;
        CLASS_MOVE_SPEED[8] = 4;
        CLASS_MOVE_SPEED[9] = 3;

        // Health ranges from 1 (classes 4 and 5) to 5 (class 6). As with sprint, a single table
        // can hold values above 3.
        CLASS_HEALTH[0] = 3;
        CLASS_HEALTH[1] = 4;
        CLASS_HEALTH[2] = 2;
        CLASS_HEALTH[3] = 2;
        CLASS_HEALTH[4] = 1;
        CLASS_HEALTH[5] = 1;
        CLASS_HEALTH[6] = 5;
        CLASS_HEALTH[7] = 3;
        CLASS_HEALTH[8] = 2;
        CLASS_HEALTH[9] = 4;

        // The ability entries are copied from separate per-class constants into arrays so they can
        // be looked up by class index, just like the numeric tables. The ability labels below
        // concatenate entry 0 into their text.
        CLASS_DEFENSIVE_ABILITY[0] = CLASS_DEFENSIVE_ABILITY_0;
        CLASS_DEFENSIVE_ABILITY[1] = CLASS_DEFENSIVE_ABILITY_1;
        CLASS_DEFENSIVE_ABILITY[2] = CLASS_DEFENSIVE_ABILITY_2;
        CLASS_DEFENSIVE_ABILITY[3] = CLASS_DEFENSIVE_ABILITY_3;
        CLASS_DEFENSIVE_ABILITY[4] = CLASS_DEFENSIVE_ABILITY_4;
        CLASS_DEFENSIVE_ABILITY[5] = CLASS_DEFENSIVE_ABILITY_5;
        CLASS_DEFENSIVE_ABILITY[6] = CLASS_DEFENSIVE_ABILITY_6;
        CLASS_DEFENSIVE_ABILITY[7] = CLASS_DEFENSIVE_ABILITY_7;
        CLASS_DEFENSIVE_ABILITY[8] = CLASS_DEFENSIVE_ABILITY_8;
        CLASS_DEFENSIVE_ABILITY[9] = CLASS_DEFENSIVE_ABILITY_9;

        CLASS_OFFENSIVE_ABILITY[0] = CLASS_OFFENSIVE_ABILITY_0;
        CLASS_OFFENSIVE_ABILITY[1] = CLASS_OFFENSIVE_ABILITY_1;
        CLASS_OFFENSIVE_ABILITY[2] = CLASS_OFFENSIVE_ABILITY_2;
        CLASS_OFFENSIVE_ABILITY[3] = CLASS_OFFENSIVE_ABILITY_3;
        CLASS_OFFENSIVE_ABILITY[4] = CLASS_OFFENSIVE_ABILITY_4;
        CLASS_OFFENSIVE_ABILITY[5] = CLASS_OFFENSIVE_ABILITY_5;
        CLASS_OFFENSIVE_ABILITY[6] = CLASS_OFFENSIVE_ABILITY_6;
        CLASS_OFFENSIVE_ABILITY[7] = CLASS_OFFENSIVE_ABILITY_7;
        CLASS_OFFENSIVE_ABILITY[8] = CLASS_OFFENSIVE_ABILITY_8;
        CLASS_OFFENSIVE_ABILITY[9] = CLASS_OFFENSIVE_ABILITY_9;
        
        // Both cameras are looked up by their exact object names. GameObject.Find returns null
        // when no active object has that name, and the camera access on the following lines would
        // then throw.
        uiCamera = GameObject.Find ("UICamera");
        playerLayerCamera = GameObject.Find ("Player Layer Camera");
        // Field of view grows linearly with screen width and ignores height. At 1280 pixels wide
        // it is 0.029375 × 1280 = 37.6 degrees; at 1920 wide it is 56.4.
        playerLayerCamera.camera.fieldOfView = (0.029375f * Screen.width);
        // The overscan fraction is loaded here, before it is used for both camera rectangles below
        // and for the overscan button label. These lines must stay in this order.
        currentOverscan = LoadOverscan();
        // Loads the default advanced options profile before any of the advanced option labels
        // further down are built from the cur… fields.
        LoadAdvancedOptionsProfile(GameStats.AdvancedOptionsProfile.Default);
        // The viewport shrinks by the overscan fraction and stays centred, with half the margin on
        // each side. With overscan 0.05, the rect is (0.025, 0.025, 0.95, 0.95) in normalised
        // viewport units. Both cameras get the same rect so the UI layer and the player layer stay
        // aligned.
        uiCamera.camera.rect = new Rect(currentOverscan * 0.5f, currentOverscan * 0.5f, 1f - currentOverscan, 1f - currentOverscan);
        playerLayerCamera.camera.rect = new Rect(currentOverscan * 0.5f, currentOverscan * 0.5f, 1f - currentOverscan, 1f - currentOverscan);

        // Keeps the UISoundSourcer component of the object named "Sound Sourcer". If that object
        // is missing, Find returns null and the GetComponent call throws here.
        soundSourcer = GameObject.Find("Sound Sourcer").GetComponent<UISoundSourcer>();

        // The background is a fresh copy of the prefab, renamed so it can be told apart in the
        // hierarchy.
        GameObject dodgeballBackground = (GameObject)GameObject.Instantiate(dodgeballBackgroundTexturePrefab);
        dodgeballBackground.name = "Dodgeball Background Texture";
        // The scale is set relative to screen width: the prefab's own scale multiplied by 1.2 ×
        // width. At 1280 wide, a unit-scale prefab becomes 1536 units across.
        dodgeballBackground.transform.localScale = dodgeballBackground.transform.localScale * Screen.width * 1.2f;
        // Centres the background on the screen in this menu's convention, where y grows more
        // negative going down. It sits at depth z = 40.
        dodgeballBackground.transform.position = new Vector3(Screen.width * 0.5f, -Screen.height * 0.5f, 40f);
        // Tiling is multiplied by the new x scale times 0.005, so the pattern repeats more often
        // as the quad grows instead of stretching. With an x scale of 1536, the existing tiling is
        // multiplied by 7.68.
        dodgeballBackground.renderer.material.mainTextureScale *= (dodgeballBackground.transform.localScale.x * 0.005f);
        // Rotating 180 degrees about Y flips which face of the quad points along negative z.
        dodgeballBackground.transform.eulerAngles = new Vector3(0f, 180f, 0f);

        // Moves the player layer camera to the same x and y as the background centre, at z =
        // -1000. The camera is found again by name here rather than through playerLayerCamera, so
        // the object name must stay unique.
        GameObject.Find ("Player Layer Camera").transform.position = new Vector3(Screen.width * 0.5f, -Screen.height * 0.5f, -1000f);
        
        // Both toolkits are switched to uninitialized while the sprites below are created, and
        // they are switched back near the end of Start. A return or exception anywhere in between
        // leaves them false.
        GameObject.Find ("UI/UIToolkit").GetComponent<UIToolkit>().initialized = false;
        // The alpha toolkit is kept in a field because the font and several buttons below are
        // created on it instead of on the default toolkit.
        alphaToolkit = GameObject.Find ("UI/UIToolkitAlpha").GetComponent<UIToolkit>();
        alphaToolkit.initialized = false;

        // Every text element in the menu comes from this one font instance on the alpha toolkit.
        textFont = new UIText(alphaToolkit, "arial", "arial.png");
        // TEXT_SIZE_Y is the measured height of the reference string TEXT_SIZE_CONST. Later text
        // scales divide a wanted pixel height by it. For example, on a 720-high screen a main
        // button is 108 high, so a scale of 108 × 0.5 / TEXT_SIZE_Y aims for text half the
        // button's height.
        TEXT_SIZE_Y = textFont.sizeForText(TEXT_SIZE_CONST).y;

        #region Cursors
        // Cursor 0 is an empty parent holding two dodgeball copies, both placed at the same point
        // above and to the left of the origin. The children are named so that the clones below can
        // find them.
        cursor[0] = new GameObject();
        GameObject cursorBall = (GameObject)GameObject.Instantiate(dodgeballPrefab);
        cursorBall.name = "Ball 1";
        cursorBall.renderer.material = redDodgeballMaterial;
        cursorBall.transform.parent = cursor[0].transform;
        cursorBall.transform.position = new Vector3(-Screen.height * 0.075f, Screen.height * 0.075f, 0f);
        cursorBall = (GameObject)GameObject.Instantiate(dodgeballPrefab);
        cursorBall.name = "Ball 2";
        cursorBall.renderer.material = redDodgeballMaterial;
        cursorBall.transform.parent = cursor[0].transform;
        cursorBall.transform.position = new Vector3(-Screen.height * 0.075f, Screen.height * 0.075f, 0f);
        // Cursors 1 to 3 are clones of cursor 0 that only swap materials. They locate their balls
        // by the names "Ball 1" and "Ball 2", so renaming those makes transform.Find return null
        // and these lines throw.
        cursor[1] = (GameObject)GameObject.Instantiate(cursor[0]);
        cursor[1].transform.Find("Ball 1").renderer.material = greenDodgeballMaterial;
        cursor[1].transform.Find("Ball 2").renderer.material = greenDodgeballMaterial;
        cursor[2] = (GameObject)GameObject.Instantiate(cursor[0]);
        cursor[2].transform.Find("Ball 1").renderer.material = purpleDodgeballMaterial;
        cursor[2].transform.Find("Ball 2").renderer.material = purpleDodgeballMaterial;
        cursor[3] = (GameObject)GameObject.Instantiate(cursor[0]);
        cursor[3].transform.Find("Ball 1").renderer.material = blueDodgeballMaterial;
        cursor[3].transform.Find("Ball 2").renderer.material = blueDodgeballMaterial;
        #endregion

        #region How to Play Toast Box
        // The toast box is horizontally centred and starts one full screen height down, at y =
        // -Screen.height.
        toastBox = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
        toastBox.setSize(Screen.height * 0.45f, Screen.height * 0.2f);
        toastBox.position = new Vector3(Screen.width * 0.5f - toastBox.width * 0.5f, -Screen.height, -5f);

        // The label's scale is first set from half the box height. Two lines later it is replaced
        // by a scale fitted to the measured text.
        toastBoxText = textFont.addTextInstance("HTP", 0, 0, toastBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        toastBoxText.parentUIObject = toastBox;
        toastBoxText.textScale = toastBox.height * 0.8f * toastBoxText.textScale / toastBoxText.height * (toastBoxText.text.Split('\n').Length / 5f);
        // Places the text from the top-left of its parent by fractions of the parent's size:
        // 11.25% down and 5% in.
        toastBoxText.positionFromTopLeft(0.1125f, 0.05f);
        #endregion

        #region Main Buttons
        // How to play button
        howToPlayButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        // All main menu buttons share one size, 0.45 × 0.15 of screen height. On a 720-high screen
        // that is 324 × 108.
        howToPlayButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        // Label text is sized to half the button height and centred on the button through
        // pixelsFromCenter(0, 0).
        howToPlayButtonText = textFont.addTextInstance("HTP", 0, 0, howToPlayButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        howToPlayButtonText.parentUIObject = howToPlayButton;
        howToPlayButtonText.pixelsFromCenter(0, 0);

        // Overscan button
        overscanButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        overscanButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);
        
        // Shows overscan as a percentage with one decimal, using the format "#0.0". An overscan of
        // 0.05 becomes "Overscan: 5.0%". It is set once here from currentOverscan, and this text
        // uses 40% of the button height instead of 50%.
        overscanButtonText = textFont.addTextInstance("Overscan: " + (currentOverscan * 100f).ToString("#0.0") + "%", 0, 0, overscanButton.height * 0.4f / TEXT_SIZE_Y, 0, Color.blue);
        overscanButtonText.parentUIObject = overscanButton;
        overscanButtonText.pixelsFromCenter(0, 0);

        overscanDescriptionText = textFont.addTextInstance(OVERSCAN_DESCRIPTION, 0, 0, overscanButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.black);
	    overscanDescriptionText.pixelsFromCenter(0, 0);
	    // The overscan description is created centred and hidden. Nothing in this method shows it.
	    overscanDescriptionText.hidden = true;

        // Purchase button
        purchaseButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        purchaseButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        // The label is chosen once, from the unlock state at Start. If the game is unlocked later,
        // this text keeps its old value unless other code rewrites it.
        purchaseButtonText = textFont.addTextInstance(OuyaSDK.IsGameUnlocked() ? "Donate!" : "Purchase!", 0, 0, purchaseButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        purchaseButtonText.parentUIObject = purchaseButton;
        purchaseButtonText.pixelsFromCenter(0, 0);

        // Credits button
        creditsButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        creditsButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        creditsButtonText = textFont.addTextInstance("Credits/About", 0, 0, creditsButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        creditsButtonText.parentUIObject = creditsButton;
        creditsButtonText.pixelsFromCenter(0, 0);
        
        onePlayersButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        onePlayersButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        // The four player-count buttons that follow are built the same way. Each one has a blue
        // label plus a second copy of the same text.
        onePlayersText = textFont.addTextInstance("1-Player", 0, 0, onePlayersButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        onePlayersText.parentUIObject = onePlayersButton;
        onePlayersText.pixelsFromCenter(0, 0);
        // The second copy sits on the same button and differs from the label only in the fifth
        // argument (1) and a translucent red colour with alpha 0.15.
        onePlayersShadowText = textFont.addTextInstance("1-Player", 0, 0, onePlayersButton.height * 0.5f / TEXT_SIZE_Y, 1, new Color(1f, 0f, 0f, 0.15f));
        onePlayersShadowText.parentUIObject = onePlayersButton;
        onePlayersShadowText.pixelsFromCenter(0, 0);
        
        twoPlayersButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        twoPlayersButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        twoPlayersText = textFont.addTextInstance("2-Player", 0, 0, twoPlayersButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        twoPlayersText.parentUIObject = twoPlayersButton;
        twoPlayersText.pixelsFromCenter(0, 0);
        twoPlayersShadowText = textFont.addTextInstance("2-Player", 0, 0, twoPlayersButton.height * 0.5f / TEXT_SIZE_Y, 1, new Color(1f, 0f, 0f, 0.15f));
        twoPlayersShadowText.parentUIObject = twoPlayersButton;
        twoPlayersShadowText.pixelsFromCenter(0, 0);
        
        threePlayersButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        threePlayersButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        threePlayersText = textFont.addTextInstance("3-Player", 0, 0, threePlayersButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        threePlayersText.parentUIObject = threePlayersButton;
        threePlayersText.pixelsFromCenter(0, 0);
        threePlayersShadowText = textFont.addTextInstance("3-Player", 0, 0, threePlayersButton.height * 0.5f / TEXT_SIZE_Y, 1, new Color(1f, 0f, 0f, 0.15f));
        threePlayersShadowText.parentUIObject = threePlayersButton;
        threePlayersShadowText.pixelsFromCenter(0, 0);
        
        fourPlayersButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        fourPlayersButton.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

        fourPlayersText = textFont.addTextInstance("4-Player", 0, 0, fourPlayersButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        fourPlayersText.parentUIObject = fourPlayersButton;
        fourPlayersText.pixelsFromCenter(0, 0);
        fourPlayersShadowText = textFont.addTextInstance("4-Player", 0, 0, fourPlayersButton.height * 0.5f / TEXT_SIZE_Y, 1, new Color(1f, 0f, 0f, 0.15f));
        fourPlayersShadowText.parentUIObject = fourPlayersButton;
        fourPlayersShadowText.pixelsFromCenter(0, 0);

        // Wires the main menu for directional navigation. In these calls the four middle arguments
        // are neighbours, with null meaning no move in that direction, and the last argument is
        // the switch ID. Links are set per button and are not mirrored automatically: how-to-play
        // leads to four-player, while four-player leads back to overscan. Moving a button means
        // editing every call that names it.
        FillButtonData(howToPlayButton, null, null, overscanButton, fourPlayersButton, ID_HOW_TO_PLAY);
        FillButtonData(overscanButton, howToPlayButton, null, creditsButton, fourPlayersButton, ID_OVERSCAN);
        FillButtonData(creditsButton, overscanButton, null, null, fourPlayersButton, ID_CREDITS);
        // Through the last neighbour slot, the player-count buttons chain 4 → 3 → 2 → 1 →
        // purchase. Purchase points back to one-player through two slots and has no neighbour in
        // the other two.
        FillButtonData(fourPlayersButton, howToPlayButton, overscanButton, creditsButton, threePlayersButton, ID_4PLAYER);
        FillButtonData(threePlayersButton, howToPlayButton, fourPlayersButton, creditsButton, twoPlayersButton, ID_3PLAYER);
        FillButtonData(twoPlayersButton, purchaseButton, threePlayersButton, creditsButton, onePlayersButton, ID_2PLAYER);
        FillButtonData(onePlayersButton, purchaseButton, twoPlayersButton, creditsButton, purchaseButton, ID_1PLAYER);
        FillButtonData(purchaseButton, null, onePlayersButton, onePlayersButton, null, ID_PURCHASE);
        #endregion

        #region How To Play Page
        // Creates one small square button per entry of howToPlayMenuPageButton. Each is 0.15
        // screen height on a side.
        for (int i = 0; i < howToPlayMenuPageButton.Length; i++) {
            howToPlayMenuPageButton[i] = UIButton.create("smallButton.png", "smallButton.png", Screen.width, Screen.height);
            howToPlayMenuPageButton[i].setSize(Screen.height * 0.15f, Screen.height * 0.15f);
            
            // The label is the zero-based index, so the first page button reads "0".
            howToPlayMenuPageButtonText[i] = textFont.addTextInstance("" + i, 0, 0, howToPlayMenuPageButton[i].height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
            howToPlayMenuPageButtonText[i].parentUIObject = howToPlayMenuPageButton[i];
            howToPlayMenuPageButtonText[i].pixelsFromCenter(0, 0);
        }

        // Page buttons wrap at both ends. With 4 buttons, button 0's previous neighbour is 3 and
        // button 3's next is 0. The other two neighbour slots stay null.
        for (int i = 0; i < howToPlayMenuPageButton.Length; i++)
            FillButtonData(howToPlayMenuPageButton[i], howToPlayMenuPageButton[(i - 1 >= 0) ? (i - 1) : (howToPlayMenuPageButton.Length - 1)], null, howToPlayMenuPageButton[(i + 1 < howToPlayMenuPageButton.Length) ? (i + 1) : 0], null, ID_HOW_TO_PLAY_PAGE_BUTTON);

        //
        // Page 1
        //
        HTPPageBox[0] = UIButton.create("boxTextureSquareLarge.png", "boxTextureSquareLarge.png", (int)(Screen.width * 1.2f), (int)(Screen.height * 0.175f));
        // Each how-to-play page is a large box created at x = 1.2 × screen width, past the right
        // edge, and sized 0.6 × width by 0.8 × height. On a 1280 × 720 screen that is 768 × 576.
        HTPPageBox[0].setSize(Screen.width * 0.6f, Screen.height * 0.8f);
        
        HTPDodgeballBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        HTPDodgeballBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        HTPDodgeballBox.parentUIObject = HTPPageBox[0];
	    // The title box is parented to the page before it is positioned, so positionFromTop(0.1)
	    // puts it 10% down the page rather than 10% down the screen.
	    HTPDodgeballBox.positionFromTop(0.1f);

        HTPDodgeballText = textFont.addTextInstance("Dodgeball!", Screen.width, Screen.height, HTPDodgeballBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        HTPDodgeballText.parentUIObject = HTPDodgeballBox;
		// The title text is centred while parented to its title box. On the next line its parent
		// is switched to the page box itself.
		HTPDodgeballText.positionCenter();
        HTPDodgeballText.parentUIObject = HTPPageBox[0];
        
        HTPTheRulesText = textFont.addTextInstance(HTP_THE_RULES, Screen.width, Screen.height, Screen.height * 0.05f / TEXT_SIZE_Y, 0, Color.black);
        // Per-letter colours are stored as runs: FREQUENCY[j] consecutive letters get COLOR[j].
        // This first loop sums the run lengths to size the array. For example, frequencies {3, 2}
        // with colours {black, red} give 5 entries.
        int arrayHTMLength = 0;
        for(int i = 0; i < HTP_THE_RULES_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_THE_RULES_COLOR_FREQUENCY[i];
        Color[] letterColors = new Color[arrayHTMLength];
        // arrayHTMLength is reused, now as the write offset. After run j it equals the sum of runs
        // 0..j, so {3, 2} fills slots 0–2 with black and slots 3–4 with red. COLOR needs at least
        // as many entries as FREQUENCY, or the expansion throws IndexOutOfRangeException.
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_THE_RULES_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_THE_RULES_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_THE_RULES_COLOR[j];
            arrayHTMLength += HTP_THE_RULES_COLOR_FREQUENCY[j];
        }
	    // The expanded array replaces the text's colours letter by letter. The same
	    // sum-then-expand block repeats below for every coloured description.
	    HTPTheRulesText.setColorPerLetter(letterColors);
        HTPTheRulesText.parentUIObject = HTPPageBox[0];
	    // The rules text starts 25% down the page, below the title box that sits at 10%.
	    HTPTheRulesText.positionFromTopLeft(0.25f, 0.05f);

        // Elements of Dodgeball
        HTPDodgeballDescription = textFont.addTextInstance(HTP_DODGEBALL_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        // letterColors is reassigned to a fresh array for each description, so earlier texts keep
        // the arrays they were given.
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_DODGEBALL_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPDodgeballDescription.setColorPerLetter(letterColors);
        HTPDodgeballDescription.parentUIObject = HTPPageBox[0];
		// Each description sits directly under the previous text. Its top fraction is the previous
		// text's distance down the page plus that text's height, both divided by page height. With
		// a 576-high page and the rules text at y = -144 and 100 high, that is 0.25 + 0.174 ≈
		// 0.424. Each step reads the previous position, so the blocks must be built top to bottom.
		HTPDodgeballDescription.positionFromTopLeft(-HTPTheRulesText.localPosition.y / HTPPageBox[0].height + HTPTheRulesText.height / HTPPageBox[0].height, 0.05f);

        HTPFrostballDescription = textFont.addTextInstance(HTP_FROSTBALL_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_FROSTBALL_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPFrostballDescription.setColorPerLetter(letterColors);
        HTPFrostballDescription.parentUIObject = HTPPageBox[0];
		HTPFrostballDescription.positionFromTopLeft(-HTPDodgeballDescription.localPosition.y / HTPPageBox[0].height + HTPDodgeballDescription.height / HTPPageBox[0].height, 0.05f);

        HTPDeathballDescription = textFont.addTextInstance(HTP_DEATHBALL_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_DEATHBALL_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPDeathballDescription.setColorPerLetter(letterColors);
        HTPDeathballDescription.parentUIObject = HTPPageBox[0];
		HTPDeathballDescription.positionFromTopLeft(-HTPFrostballDescription.localPosition.y / HTPPageBox[0].height + HTPFrostballDescription.height / HTPPageBox[0].height, 0.05f);

        // Icon balls
        GameObject icon = GameObject.Find("Dodgeball");
        // The ball icons are existing scene objects found by name. Each is scaled to a tenth of
        // the page height on every axis, 57.6 on a 576-high page.
        icon.transform.localScale = new Vector3(HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f);
        // The particle multiplier is given the same value as the scale, so the icon's particles
        // are sized to match it.
        icon.GetComponent<ParticleHandler>().ChangeValuesScaleMultiplier(HTPPageBox[0].height * 0.1f);
        // Parenting to the page's client transform makes the icon move with the page.
        icon.transform.parent = HTPPageBox[0].client.transform;
		// A local x of -0.2 × page height puts the icon left of the page. The y value of -height +
		// k × height lifts it a fraction k up from the page bottom. On a 576-high page, the three
		// balls sit at y = -288, -403.2 and -518.4 for k = 0.5, 0.3 and 0.1. The two-argument
		// Vector3 leaves z at 0.
		icon.transform.localPosition = new Vector3(-HTPPageBox[0].height * 0.2f, -HTPPageBox[0].height + HTPPageBox[0].height * 0.5f); 
        
        icon = GameObject.Find("Frostball");
        icon.transform.localScale = new Vector3(HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f);
        icon.GetComponent<ParticleHandler>().ChangeValuesScaleMultiplier(HTPPageBox[0].height * 0.1f);
        icon.transform.parent = HTPPageBox[0].client.transform;
		// The frostball goes to the right side instead, at x = page width + 0.2 × page height,
		// which is 883.2 on a 768 × 576 page.
		icon.transform.localPosition = new Vector3(HTPPageBox[0].width + HTPPageBox[0].height * 0.2f, -HTPPageBox[0].height + HTPPageBox[0].height * 0.3f); 

        icon = GameObject.Find("Deathball");
        icon.transform.localScale = new Vector3(HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f, HTPPageBox[0].height * 0.1f);
        icon.GetComponent<ParticleHandler>().ChangeValuesScaleMultiplier(HTPPageBox[0].height * 0.1f);
        icon.transform.parent = HTPPageBox[0].client.transform;
		icon.transform.localPosition = new Vector3(-HTPPageBox[0].height * 0.2f, -HTPPageBox[0].height + HTPPageBox[0].height * 0.1f); 
        
        //
        // Page 2
        //
        HTPPageBox[1] = UIButton.create("boxTextureSquareLarge.png", "boxTextureSquareLarge.png", (int)(Screen.width * 1.2f), (int)(Screen.height * 0.175f));
        // Page 2 repeats page 1's size, title box and stacking scheme, with stat and powerup texts
        // instead of ball types.
        HTPPageBox[1].setSize(Screen.width * 0.6f, Screen.height * 0.8f);
        
        HTPYourHeroBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        HTPYourHeroBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        HTPYourHeroBox.parentUIObject = HTPPageBox[1];
	    HTPYourHeroBox.positionFromTop(0.1f);

        HTPYourHeroBoxText = textFont.addTextInstance("Hero Battle", Screen.width, Screen.height, HTPYourHeroBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        HTPYourHeroBoxText.parentUIObject = HTPYourHeroBox;
		HTPYourHeroBoxText.positionCenter();
        HTPYourHeroBoxText.parentUIObject = HTPPageBox[1];
        
        HTPYourHeroText = textFont.addTextInstance(HTP_YOUR_HERO, Screen.width, Screen.height, Screen.height * 0.05f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_YOUR_HERO_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_YOUR_HERO_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_YOUR_HERO_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_YOUR_HERO_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_YOUR_HERO_COLOR[j];
            arrayHTMLength += HTP_YOUR_HERO_COLOR_FREQUENCY[j];
        }
        HTPYourHeroText.setColorPerLetter(letterColors);
        HTPYourHeroText.parentUIObject = HTPPageBox[1];
		// As on page 1, the first body text starts at 25% of the page, and each following block
		// stacks under the previous one.
		HTPYourHeroText.positionFromTopLeft(0.25f, 0.05f);

        // Elements of Dodgeball
        HTPDamageDescription = textFont.addTextInstance(HTP_DAMAGE_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_DAMAGE_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPDamageDescription.setColorPerLetter(letterColors);
        HTPDamageDescription.parentUIObject = HTPPageBox[1];
		HTPDamageDescription.positionFromTopLeft(-HTPYourHeroText.localPosition.y / HTPPageBox[1].height + HTPYourHeroText.height / HTPPageBox[1].height, 0.05f);

        HTPThrowSpeedDescription = textFont.addTextInstance(HTP_THROW_SPEED_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_THROW_SPEED_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPThrowSpeedDescription.setColorPerLetter(letterColors);
        HTPThrowSpeedDescription.parentUIObject = HTPPageBox[1];
		HTPThrowSpeedDescription.positionFromTopLeft(-HTPDamageDescription.localPosition.y / HTPPageBox[1].height + HTPDamageDescription.height / HTPPageBox[1].height, 0.05f);

        HTPSprintDescription = textFont.addTextInstance(HTP_SPRINT_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_SPRINT_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPSprintDescription.setColorPerLetter(letterColors);
        HTPSprintDescription.parentUIObject = HTPPageBox[1];
		HTPSprintDescription.positionFromTopLeft(-HTPThrowSpeedDescription.localPosition.y / HTPPageBox[1].height + HTPThrowSpeedDescription.height / HTPPageBox[1].height, 0.05f);

        HTPMoveSpeedDescription = textFont.addTextInstance(HTP_MOVE_SPEED_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_MOVE_SPEED_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPMoveSpeedDescription.setColorPerLetter(letterColors);
        HTPMoveSpeedDescription.parentUIObject = HTPPageBox[1];
		HTPMoveSpeedDescription.positionFromTopLeft(-HTPSprintDescription.localPosition.y / HTPPageBox[1].height + HTPSprintDescription.height / HTPPageBox[1].height, 0.05f);

        HTPHealthDescription = textFont.addTextInstance(HTP_HEALTH_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_HEALTH_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPHealthDescription.setColorPerLetter(letterColors);
        HTPHealthDescription.parentUIObject = HTPPageBox[1];
		HTPHealthDescription.positionFromTopLeft(-HTPMoveSpeedDescription.localPosition.y / HTPPageBox[1].height + HTPMoveSpeedDescription.height / HTPPageBox[1].height, 0.05f);

        // The second heading on this page uses 5% of screen height like the first, while the
        // descriptions around it use 4%. It stacks under the health description like any other
        // block.
        HTPYourHeroText2 = textFont.addTextInstance(HTP_YOUR_HERO2, Screen.width, Screen.height, Screen.height * 0.05f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_YOUR_HERO2_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_YOUR_HERO2_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_YOUR_HERO2_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_YOUR_HERO2_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_YOUR_HERO2_COLOR[j];
            arrayHTMLength += HTP_YOUR_HERO2_COLOR_FREQUENCY[j];
        }
        HTPYourHeroText2.setColorPerLetter(letterColors);
        HTPYourHeroText2.parentUIObject = HTPPageBox[1];
		HTPYourHeroText2.positionFromTopLeft(-HTPHealthDescription.localPosition.y / HTPPageBox[1].height + HTPHealthDescription.height / HTPPageBox[1].height, 0.05f);

        HTPDamageDealtPowerupDescription = textFont.addTextInstance(HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPDamageDealtPowerupDescription.setColorPerLetter(letterColors);
        HTPDamageDealtPowerupDescription.parentUIObject = HTPPageBox[1];
		HTPDamageDealtPowerupDescription.positionFromTopLeft(-HTPYourHeroText2.localPosition.y / HTPPageBox[1].height + HTPYourHeroText2.height / HTPPageBox[1].height, 0.05f);

        HTPDamageTakenPowerupDescription = textFont.addTextInstance(HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPDamageTakenPowerupDescription.setColorPerLetter(letterColors);
        HTPDamageTakenPowerupDescription.parentUIObject = HTPPageBox[1];
		HTPDamageTakenPowerupDescription.positionFromTopLeft(-HTPDamageDealtPowerupDescription.localPosition.y / HTPPageBox[1].height + HTPDamageDealtPowerupDescription.height / HTPPageBox[1].height, 0.05f);

        HTPThrowSpeedPowerupDescription = textFont.addTextInstance(HTP_THROW_SPEED_POWERUP_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPThrowSpeedPowerupDescription.setColorPerLetter(letterColors);
        HTPThrowSpeedPowerupDescription.parentUIObject = HTPPageBox[1];
		HTPThrowSpeedPowerupDescription.positionFromTopLeft(-HTPDamageTakenPowerupDescription.localPosition.y / HTPPageBox[1].height + HTPDamageTakenPowerupDescription.height / HTPPageBox[1].height, 0.05f);

        HTPMoveSpeedPowerupDescription = textFont.addTextInstance(HTP_MOVE_SPEED_POWERUP_DESCRIPTION, Screen.width, Screen.height, Screen.height * 0.04f / TEXT_SIZE_Y, 0, Color.black);
        arrayHTMLength = 0;
        for(int i = 0; i < HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; i++) arrayHTMLength += HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[i];
        letterColors = new Color[arrayHTMLength];
        arrayHTMLength = 0;
        for(int j = 0; j < HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY.Length; j++) {
            for(int i = 0; i < HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j]; i++)
                letterColors[arrayHTMLength + i] = HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR[j];
            arrayHTMLength += HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY[j];
        }
        HTPMoveSpeedPowerupDescription.setColorPerLetter(letterColors);
        HTPMoveSpeedPowerupDescription.parentUIObject = HTPPageBox[1];
		HTPMoveSpeedPowerupDescription.positionFromTopLeft(-HTPThrowSpeedPowerupDescription.localPosition.y / HTPPageBox[1].height + HTPThrowSpeedPowerupDescription.height / HTPPageBox[1].height, 0.05f);

        // Icon powerups
        icon = GameObject.Find("Damage Dealt Powerup");
        // Powerup icons get the same scale and parenting as the ball icons but no particle
        // multiplier.
        icon.transform.localScale = new Vector3(HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f);
        icon.transform.parent = HTPPageBox[1].client.transform;
		// The damage-dealt and throw-speed icons sit on the left at 40% and 20% up from the page
		// bottom.
		icon.transform.localPosition = new Vector3(-HTPPageBox[1].height * 0.2f, -HTPPageBox[1].height + HTPPageBox[1].height * 0.4f); 
        
        icon = GameObject.Find("Throw Speed Powerup");
        icon.transform.localScale = new Vector3(HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f);
        icon.transform.parent = HTPPageBox[1].client.transform;
		icon.transform.localPosition = new Vector3(-HTPPageBox[1].height * 0.2f, -HTPPageBox[1].height + HTPPageBox[1].height * 0.2f); 

        icon = GameObject.Find("Damage Taken Powerup");
        icon.transform.localScale = new Vector3(HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f);
        icon.transform.parent = HTPPageBox[1].client.transform;
		// The damage-taken and move-speed icons sit on the right at 30% and 10% up.
		icon.transform.localPosition = new Vector3(HTPPageBox[1].width + HTPPageBox[1].height * 0.2f, -HTPPageBox[1].height + HTPPageBox[1].height * 0.3f); 
        
        icon = GameObject.Find("Move Speed Powerup");
        icon.transform.localScale = new Vector3(HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f, HTPPageBox[1].height * 0.1f);
        icon.transform.parent = HTPPageBox[1].client.transform;
		icon.transform.localPosition = new Vector3(HTPPageBox[1].width + HTPPageBox[1].height * 0.2f, -HTPPageBox[1].height + HTPPageBox[1].height * 0.1f); 

        //
        // Page 3
        //
        HTPPageBox[2] = UIButton.create("boxTextureSquareLarge.png", "boxTextureSquareLarge.png", (int)(Screen.width * 1.2f), (int)(Screen.height * 0.175f));
        // Page 3 has only a title and one preview object, and no text blocks.
        HTPPageBox[2].setSize(Screen.width * 0.6f, Screen.height * 0.8f);
        
        HTPTheHUDBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        HTPTheHUDBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        HTPTheHUDBox.parentUIObject = HTPPageBox[2];
	    HTPTheHUDBox.positionFromTop(0.1f);

        HTPTheHUDBoxText = textFont.addTextInstance("The HUD", Screen.width, Screen.height, HTPTheHUDBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        HTPTheHUDBoxText.parentUIObject = HTPTheHUDBox;
		// The same centre-then-reparent step as the other titles.
		HTPTheHUDBoxText.positionCenter();
        HTPTheHUDBoxText.parentUIObject = HTPPageBox[2];

        // Attach game preview to how to play page
        GameObject gamePreview = GameObject.Find("Game Preview 1");
        // Size it
        gamePreview.transform.localScale = new Vector3(HTPPageBox[2].width * 0.6f, HTPPageBox[2].width * 0.6f * 0.52572346f, 1);
        // Attach to UI View
        gamePreview.transform.parent = HTPPageBox[2].client.transform;
        // The preview is sized to 60% of the page width, and its height is that width times a
        // fixed ratio, so its shape stays the same on any page size: 460.8 wide on a 768-wide
        // page. It is centred horizontally, 60% down, with Vector3.back adding z = -1.
        gamePreview.transform.localPosition = Vector3.back + new Vector3(HTPPageBox[2].width * 0.5f, -HTPPageBox[2].height * 0.6f);

        //
        // The Controls
        //
        HTPPageBox[3] = UIButton.create("boxTextureSquareLarge.png", "boxTextureSquareLarge.png", (int)(Screen.width * 1.2f), (int)(Screen.height * 0.175f));
        HTPPageBox[3].setSize(Screen.width * 0.6f, Screen.height * 0.8f);
        
        HTPTheControlsBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        HTPTheControlsBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        HTPTheControlsBox.parentUIObject = HTPPageBox[3];
	    HTPTheControlsBox.positionFromTop(0.1f);

        HTPTheControlsBoxText = textFont.addTextInstance("The Controls", Screen.width, Screen.height, HTPTheControlsBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        HTPTheControlsBoxText.parentUIObject = HTPTheControlsBox;
		HTPTheControlsBoxText.positionCenter();
        HTPTheControlsBoxText.parentUIObject = HTPPageBox[3];

        // Attach game preview to how to play page
        GameObject gamePreview2 = GameObject.Find("The Controls");
        // Size it
        gamePreview2.transform.localScale = new Vector3(HTPPageBox[3].width * 0.8f, HTPPageBox[2].width * 0.8f * 0.6300417f, 1);
        // Attach to UI View
        gamePreview2.transform.parent = HTPPageBox[3].client.transform;
        // The controls preview follows the same scheme at 80% of the page width, on page index 3.
        gamePreview2.transform.localPosition = Vector3.back + new Vector3(HTPPageBox[3].width * 0.5f, -HTPPageBox[3].height * 0.6f);
        #endregion

        // Credits Page
        creditsPageBox = UIButton.create("boxTextureSquareLarge.png", "boxTextureSquareLarge.png", (int)(Screen.width * 1.2f), (int)(Screen.height * 0.175f));
        // The credits page uses the same large box, size and off-screen start position as the
        // how-to-play pages.
        creditsPageBox.setSize(Screen.width * 0.6f, Screen.height * 0.8f);
        
        createdByBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        createdByBox.setSize(Screen.height * 0.27f, Screen.height * 0.06f);
        createdByBox.parentUIObject = creditsPageBox;
	    createdByBox.positionFromTopLeft(0.1f, 0.2f - createdByBox.width * 0.5f / creditsPageBox.width);

        createdByBoxText = textFont.addTextInstance("Created By", Screen.width, Screen.height, createdByBox.height * 0.6f / TEXT_SIZE_Y, 0, Color.red);
        createdByBoxText.parentUIObject = createdByBox;
		createdByBoxText.positionCenter();
        createdByBoxText.parentUIObject = creditsPageBox;

        // This nameplate and one logo below use the UIButton.create overload that takes the alpha
        // toolkit. The other credits images use the default toolkit.
        bririlixLogo = UIButton.create(alphaToolkit, "Bririlix Nameplate.png", "Bririlix Nameplate.png", Screen.width, Screen.height);
        bririlixLogo.setSize(Screen.height * 0.27f, Screen.height * 0.122f);
        bririlixLogo.parentUIObject = creditsPageBox;
	    bririlixLogo.positionFromTopLeft(0.2f, 0.2f - bririlixLogo.width * 0.5f/ creditsPageBox.width);
		// NameplateColorChange runs only after the nameplate has been created, sized and
		// positioned.
		NameplateColorChange();

        unityLogo = UIButton.create("Unity.png", "Unity.png", Screen.width, Screen.height);
        unityLogo.setSize(Screen.height * 0.4015f, Screen.height * 0.15f);
        unityLogo.parentUIObject = creditsPageBox;
	    // Right-anchored logos use the same centring trick measured from the right edge. This one
	    // is centred 25% in from the right, 5% down.
	    unityLogo.positionFromTopRight(0.05f, 0.25f - unityLogo.width * 0.5f / creditsPageBox.width);

        prime31Logo = UIButton.create("Prime31.png", "Prime31.png", Screen.width, Screen.height);
        prime31Logo.setSize(Screen.height * 0.12f, Screen.height * 0.12f);
        prime31Logo.parentUIObject = creditsPageBox;
	    prime31Logo.positionFromTopRight(0.25f, 0.5f - prime31Logo.width * 0.5f / creditsPageBox.width);
        
        freesoundLogo = UIButton.create(alphaToolkit, "Freesound.png", "Freesound.png", Screen.width, Screen.height);
        freesoundLogo.setSize(Screen.height * 0.3453f, Screen.height * 0.12f);
        freesoundLogo.parentUIObject = creditsPageBox;
	    freesoundLogo.positionFromTopRight(0.35f, 0.2f - freesoundLogo.width * 0.5f / creditsPageBox.width);

        soundAndMusicTitleBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        soundAndMusicTitleBox.setSize(Screen.height * 0.27f, Screen.height * 0.06f);
        soundAndMusicTitleBox.parentUIObject = creditsPageBox;
	    soundAndMusicTitleBox.positionFromTopLeft(0.4f, 0.1f);

        soundAndMusicTitleBoxText = textFont.addTextInstance("Sound and Music", Screen.width, Screen.height, soundAndMusicTitleBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        soundAndMusicTitleBoxText.parentUIObject = soundAndMusicTitleBox;
		soundAndMusicTitleBoxText.positionCenter();
        soundAndMusicTitleBoxText.parentUIObject = creditsPageBox;

        // The credits body text is sized from the title box height (80% of it), not from the page.
        soundAndMusicText = textFont.addTextInstance(SOUND_AND_MUSIC_CREDITS, Screen.width, Screen.height, soundAndMusicTitleBox.height * 0.8f / TEXT_SIZE_Y, 0, Color.black);
        soundAndMusicText.parentUIObject = creditsPageBox;
	    soundAndMusicText.positionFromTopLeft(0.5f, 0.05f);

	    // Four purchase amount buttons follow, each with the main button size and a fixed label.
	    purchase2Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        purchase2Button.setSize(Screen.height * 0.45f, Screen.height * 0.15f);

	    purchase2ButtonText = textFont.addTextInstance("$1.99", 0, 0, purchase2Button.height * 0.5f / TEXT_SIZE_Y, 1, Color.blue);
	    purchase2ButtonText.parentUIObject = purchase2Button;
	    purchase2ButtonText.pixelsFromCenter(0, 0);
        
	    purchase5Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
	    purchase5Button.setSize(Screen.height * 0.45f, Screen.height * 0.15f);
        
	    purchase5ButtonText = textFont.addTextInstance("$4.99", 0, 0, purchase5Button.height * 0.5f / TEXT_SIZE_Y, 1, Color.blue);
	    purchase5ButtonText.parentUIObject = purchase5Button;
	    purchase5ButtonText.pixelsFromCenter(0, 0);
        
	    purchase10Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
	    purchase10Button.setSize(Screen.height * 0.45f, Screen.height * 0.15f);
        
	    purchase10ButtonText = textFont.addTextInstance("$9.99", 0, 0, purchase10Button.height * 0.5f / TEXT_SIZE_Y, 1, Color.blue);
	    purchase10ButtonText.parentUIObject = purchase10Button;
	    purchase10ButtonText.pixelsFromCenter(0, 0);
        
	    purchase20Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
	    purchase20Button.setSize(Screen.height * 0.45f, Screen.height * 0.15f);
        
	    purchase20ButtonText = textFont.addTextInstance("$19.99", 0, 0, purchase20Button.height * 0.5f / TEXT_SIZE_Y, 1, Color.blue);
	    purchase20ButtonText.parentUIObject = purchase20Button;
	    purchase20ButtonText.pixelsFromCenter(0, 0);

	    purchaseDescriptionBox = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
        purchaseDescriptionBox.setSize(Screen.height * 0.45f, Screen.height * 0.2f);

	    // The description starts at scale 1 only so its height can be measured. The next line fits
	    // it.
	    purchaseDescriptionBoxText = textFont.addTextInstance(PURCHASE_DESCRIPTION, 0, 0, 1f, 1, Color.black);
	    purchaseDescriptionBoxText.parentUIObject = purchaseDescriptionBox;
        // This is the same fitting rule as the toast box but with 4 lines. Each line gets 0.8 / 4
        // = 20% of the box height.
        purchaseDescriptionBoxText.textScale = purchaseDescriptionBox.height * 0.8f * purchaseDescriptionBoxText.textScale / purchaseDescriptionBoxText.height * (purchaseDescriptionBoxText.text.Split('\n').Length / 4f);
	    purchaseDescriptionBoxText.positionFromTopLeft(0.1125f, 0.05f);

        purchaseStillConnectingBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        purchaseStillConnectingBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);

	    // "Status: Searching" is a fixed starting string. The text sits 5% from the box's left
	    // edge.
	    purchaseStillConnectingBoxText = textFont.addTextInstance("Status: Searching", 0, 0, purchaseStillConnectingBox.height * 0.5f / TEXT_SIZE_Y, 1, Color.red);
	    purchaseStillConnectingBoxText.parentUIObject = purchaseStillConnectingBox;
	    purchaseStillConnectingBoxText.positionFromLeft(0.05f);
        
        //
        // Purchase Buttons
        //
	    FillButtonData(purchase2Button, null, null, null, purchase5Button, ID_PURCHASE_2);
	    // Purchase amounts chain through the third and fifth slots in the order 2 → 5 → 10 → 20,
	    // with no wrap at either end.
	    FillButtonData(purchase5Button, null, purchase2Button, null, purchase10Button, ID_PURCHASE_5);
	    FillButtonData(purchase10Button, null, purchase5Button, null, purchase20Button, ID_PURCHASE_10);
	    FillButtonData(purchase20Button, null, purchase10Button, null, null, ID_PURCHASE_20);

        //
        // Player Selection
        //
        numPlayersBox = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        numPlayersBox.setSize(Screen.height * 0.3f, Screen.height * 0.1f);

        // Screen dividers
        horizontalPageDivider = UIButton.create("screenDivider.png", "screenDivider.png", -Screen.width, (int)(Screen.height * 0.5f) + 4);
        verticalPageDivider = UIButton.create("screenDivider.png", "screenDivider.png", (int)(Screen.width * 0.5f) - 4, -Screen.height);
        // The vertical divider is 8 pixels wide at x = width/2 - 4, so it is centred on the middle
        // line.
        verticalPageDivider.setSize(8f, Screen.height);
        horizontalPageDivider.setSize(8f, Screen.width);
        // The horizontal divider is sized 8 by screen width and then rotated 90 degrees about z so
        // it lies across the screen.
        horizontalPageDivider.eulerAngles = new Vector3(0f, 0f, 90f);

        // Four player claim nodes
        topClaimNodeButton = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.5f), (int)(Screen.height * 0.25f));
        // Claim nodes are hidden buttons placed at the quarter points: top (w/2, h/4), bottom
        // (w/2, 3h/4), left (w/4, h/2), right (3w/4, h/2) and centre. Shifting by minus half the
        // width and plus half the height moves each button's centre onto its point.
        topClaimNodeButton.position = topClaimNodeButton.position + new Vector3(-topClaimNodeButton.width * 0.5f, topClaimNodeButton.height * 0.5f, 0f);
        topClaimNodeButton.hidden = true;
        bottomClaimNodeButton = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.5f), (int)(Screen.height * 0.75f));
        bottomClaimNodeButton.position = bottomClaimNodeButton.position + new Vector3(-bottomClaimNodeButton.width * 0.5f, bottomClaimNodeButton.height * 0.5f, 0f);
        bottomClaimNodeButton.hidden = true;
        leftClaimNodeButton = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.25f), (int)(Screen.height * 0.5f));
        leftClaimNodeButton.position = leftClaimNodeButton.position + new Vector3(-leftClaimNodeButton.width * 0.5f, leftClaimNodeButton.height * 0.5f, 0f);
        leftClaimNodeButton.hidden = true;
        rightClaimNodeButton = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.75f), (int)(Screen.height * 0.5f));
        rightClaimNodeButton.position = rightClaimNodeButton.position + new Vector3(-rightClaimNodeButton.width * 0.5f, rightClaimNodeButton.height * 0.5f, 0f);
        rightClaimNodeButton.hidden = true;
        centerClaimNodeButton = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.5f), (int)(Screen.height * 0.5f));
        centerClaimNodeButton.position = centerClaimNodeButton.position + new Vector3(-centerClaimNodeButton.width * 0.5f, centerClaimNodeButton.height * 0.5f, 0f);
        centerClaimNodeButton.hidden = true;

        // The red and blue team header boxes use matching sizes and text scales, differing only in
        // label and colour.
        redTeamBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        redTeamBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        redTeamBoxText = textFont.addTextInstance("Red Team", 0, 0, redTeamBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.red);
        redTeamBoxText.parentUIObject = redTeamBox;
        redTeamBoxText.pixelsFromCenter(0, 0);
        blueTeamBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        blueTeamBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        blueTeamBoxText = textFont.addTextInstance("Blue Team", 0, 0, blueTeamBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        blueTeamBoxText.parentUIObject = blueTeamBox;
        blueTeamBoxText.pixelsFromCenter(0, 0);

        // Builds four identical player panels. Every panel element is parented, directly or
        // through a child, to parentWindow[i].
        for (int i = 0; i < 4; i++) {
            // An empty-texture button at (0, 0) serves only as the panel's common parent.
            parentWindow[i] = UIButton.create("nothing.png", "nothing.png", 0, 0);

            // Claim screen for No Player menu items
            claimScreenButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            claimScreenButton[i].parentUIObject = parentWindow[i];
            // The Join label uses a flat scale of 1 rather than one derived from button height.
            claimScreenText[i] = textFont.addTextInstance("Join", 0, 0, 1f, 0, Color.blue);
            claimScreenText[i].parentUIObject = claimScreenButton[i];
            claimScreenText[i].pixelsFromCenter(0, 0);

            // Class/Controls selection for Player menu items
            classButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            // The class, controls and ready buttons share the panel parent. Their labels below are
            // sized from each button's current height.
            classButton[i].parentUIObject = parentWindow[i];
            controlsButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            controlsButton[i].parentUIObject = parentWindow[i];
            readyButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            readyButton[i].parentUIObject = parentWindow[i];
            classText[i] = textFont.addTextInstance("Class", 0, 0, classButton[i].height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
            classText[i].parentUIObject = classButton[i];
            classText[i].pixelsFromCenter(0, 0);
            controlsText[i] = textFont.addTextInstance("Controls", 0, 0, controlsButton[i].height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
            controlsText[i].parentUIObject = controlsButton[i];
            controlsText[i].pixelsFromCenter(0, 0);
            readyText[i] = textFont.addTextInstance("Ready", 0, 0, readyButton[i].height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
            readyText[i].parentUIObject = readyButton[i];
            readyText[i].pixelsFromCenter(0, 0);

            // Class selection
            for (int j = 0; j < 10; j++) {
                classIconBackground[i, j] = UIButton.create("smallButton.png", "smallButtonInvert.png", Screen.width, Screen.height);
                classIconBackground[i, j].parentUIObject = parentWindow[i];

                // The icon file number is j + 1, so class index j shows classIcon(j+1).png. These
                // icons use the alpha toolkit.
                classIcon[i, j] = UIButton.create(alphaToolkit, "classIcon" + (j + 1) + ".png", "classIcon" + (j + 1) + ".png", Screen.width, Screen.height);
                classIcon[i, j].parentUIObject = classIconBackground[i, j];
                classIcon[i, j].pixelsFromCenter(0, 0);
                // The icon gets zIndex -1 relative to its background button.
                classIcon[i, j].zIndex = -1f;

                // Each icon gets a fresh data object. Links into lower-indexed icons are written
                // into the objects assigned to those icons on earlier passes, so j must count
                // upward.
                UIObjectData switcher = new UIObjectData();
                // Applies only to the bottom row, j from 5 to 9. It also writes the matching
                // down-link into the icon above.
                if (j / 5 != 0) {
                    switcher.nextUp = classIconBackground[i, j - 5];
                    classIconBackground[i, j - 5].userData.nextDown = classIconBackground[i, j];
                }

                // Every icon except the first in its row links left. The icon to its left gets the
                // matching right-link.
                if (j % 5 != 0) {
                    switcher.nextLeft = classIconBackground[i, j - 1];
                    classIconBackground[i, j - 1].userData.nextRight = classIconBackground[i, j];
                }

                // The j == 10 - 1 test is already covered by j % 5 == 4. For j = 4, the right link
                // goes to icon 0 and icon 0's left becomes 4, so both rows wrap sideways.
                if (j % 5 == 4 || j == 10 - 1) {
                    switcher.nextRight = classIconBackground[i, j - j % 5];
                    classIconBackground[i, j - j % 5].userData.nextLeft = classIconBackground[i, j];
                }

                // Together, 10 - j <= 5 and j >= 5 select the bottom row. Down wraps to the top
                // row, and the top icon's up points back here.
                if (10 - j <= 5 && j >= 5) {
                    switcher.nextDown = classIconBackground[i, j % 5];
                    classIconBackground[i, j % 5].userData.nextUp = classIconBackground[i, j];
                }
                
                switcher.switchID = ID_PICK_CLASS;

                // Assigned last, once this icon's own links are complete. Back-links that later
                // icons write go into this same object.
                classIconBackground[i, j].userData = switcher;
            }

            // Advanced Controls options
            autoLookAheadButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            // Three advanced control rows follow. Each has a labelled button, and the first two
            // also have a state box with a centred checkmark child.
            autoLookAheadButton[i].parentUIObject = parentWindow[i];
            autoLookAheadButtonText[i] = textFont.addTextInstance("Auto Look-Ahead", Screen.width, Screen.height, 1f, 0, Color.blue);
            autoLookAheadButtonText[i].parentUIObject = autoLookAheadButton[i];
            autoLookAheadButtonText[i].pixelsFromCenter(0, 0);

            autoLookAheadStateButton[i] = UIStateButton.create("stateBox.png", "stateBox.png", Screen.width, Screen.height);
            autoLookAheadStateButton[i].parentUIObject = parentWindow[i];
            autoLookAheadStateButtonCheckmark[i] = UIStateButton.create("checkmark.png", "checkmark.png", Screen.width, Screen.height);
            autoLookAheadStateButtonCheckmark[i].parentUIObject = autoLookAheadStateButton[i];
            autoLookAheadStateButtonCheckmark[i].pixelsFromCenter(0, 0);

            lockonDirectionOverrideButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            lockonDirectionOverrideButton[i].parentUIObject = parentWindow[i];
            lockonDirectionOverrideButtonText[i] = textFont.addTextInstance("Lockon Pull", Screen.width, Screen.height, 1f, 0, Color.blue);
            lockonDirectionOverrideButtonText[i].parentUIObject = lockonDirectionOverrideButton[i];
            lockonDirectionOverrideButtonText[i].pixelsFromCenter(0, 0);

            lockonDirectionOverrideStateButton[i] = UIStateButton.create("stateBox.png", "stateBox.png", Screen.width, Screen.height);
            lockonDirectionOverrideStateButton[i].parentUIObject = parentWindow[i];
            lockonDirectionOverrideStateButtonCheckmark[i] = UIStateButton.create("checkmark.png", "checkmark.png", Screen.width, Screen.height);
            lockonDirectionOverrideStateButtonCheckmark[i].parentUIObject = lockonDirectionOverrideStateButton[i];
            lockonDirectionOverrideStateButtonCheckmark[i].pixelsFromCenter(0, 0);

            targetDistanceControlButton[i] = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
            targetDistanceControlButton[i].parentUIObject = parentWindow[i];
            targetDistanceControlButtonText[i] = textFont.addTextInstance("Target Controller", Screen.width, Screen.height, 1f, 0, Color.blue);
            targetDistanceControlButtonText[i].parentUIObject = targetDistanceControlButton[i];
            targetDistanceControlButtonText[i].pixelsFromCenter(0, 0);
            
            targetDistanceControlBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            targetDistanceControlBox[i].parentUIObject = parentWindow[i];
            // "Relative" is the fixed starting text of the target controller value box.
            targetDistanceControlBoxText[i] = textFont.addTextInstance("Relative", Screen.width, Screen.height, 1f, 0, Color.blue);
            targetDistanceControlBoxText[i].parentUIObject = targetDistanceControlBox[i];
            targetDistanceControlBoxText[i].pixelsFromCenter(0, 0);

            // Description box
            controlsDescriptionBox[i] = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
            controlsDescriptionBox[i].parentUIObject = parentWindow[i];
            // The box is sized from screen width on both axes: 22.5% by 10% of the width.
            controlsDescriptionBox[i].setSize(Screen.width * 0.225f, Screen.width * 0.1f);
            controlsDescriptionBoxText[i] = textFont.addTextInstance("Controls Description", Screen.width, Screen.height, 1f, 0, Color.black);
            controlsDescriptionBoxText[i].parentUIObject = controlsDescriptionBox[i];
            // This is the same fitting rule as the toast box but with 6 lines. Each line gets 0.8
            // / 6 ≈ 13.3% of the box height.
            controlsDescriptionBoxText[i].textScale = controlsDescriptionBox[i].height * 0.8f * controlsDescriptionBoxText[i].textScale / controlsDescriptionBoxText[i].height * (controlsDescriptionBoxText[i].text.Split('\n').Length / 6f);
	        controlsDescriptionBoxText[i].positionFromTopLeft(0.1125f, 0.05f);

            // The three control rows form a vertical loop. Up from auto look-ahead reaches target
            // controller, and down from target controller returns to auto look-ahead.
            FillButtonData(autoLookAheadButton[i], null, targetDistanceControlButton[i], null, lockonDirectionOverrideButton[i], ID_AUTO_LOOK_AHEAD);
            FillButtonData(lockonDirectionOverrideButton[i], null, autoLookAheadButton[i], null, targetDistanceControlButton[i], ID_LOCKON_DIRECTION_OVERRIDE);
            FillButtonData(targetDistanceControlButton[i], null, lockonDirectionOverrideButton[i], null, autoLookAheadButton[i], ID_TARGET_DISTANCE_CONTROL);

            // Class selection
            playerClass[i] = 0;            
            // Every player starts on class 0, which is why the stat labels below read index 0 of
            // each table.
            classDamageBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            classDamageBox[i].parentUIObject = parentWindow[i];
            classThrowSpeedBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            classThrowSpeedBox[i].parentUIObject = parentWindow[i];
            classSprintBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            classSprintBox[i].parentUIObject = parentWindow[i];
            classMoveSpeedBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            classMoveSpeedBox[i].parentUIObject = parentWindow[i];
            classHealthBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            classHealthBox[i].parentUIObject = parentWindow[i];
            // The ability boxes use the tall box texture because their text can run to several
            // lines. The five numeric stats use the short box.
            classDefensiveAbilityBox[i] = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
            classDefensiveAbilityBox[i].parentUIObject = parentWindow[i];
            classOffensiveAbilityBox[i] = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
            classOffensiveAbilityBox[i].parentUIObject = parentWindow[i];

            // Each player gets three star buttons for each of the five numeric stat boxes.
            for (int j = 0; j < 3; j++) {
                classDamageStars[i, j] = UIButton.create("star.png", "star.png", Screen.width, Screen.height);
                classDamageStars[i, j].parentUIObject = classDamageBox[i];
                classThrowSpeedStars[i, j] = UIButton.create("star.png", "star.png", Screen.width, Screen.height);
                classThrowSpeedStars[i, j].parentUIObject = classThrowSpeedBox[i];
                classSprintStars[i, j] = UIButton.create("star.png", "star.png", Screen.width, Screen.height);
                classSprintStars[i, j].parentUIObject = classSprintBox[i];
                classMoveSpeedStars[i, j] = UIButton.create("star.png", "star.png", Screen.width, Screen.height);
                classMoveSpeedStars[i, j].parentUIObject = classMoveSpeedBox[i];
                classHealthStars[i, j] = UIButton.create("star.png", "star.png", Screen.width, Screen.height);
                classHealthStars[i, j].parentUIObject = classHealthBox[i];
            }

            // Labels are built as a prefix plus the number, for example "Damage: 2" for class 0.
            // Each is pinned to the left edge of its box.
            classDamage[i] = textFont.addTextInstance("Damage: " + CLASS_DAMAGE[0], Screen.width, Screen.height, 1f, 0, Color.red);
            classDamage[i].parentUIObject = classDamageBox[i];
            classDamage[i].pixelsFromLeft(0);
            classThrowSpeed[i] = textFont.addTextInstance("Throw Speed: " + CLASS_THROW_SPEED[0], Screen.width, Screen.height, 1f, 0, new Color(0.6f, 0.6f, 0f));
            classThrowSpeed[i].parentUIObject = classThrowSpeedBox[i];
            classThrowSpeed[i].pixelsFromLeft(0);
            classSprint[i] = textFont.addTextInstance("Sprint: " + CLASS_SPRINT[0], Screen.width, Screen.height, 1f, 0, new Color(0f, 0.5f, 0f));
            classSprint[i].parentUIObject = classSprintBox[i];
            classSprint[i].pixelsFromLeft(0);
            classMoveSpeed[i] = textFont.addTextInstance("Move Speed: " + CLASS_MOVE_SPEED[0], Screen.width, Screen.height, 1f, 0, Color.blue);
            classMoveSpeed[i].parentUIObject = classMoveSpeedBox[i];
            classMoveSpeed[i].pixelsFromLeft(0);
            classHealth[i] = textFont.addTextInstance("Health: " + CLASS_HEALTH[0], Screen.width, Screen.height, 1f, 0, Color.magenta);
            classHealth[i].parentUIObject = classHealthBox[i];
            classHealth[i].pixelsFromLeft(0);

            // The ability labels are anchored at the top-left of their tall boxes and take their
            // text from entry 0 of the ability arrays.
            classDefensiveAbility[i] = textFont.addTextInstance("Def. Ability: " + CLASS_DEFENSIVE_ABILITY[0], Screen.width, Screen.height, 1f, 0, Color.blue);
            classDefensiveAbility[i].parentUIObject = classDefensiveAbilityBox[i];
            classDefensiveAbility[i].pixelsFromTopLeft(0, 0);
            classOffensiveAbility[i] = textFont.addTextInstance("Off. Ability: " + CLASS_OFFENSIVE_ABILITY[0], Screen.width, Screen.height, 1f, 0, Color.red);
            classOffensiveAbility[i].parentUIObject = classOffensiveAbilityBox[i];
            classOffensiveAbility[i].pixelsFromTopLeft(0, 0);

            // The class, controls and ready buttons form a vertical loop, with ready leading back
            // down to class.
            FillButtonData(classButton[i], null, readyButton[i], null, controlsButton[i], ID_CLASS);
            FillButtonData(controlsButton[i], null, classButton[i], null, readyButton[i], ID_CONTROLS);
            FillButtonData(readyButton[i], null, controlsButton[i], null, classButton[i], ID_READY);
        }

        //
        // Advanced options
        // 
        
        roundTypeDescriptionBox = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
        roundTypeDescriptionBox.setSize(Screen.height * 0.45f, Screen.height * 0.2f);
        // The text scale is 80% of the box height over TEXT_SIZE_Y, divided by six, so six lines
        // of reference height fill 80% of the box. Unlike the toast box, this text is not
        // re-measured.
        roundTypeDescriptionBoxText = textFont.addTextInstance(DESCRIPTION_NUM_ROUNDS, Screen.width, Screen.height, roundTypeDescriptionBox.height * 0.8f / TEXT_SIZE_Y / 6, 0, Color.blue);
        roundTypeDescriptionBoxText.parentUIObject = roundTypeDescriptionBox;
	    roundTypeDescriptionBoxText.positionFromTopLeft(0.1125f, 0.05f);

        numberOfRoundsButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        numberOfRoundsButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        numberOfRoundsButtonText = textFont.addTextInstance("Rounds", Screen.width, Screen.height, numberOfRoundsButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        numberOfRoundsButtonText.parentUIObject = numberOfRoundsButton;
        numberOfRoundsButtonText.pixelsFromCenter(0, 0);
        
        numberOfRoundsBox = UIButton.create("boxTextureSquare.png", "boxTextureSquare.png", Screen.width, Screen.height);
        numberOfRoundsBox.setSize(Screen.height * 0.075f, Screen.height * 0.075f);
        // "3", "Round Type: Timed" and "3 Minutes" are fixed starting strings. Nothing here reads
        // the actual round settings into them.
        numberOfRoundsBoxText = textFont.addTextInstance("3", Screen.width, Screen.height, numberOfRoundsBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.red);
        numberOfRoundsBoxText.parentUIObject = numberOfRoundsBox;
        numberOfRoundsBoxText.pixelsFromCenter(0, 0);

        roundTypeBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        roundTypeBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        roundTypeBoxText = textFont.addTextInstance("Round Type: Timed", Screen.width, Screen.height, roundTypeBox.height * 0.4f / TEXT_SIZE_Y, 0, Color.red);
        roundTypeBoxText.parentUIObject = roundTypeBox;
        roundTypeBoxText.pixelsFromCenter(0, 0);
        
        amountOfRoundTypeValueButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        amountOfRoundTypeValueButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        amountOfRoundTypeValueButtonText = textFont.addTextInstance("Time", Screen.width, Screen.height, amountOfRoundTypeValueButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        amountOfRoundTypeValueButtonText.parentUIObject = amountOfRoundTypeValueButton;
        amountOfRoundTypeValueButtonText.pixelsFromCenter(0, 0);
        
        amountOfRoundTypeValueBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        amountOfRoundTypeValueBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        amountOfRoundTypeValueBoxText = textFont.addTextInstance("3 Minutes", Screen.width, Screen.height, amountOfRoundTypeValueBox.height * 0.5f / TEXT_SIZE_Y, 0, Color.red);
        amountOfRoundTypeValueBoxText.parentUIObject = amountOfRoundTypeValueBox;
        amountOfRoundTypeValueBoxText.pixelsFromCenter(0, 0);

	    roundTypeButton_Timed = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
	    roundTypeButton_Timed.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
	    // The Timed label starts red while the other three round type labels start blue, matching
	    // the "Round Type: Timed" starting text.
	    roundTypeButtonText_Timed = textFont.addTextInstance("Timed", Screen.width, Screen.height, roundTypeButton_Timed.height * 0.5f / TEXT_SIZE_Y, 0, Color.red);
	    roundTypeButtonText_Timed.parentUIObject = roundTypeButton_Timed;
	    roundTypeButtonText_Timed.pixelsFromCenter(0, 0);

	    roundTypeButton_Overpower = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
	    roundTypeButton_Overpower.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
	    roundTypeButtonText_Overpower = textFont.addTextInstance("Overpower", Screen.width, Screen.height, roundTypeButton_Overpower.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
	    roundTypeButtonText_Overpower.parentUIObject = roundTypeButton_Overpower;
	    roundTypeButtonText_Overpower.pixelsFromCenter(0, 0);

        roundTypeButton_Stock = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        roundTypeButton_Stock.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        roundTypeButtonText_Stock = textFont.addTextInstance("Stock", Screen.width, Screen.height, roundTypeButton_Stock.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        roundTypeButtonText_Stock.parentUIObject = roundTypeButton_Stock;
        roundTypeButtonText_Stock.pixelsFromCenter(0, 0);
        
        roundTypeButton_Zones = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        roundTypeButton_Zones.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        roundTypeButtonText_Zones = textFont.addTextInstance("Zones", Screen.width, Screen.height, roundTypeButton_Zones.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        roundTypeButtonText_Zones.parentUIObject = roundTypeButton_Zones;
        roundTypeButtonText_Zones.pixelsFromCenter(0, 0);

        liveUpgradesButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        liveUpgradesButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        liveUpgradesButtonText = textFont.addTextInstance("Live Upgrades", Screen.width, Screen.height, liveUpgradesButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        liveUpgradesButtonText.parentUIObject = liveUpgradesButton;
        liveUpgradesButtonText.pixelsFromCenter(0, 0);

        liveUpgradesStateButton = UIStateButton.create("stateBox.png", "stateBox.png", Screen.width, Screen.height);
        liveUpgradesStateButton.setSize(Screen.height * 0.075f, Screen.height * 0.075f);
        liveUpgradesStateButtonCheckmark = UIStateButton.create("checkmark.png", "checkmark.png", Screen.width, Screen.height);
        liveUpgradesStateButtonCheckmark.setSize(Screen.height * 0.075f, Screen.height * 0.075f);
        liveUpgradesStateButtonCheckmark.parentUIObject = liveUpgradesStateButton;
        liveUpgradesStateButtonCheckmark.pixelsFromCenter(0, 0);
        // The live upgrades checkmark starts hidden, and so does the cumulative one below, so both
        // options first display as unchecked.
        liveUpgradesStateButtonCheckmark.hidden = true;
        
        cumulativeButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        cumulativeButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        cumulativeButtonText = textFont.addTextInstance("Cumulative", Screen.width, Screen.height, cumulativeButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        cumulativeButtonText.parentUIObject = cumulativeButton;
        cumulativeButtonText.pixelsFromCenter(0, 0);

        cumulativeStateButton = UIStateButton.create("stateBox.png", "stateBox.png", Screen.width, Screen.height);
        cumulativeStateButton.setSize(Screen.height * 0.075f, Screen.height * 0.075f);
        cumulativeStateButtonCheckmark = UIStateButton.create("checkmark.png", "checkmark.png", Screen.width, Screen.height);
        cumulativeStateButtonCheckmark.setSize(Screen.height * 0.075f, Screen.height * 0.075f);
        cumulativeStateButtonCheckmark.parentUIObject = cumulativeStateButton;
        cumulativeStateButtonCheckmark.pixelsFromCenter(0, 0);
        cumulativeStateButtonCheckmark.hidden = true;

        roundTypeNextButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        roundTypeNextButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
	    roundTypeNextButtonText = textFont.addTextInstance("Next", Screen.width, Screen.height, roundTypeNextButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.yellow);
	    roundTypeNextButtonText.parentUIObject = roundTypeNextButton;
	    roundTypeNextButtonText.pixelsFromCenter(0, 0);

	    advancedOptionsButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
	    advancedOptionsButtonText = textFont.addTextInstance("Advanced Options", Screen.width, Screen.height, advancedOptionsButton.height * 0.4f / TEXT_SIZE_Y, 0, Color.blue);
	    advancedOptionsButtonText.parentUIObject = advancedOptionsButton;
	    advancedOptionsButtonText.pixelsFromCenter(0, 0);

        // The four round type buttons form a row linked through the second and fourth slots, and
        // each leads down to the rounds button. Below that, a single column runs rounds, round
        // value, live upgrades, cumulative, advanced options and next, with no wrap. The two value
        // boxes get ID_SLIDER_KNOB and no neighbours.
        FillButtonData(roundTypeButton_Timed, null, null, roundTypeButton_Overpower, numberOfRoundsButton, ID_ROUND_TYPE_TIMED);
        FillButtonData(roundTypeButton_Overpower, roundTypeButton_Timed, null, roundTypeButton_Stock, numberOfRoundsButton, ID_ROUND_TYPE_OVERPOWER);
	    FillButtonData(roundTypeButton_Stock, roundTypeButton_Overpower, null, roundTypeButton_Zones, numberOfRoundsButton, ID_ROUND_TYPE_STOCK);
        FillButtonData(roundTypeButton_Zones, roundTypeButton_Stock, null, null, numberOfRoundsButton, ID_ROUND_TYPE_ZONES);
        FillButtonData(numberOfRoundsButton, null, roundTypeButton_Timed, null, amountOfRoundTypeValueButton, ID_NUM_ROUNDS);
        FillButtonData(numberOfRoundsBox, null, null, null, null, ID_SLIDER_KNOB);
        FillButtonData(amountOfRoundTypeValueButton, null, numberOfRoundsButton, null, liveUpgradesButton, ID_ROUND_VALUE);
        FillButtonData(amountOfRoundTypeValueBox, null, null, null, null, ID_SLIDER_KNOB);
        FillButtonData(liveUpgradesButton, null, amountOfRoundTypeValueButton, null, cumulativeButton, ID_LIVE_UPGRADES);
        FillButtonData(cumulativeButton, null, liveUpgradesButton, null, advancedOptionsButton, ID_CUMULATIVE);
        FillButtonData(advancedOptionsButton, null, cumulativeButton, null, roundTypeNextButton, ID_ADVANCED_OPTIONS);
        FillButtonData(roundTypeNextButton, null, advancedOptionsButton, null, null, ID_ROUND_TYPE_NEXT);

        // Advanced Options
        leftAdvancedOptionsControls = GameObject.Find("Left Advanced Options Controls");
        // The left controls object is found by name and sized 0.8 × 0.2 of screen height, which is
        // 576 × 144 on a 720-high screen.
        leftAdvancedOptionsControls.transform.localScale = new Vector3(Screen.height * 0.8f, Screen.height * 0.2f);
        // Offsetting by half of each scale puts its centre at (288, -72) for that size, so its
        // extent starts at the top-left corner.
        leftAdvancedOptionsControls.transform.localPosition = new Vector3(0f, 0f) + new Vector3(leftAdvancedOptionsControls.transform.localScale.x * 0.5f, -leftAdvancedOptionsControls.transform.localScale.y * 0.5f);
        // Deactivated until other code turns it on.
        leftAdvancedOptionsControls.SetActive(false);

        rightAdvancedOptionsControls = GameObject.Find("Right Advanced Options Controls");
        rightAdvancedOptionsControls.transform.localScale = new Vector3(Screen.height * 0.8f, Screen.height * 0.2f);
        // Mirrors the left object against the right edge. Its centre sits at (width - 288, -72) on
        // a 720-high screen, and it is also deactivated.
        rightAdvancedOptionsControls.transform.localPosition = new Vector3(Screen.width, 0f) + new Vector3(-rightAdvancedOptionsControls.transform.localScale.x * 0.5f, -rightAdvancedOptionsControls.transform.localScale.y * 0.5f);
        rightAdvancedOptionsControls.SetActive(false);
        
        // A horizontal slider using two textures, sized 0.3 × 0.01875 of screen height.
        advancedOptionsSlider = UISlider.create("healthNode.png", "defensiveBar.png", Screen.width, Screen.height, UISliderLayout.Horizontal, 0, true);
        advancedOptionsSlider.setSize(Screen.height * 0.3f, Screen.height * 0.01875f);
        // The knob keeps the bar's height and is one eighth of the bar's width.
        advancedOptionsSlider.GetKnob().setSize(Screen.height * 0.0375f, Screen.height * 0.01875f);
        // The knob gets the slider ID and no neighbours, like the two value boxes above.
        FillButtonData(advancedOptionsSlider.GetKnob(), null, null, null, null, ID_SLIDER_KNOB);

        advancedOptionsLoadProfileButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsLoadProfileButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsLoadProfileButtonText = textFont.addTextInstance("Load", Screen.width, Screen.height, advancedOptionsLoadProfileButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsLoadProfileButtonText.parentUIObject = advancedOptionsLoadProfileButton;
        advancedOptionsLoadProfileButtonText.pixelsFromCenter(0, 0);

        advancedOptionsSaveProfileButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsSaveProfileButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsSaveProfileButtonText = textFont.addTextInstance("Save", Screen.width, Screen.height, advancedOptionsSaveProfileButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsSaveProfileButtonText.parentUIObject = advancedOptionsSaveProfileButton;
        advancedOptionsSaveProfileButtonText.pixelsFromCenter(0, 0);

        advancedOptionsMassDefaultButton = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsMassDefaultButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsMassDefaultButtonText = textFont.addTextInstance("Mass Default", Screen.width, Screen.height, advancedOptionsMassDefaultButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsMassDefaultButtonText.parentUIObject = advancedOptionsMassDefaultButton;
        advancedOptionsMassDefaultButtonText.pixelsFromCenter(0, 0);

        advancedOptionsProfile1Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsProfile1Button.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsProfile1ButtonText = textFont.addTextInstance("Profile 1", Screen.width, Screen.height, advancedOptionsProfile1Button.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsProfile1ButtonText.parentUIObject = advancedOptionsProfile1Button;
        advancedOptionsProfile1ButtonText.pixelsFromCenter(0, 0);

        advancedOptionsProfile2Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsProfile2Button.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsProfile2ButtonText = textFont.addTextInstance("Profile 2", Screen.width, Screen.height, advancedOptionsProfile2Button.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsProfile2ButtonText.parentUIObject = advancedOptionsProfile2Button;
        advancedOptionsProfile2ButtonText.pixelsFromCenter(0, 0);

        advancedOptionsProfile3Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsProfile3Button.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsProfile3ButtonText = textFont.addTextInstance("Profile 3", Screen.width, Screen.height, advancedOptionsProfile3Button.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsProfile3ButtonText.parentUIObject = advancedOptionsProfile3Button;
        advancedOptionsProfile3ButtonText.pixelsFromCenter(0, 0);

        advancedOptionsProfile4Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsProfile4Button.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsProfile4ButtonText = textFont.addTextInstance("Profile 4", Screen.width, Screen.height, advancedOptionsProfile4Button.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsProfile4ButtonText.parentUIObject = advancedOptionsProfile4Button;
        advancedOptionsProfile4ButtonText.pixelsFromCenter(0, 0);

        advancedOptionsProfile5Button = UIButton.create("button.png", "buttonInvert.png", Screen.width, Screen.height);
        advancedOptionsProfile5Button.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        advancedOptionsProfile5ButtonText = textFont.addTextInstance("Profile 5", Screen.width, Screen.height, advancedOptionsProfile5Button.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
        advancedOptionsProfile5ButtonText.parentUIObject = advancedOptionsProfile5Button;
        advancedOptionsProfile5ButtonText.pixelsFromCenter(0, 0);

        // Load, save and mass default form one column, and profiles 1 to 5 form another. Neither
        // column wraps, and no link joins the two columns.
        FillButtonData(advancedOptionsLoadProfileButton, null, null, null, advancedOptionsSaveProfileButton, ID_ADVANCED_OPTIONS_LOAD_PROFILE);
        FillButtonData(advancedOptionsSaveProfileButton, null, advancedOptionsLoadProfileButton, null, advancedOptionsMassDefaultButton, ID_ADVANCED_OPTIONS_SAVE_PROFILE);
        FillButtonData(advancedOptionsMassDefaultButton, null, advancedOptionsSaveProfileButton, null, null, ID_ADVANCED_OPTIONS_MASS_DEFAULT);
        FillButtonData(advancedOptionsProfile1Button, null, null, null, advancedOptionsProfile2Button, ID_ADVANCED_OPTIONS_PROFILE1);
        FillButtonData(advancedOptionsProfile2Button, null, advancedOptionsProfile1Button, null, advancedOptionsProfile3Button, ID_ADVANCED_OPTIONS_PROFILE2);
        FillButtonData(advancedOptionsProfile3Button, null, advancedOptionsProfile2Button, null, advancedOptionsProfile4Button, ID_ADVANCED_OPTIONS_PROFILE3);
        FillButtonData(advancedOptionsProfile4Button, null, advancedOptionsProfile3Button, null, advancedOptionsProfile5Button, ID_ADVANCED_OPTIONS_PROFILE4);
        FillButtonData(advancedOptionsProfile5Button, null, advancedOptionsProfile4Button, null, null, ID_ADVANCED_OPTIONS_PROFILE5);

        moveSpeedMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        // Each option label concatenates its cur… field's value at this point in Start, so
        // changing the field later does not change the text by itself. STAT_COLORS is indexed the
        // same way throughout this file: 0 damage, 1 throw speed, 2 sprint, 3 move speed, 4
        // health, 5 defensive ability, 6 offensive ability.
        moveSpeedMultiplierBoxText = textFont.addTextInstance("Move Speed Multiplier: " + curMoveSpeedMultiplier, Screen.width, Screen.height, moveSpeedMultiplierBox.height * 0.4f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedMultiplierBoxText.parentUIObject = moveSpeedMultiplierBox;
        moveSpeedMultiplierBoxText.positionFromLeft(0.05f);

        throwSpeedMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedMultiplierBoxText = textFont.addTextInstance("Throw Speed Multiplier: " + curThrowSpeedMultiplier, Screen.width, Screen.height, throwSpeedMultiplierBox.height * 0.4f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedMultiplierBoxText.parentUIObject = throwSpeedMultiplierBox;
        throwSpeedMultiplierBoxText.positionFromLeft(0.05f);

        sprintSpeedMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        sprintSpeedMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        sprintSpeedMultiplierBoxText = textFont.addTextInstance("Sprint Speed Multiplier: " + curSprintSpeedMultiplier, Screen.width, Screen.height, sprintSpeedMultiplierBox.height * 0.4f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[2]);
        sprintSpeedMultiplierBoxText.parentUIObject = sprintSpeedMultiplierBox;
        sprintSpeedMultiplierBoxText.positionFromLeft(0.05f);

        sprintRegenMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        sprintRegenMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        // Sprint regen takes a literal pink colour instead of a STAT_COLORS entry.
        sprintRegenMultiplierBoxText = textFont.addTextInstance("Sprint Regen Multiplier: " + curSprintRegenMultiplier, Screen.width, Screen.height, sprintRegenMultiplierBox.height * 0.4f / TEXT_SIZE_Y, 0, new Color(1f, 0.04f, 0.65f));
        sprintRegenMultiplierBoxText.parentUIObject = sprintRegenMultiplierBox;
        sprintRegenMultiplierBoxText.positionFromLeft(0.05f);

        respawnDelayBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        respawnDelayBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        respawnDelayBoxText = textFont.addTextInstance("Respawn Delay: " + curRespawnDelay, Screen.width, Screen.height, respawnDelayBox.height * 0.4f / TEXT_SIZE_Y, 0, Color.black);
        respawnDelayBoxText.parentUIObject = respawnDelayBox;
        respawnDelayBoxText.positionFromLeft(0.05f);

        respawnShieldDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        respawnShieldDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        respawnShieldDurationBoxText = textFont.addTextInstance("Respawn Shield Duration: " + curRespawnShieldDuration, Screen.width, Screen.height, respawnShieldDurationBox.height * 0.4f / TEXT_SIZE_Y, 0, Color.blue);
        respawnShieldDurationBoxText.parentUIObject = respawnShieldDurationBox;
        // From here on, labels sit 3.5% from the left instead of 5%. From the force multiplier box
        // on, they also use 35% of box height instead of 40%.
        respawnShieldDurationBoxText.positionFromLeft(0.035f);

        powerupSpawnIntervalBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        powerupSpawnIntervalBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        powerupSpawnIntervalBoxText = textFont.addTextInstance("Powerup Spawn Interval: " + curPowerupSpawnInterval, Screen.width, Screen.height, powerupSpawnIntervalBox.height * 0.4f / TEXT_SIZE_Y, 0, Color.black);
        powerupSpawnIntervalBoxText.parentUIObject = powerupSpawnIntervalBox;
        powerupSpawnIntervalBoxText.positionFromLeft(0.035f);

        powerupSpawnsBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        powerupSpawnsBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        powerupSpawnsBoxText = textFont.addTextInstance("Powerup Spawns: " + curPowerupSpawns, Screen.width, Screen.height, powerupSpawnsBox.height * 0.4f / TEXT_SIZE_Y, 0, Color.black);
        powerupSpawnsBoxText.parentUIObject = powerupSpawnsBox;
        powerupSpawnsBoxText.positionFromLeft(0.035f);

        forceMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        forceMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        forceMultiplierBoxText = textFont.addTextInstance("Force Multiplier: " + curForceMultiplier, Screen.width, Screen.height, forceMultiplierBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0f, 0.75f, 0f));
        forceMultiplierBoxText.parentUIObject = forceMultiplierBox;
        forceMultiplierBoxText.positionFromLeft(0.035f);

        hitCreditBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        hitCreditBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        hitCreditBoxText = textFont.addTextInstance("Hit Credit: " + curHitCredit, Screen.width, Screen.height, hitCreditBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0f, 0.7f, 0f));
        hitCreditBoxText.parentUIObject = hitCreditBox;
        hitCreditBoxText.positionFromLeft(0.035f);

        killCreditBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        killCreditBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        killCreditBoxText = textFont.addTextInstance("Kill Credit: " + curKillCredit, Screen.width, Screen.height, killCreditBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0f, 0.7f, 0f));
        killCreditBoxText.parentUIObject = killCreditBox;
        killCreditBoxText.positionFromLeft(0.035f);

	    damageDealtPowerupDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageDealtPowerupDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageDealtPowerupDurationBoxText = textFont.addTextInstance("Damage Powerup Duration: " + curDamageDealtPowerupDuration, Screen.width, Screen.height, damageDealtPowerupDurationBox.height * 0.35f / TEXT_SIZE_Y, 0, Color.red);
        damageDealtPowerupDurationBoxText.parentUIObject = damageDealtPowerupDurationBox;
        damageDealtPowerupDurationBoxText.positionFromLeft(0.035f);

	    damageDealtPowerupPotencyBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageDealtPowerupPotencyBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageDealtPowerupPotencyBoxText = textFont.addTextInstance("Damage Powerup Potency: " + curDamageDealtPowerupPotency, Screen.width, Screen.height, damageDealtPowerupPotencyBox.height * 0.35f / TEXT_SIZE_Y, 0, Color.red);
        damageDealtPowerupPotencyBoxText.parentUIObject = damageDealtPowerupPotencyBox;
        damageDealtPowerupPotencyBoxText.positionFromLeft(0.035f);

	    damageTakenPowerupDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageTakenPowerupDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageTakenPowerupDurationBoxText = textFont.addTextInstance("Endurance Powerup Duration: " + curDamageTakenPowerupDuration, Screen.width, Screen.height, damageTakenPowerupDurationBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0.25f, 0f, 0.5f));
        damageTakenPowerupDurationBoxText.parentUIObject = damageTakenPowerupDurationBox;
        damageTakenPowerupDurationBoxText.positionFromLeft(0.035f);

	    damageTakenPowerupPotencyBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageTakenPowerupPotencyBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageTakenPowerupPotencyBoxText = textFont.addTextInstance("Endurance Powerup Potency: " + curDamageTakenPowerupPotency, Screen.width, Screen.height, damageTakenPowerupPotencyBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0.25f, 0f, 0.5f));
        damageTakenPowerupPotencyBoxText.parentUIObject = damageTakenPowerupPotencyBox;
        damageTakenPowerupPotencyBoxText.positionFromLeft(0.035f);

	    moveSpeedPowerupDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedPowerupDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        moveSpeedPowerupDurationBoxText = textFont.addTextInstance("Mv. Spd. Powerup Duration: " + curMoveSpeedPowerupDuration, Screen.width, Screen.height, moveSpeedPowerupDurationBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedPowerupDurationBoxText.parentUIObject = moveSpeedPowerupDurationBox;
        moveSpeedPowerupDurationBoxText.positionFromLeft(0.035f);

	    moveSpeedPowerupPotencyBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedPowerupPotencyBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        moveSpeedPowerupPotencyBoxText = textFont.addTextInstance("Mv. Spd. Powerup Potency: " + curMoveSpeedPowerupPotency, Screen.width, Screen.height, moveSpeedPowerupPotencyBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedPowerupPotencyBoxText.parentUIObject = moveSpeedPowerupPotencyBox;
        moveSpeedPowerupPotencyBoxText.positionFromLeft(0.035f);

	    throwSpeedPowerupDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedPowerupDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedPowerupDurationBoxText = textFont.addTextInstance("Thr. Spd. Powerup Duration: " + curThrowSpeedPowerupDuration, Screen.width, Screen.height, throwSpeedPowerupDurationBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedPowerupDurationBoxText.parentUIObject = throwSpeedPowerupDurationBox;
        throwSpeedPowerupDurationBoxText.positionFromLeft(0.035f);

	    throwSpeedPowerupPotencyBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedPowerupPotencyBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedPowerupPotencyBoxText = textFont.addTextInstance("Thr. Spd. Powerup Potency: " + curThrowSpeedPowerupPotency, Screen.width, Screen.height, throwSpeedPowerupPotencyBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedPowerupPotencyBoxText.parentUIObject = throwSpeedPowerupPotencyBox;
        throwSpeedPowerupPotencyBoxText.positionFromLeft(0.035f);

        // The advanced options form two columns linked row by row through the second and fourth
        // slots. The left column has nine rows, from move speed multiplier down to force
        // multiplier. The right column has ten, from damage powerup duration down to kill credit.
        // Neither column wraps.
        FillButtonData(moveSpeedMultiplierBox, null, null, damageDealtPowerupDurationBox, throwSpeedMultiplierBox, ID_ADVANCED_MOVE_SPEED_MULTIPLIER);
        FillButtonData(throwSpeedMultiplierBox, null, moveSpeedMultiplierBox, damageDealtPowerupPotencyBox, sprintSpeedMultiplierBox, ID_ADVANCED_THROW_SPEED_MULTIPLIER);
        FillButtonData(sprintSpeedMultiplierBox, null, throwSpeedMultiplierBox, damageTakenPowerupDurationBox, sprintRegenMultiplierBox, ID_ADVANCED_SPRINT_SPEED_MULTIPLIER);
        FillButtonData(sprintRegenMultiplierBox, null, sprintSpeedMultiplierBox, damageTakenPowerupPotencyBox, respawnDelayBox, ID_ADVANCED_SPRINT_REGEN_MULTIPLIER);
        FillButtonData(respawnDelayBox, null, sprintRegenMultiplierBox, moveSpeedPowerupDurationBox, respawnShieldDurationBox, ID_ADVANCED_RESPAWN_DELAY);
        FillButtonData(respawnShieldDurationBox, null, respawnDelayBox, moveSpeedPowerupPotencyBox, powerupSpawnIntervalBox, ID_ADVANCED_RESPAWN_SHIELD_DURATION);
        FillButtonData(powerupSpawnIntervalBox, null, respawnShieldDurationBox, throwSpeedPowerupDurationBox, powerupSpawnsBox, ID_ADVANCED_POWERUP_SPAWN_INTERVAL);
        FillButtonData(powerupSpawnsBox, null, powerupSpawnIntervalBox, throwSpeedPowerupPotencyBox, forceMultiplierBox, ID_ADVANCED_POWERUP_SPAWNS);
        // Because the right column is one row longer, force multiplier leads right only to hit
        // credit. Both hit credit and kill credit lead left back to force multiplier.
        FillButtonData(forceMultiplierBox, null, powerupSpawnsBox, hitCreditBox, null, ID_ADVANCED_FORCE_MULTIPLIER);
        FillButtonData(damageDealtPowerupDurationBox, moveSpeedMultiplierBox, null, null, damageDealtPowerupPotencyBox, ID_ADVANCED_DAMAGE_DEALT_POWERUP_DURATION);
        FillButtonData(damageDealtPowerupPotencyBox, throwSpeedMultiplierBox, damageDealtPowerupDurationBox, null, damageTakenPowerupDurationBox, ID_ADVANCED_DAMAGE_DEALT_POWERUP_POTENCY);
        FillButtonData(damageTakenPowerupDurationBox, sprintSpeedMultiplierBox, damageDealtPowerupPotencyBox, null, damageTakenPowerupPotencyBox, ID_ADVANCED_DAMAGE_TAKEN_POWERUP_DURATION);
        FillButtonData(damageTakenPowerupPotencyBox, sprintRegenMultiplierBox, damageTakenPowerupDurationBox, null, moveSpeedPowerupDurationBox, ID_ADVANCED_DAMAGE_TAKEN_POWERUP_POTENCY);
        FillButtonData(moveSpeedPowerupDurationBox, respawnDelayBox, damageTakenPowerupPotencyBox, null, moveSpeedPowerupPotencyBox, ID_ADVANCED_MOVE_SPEED_POWERUP_DURATION);
        FillButtonData(moveSpeedPowerupPotencyBox, respawnShieldDurationBox, moveSpeedPowerupDurationBox, null, throwSpeedPowerupDurationBox, ID_ADVANCED_MOVE_SPEED_POWERUP_POTENCY);
        FillButtonData(throwSpeedPowerupDurationBox, powerupSpawnIntervalBox, moveSpeedPowerupPotencyBox, null, throwSpeedPowerupPotencyBox, ID_ADVANCED_THROW_SPEED_POWERUP_DURATION);
        FillButtonData(throwSpeedPowerupPotencyBox, powerupSpawnsBox, throwSpeedPowerupDurationBox, null, hitCreditBox, ID_ADVANCED_THROW_SPEED_POWERUP_POTENCY);
        FillButtonData(hitCreditBox, forceMultiplierBox, throwSpeedPowerupPotencyBox, null, killCreditBox, ID_ADVANCED_HIT_CREDIT);
        FillButtonData(killCreditBox, forceMultiplierBox, hitCreditBox, null, null, ID_ADVANCED_KILL_CREDIT);

	    damageUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageUpgradeCostBoxText = textFont.addTextInstance("Damage Upgrade Cost: " + curDamageUpgradeCost, Screen.width, Screen.height, damageUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[0]);
        damageUpgradeCostBoxText.parentUIObject = damageUpgradeCostBox;
        damageUpgradeCostBoxText.positionFromLeft(0.035f);

	    throwSpeedUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedUpgradeCostBoxText = textFont.addTextInstance("Thr. Spd. Upgrade Cost: " + curThrowSpeedUpgradeCost, Screen.width, Screen.height, throwSpeedUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedUpgradeCostBoxText.parentUIObject = throwSpeedUpgradeCostBox;
        throwSpeedUpgradeCostBoxText.positionFromLeft(0.035f);

	    sprintUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        sprintUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        sprintUpgradeCostBoxText = textFont.addTextInstance("Sprint Upgrade Cost: " + curSprintUpgradeCost, Screen.width, Screen.height, sprintUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[2]);
        sprintUpgradeCostBoxText.parentUIObject = sprintUpgradeCostBox;
        sprintUpgradeCostBoxText.positionFromLeft(0.035f);

	    moveSpeedUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        moveSpeedUpgradeCostBoxText = textFont.addTextInstance("Mv. Spd. Upgrade Cost: " + curMoveSpeedUpgradeCost, Screen.width, Screen.height, moveSpeedUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedUpgradeCostBoxText.parentUIObject = moveSpeedUpgradeCostBox;
        moveSpeedUpgradeCostBoxText.positionFromLeft(0.035f);

	    healthUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        healthUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        healthUpgradeCostBoxText = textFont.addTextInstance("Health Upgrade Cost: " + curHealthUpgradeCost, Screen.width, Screen.height, healthUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[4]);
        healthUpgradeCostBoxText.parentUIObject = healthUpgradeCostBox;
        healthUpgradeCostBoxText.positionFromLeft(0.035f);

	    offensiveAbilityUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        offensiveAbilityUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        offensiveAbilityUpgradeCostBoxText = textFont.addTextInstance("Off. Abil. Upgrade Cost: " + curOffensiveAbilityUpgradeCost, Screen.width, Screen.height, offensiveAbilityUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[6]);
        offensiveAbilityUpgradeCostBoxText.parentUIObject = offensiveAbilityUpgradeCostBox;
        offensiveAbilityUpgradeCostBoxText.positionFromLeft(0.035f);

	    defensiveAbilityUpgradeCostBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        defensiveAbilityUpgradeCostBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        defensiveAbilityUpgradeCostBoxText = textFont.addTextInstance("Def. Abil. Upgrade Cost: " + curDefensiveAbilityUpgradeCost, Screen.width, Screen.height, defensiveAbilityUpgradeCostBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[5]);
        defensiveAbilityUpgradeCostBoxText.parentUIObject = defensiveAbilityUpgradeCostBox;
        defensiveAbilityUpgradeCostBoxText.positionFromLeft(0.035f);

        damageUpgradeAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageUpgradeAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageUpgradeAmountBoxText = textFont.addTextInstance("Damage Upgrade Amount: " + curDamageUpgradeAmount, Screen.width, Screen.height, damageUpgradeAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[0]);
        damageUpgradeAmountBoxText.parentUIObject = damageUpgradeAmountBox;
        damageUpgradeAmountBoxText.positionFromLeft(0.035f);

        throwSpeedUpgradeAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedUpgradeAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedUpgradeAmountBoxText = textFont.addTextInstance("Thr. Spd. Upgrade Amount: " + curThrowSpeedUpgradeAmount, Screen.width, Screen.height, throwSpeedUpgradeAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedUpgradeAmountBoxText.parentUIObject = throwSpeedUpgradeAmountBox;
        throwSpeedUpgradeAmountBoxText.positionFromLeft(0.035f);

        sprintUpgradeAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        sprintUpgradeAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        sprintUpgradeAmountBoxText = textFont.addTextInstance("Sprint Upgrade Amount: " + curSprintUpgradeAmount, Screen.width, Screen.height, sprintUpgradeAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[2]);
        sprintUpgradeAmountBoxText.parentUIObject = sprintUpgradeAmountBox;
        sprintUpgradeAmountBoxText.positionFromLeft(0.035f);

        moveSpeedUpgradeAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedUpgradeAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        moveSpeedUpgradeAmountBoxText = textFont.addTextInstance("Mv. Spd. Upgrade Amount: " + curMoveSpeedUpgradeAmount, Screen.width, Screen.height, moveSpeedUpgradeAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedUpgradeAmountBoxText.parentUIObject = moveSpeedUpgradeAmountBox;
        moveSpeedUpgradeAmountBoxText.positionFromLeft(0.035f);

        healthUpgradeAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        healthUpgradeAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        healthUpgradeAmountBoxText = textFont.addTextInstance("Health Upgrade Amount: " + curHealthUpgradeAmount, Screen.width, Screen.height, healthUpgradeAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[4]);
        healthUpgradeAmountBoxText.parentUIObject = healthUpgradeAmountBox;
        healthUpgradeAmountBoxText.positionFromLeft(0.035f);
        
        frostballSlowAmountBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        frostballSlowAmountBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        frostballSlowAmountBoxText = textFont.addTextInstance("Frostball Slow Multiplier: " + curFrostballSlowAmount, Screen.width, Screen.height, frostballSlowAmountBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0f, 0.8f, 0.8f));
        frostballSlowAmountBoxText.parentUIObject = frostballSlowAmountBox;
        frostballSlowAmountBoxText.positionFromLeft(0.035f);
        
        frostballSlowDurationBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        frostballSlowDurationBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        frostballSlowDurationBoxText = textFont.addTextInstance("Frostball Slow Duration: " + curFrostballSlowDuration, Screen.width, Screen.height, frostballSlowDurationBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0f, 0.8f, 0.8f));
        frostballSlowDurationBoxText.parentUIObject = frostballSlowDurationBox;
        frostballSlowDurationBoxText.positionFromLeft(0.035f);

        deathballDamageMultiplierBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        deathballDamageMultiplierBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        deathballDamageMultiplierBoxText = textFont.addTextInstance("Deathball Damage Multiplier: " + curDeathballDamageMultiplier, Screen.width, Screen.height, deathballDamageMultiplierBox.height * 0.35f / TEXT_SIZE_Y, 0, new Color(0.6f, 0f, 1f));
        deathballDamageMultiplierBoxText.parentUIObject = deathballDamageMultiplierBox;
        deathballDamageMultiplierBoxText.positionFromLeft(0.035f);
        
        damageMaxUpgradesBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        damageMaxUpgradesBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        damageMaxUpgradesBoxText = textFont.addTextInstance("Damage Max Upgrades: " + curDamageMaxUpgrades, Screen.width, Screen.height, damageMaxUpgradesBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[0]);
        damageMaxUpgradesBoxText.parentUIObject = damageMaxUpgradesBox;
        damageMaxUpgradesBoxText.positionFromLeft(0.035f);
        
        throwSpeedMaxUpgradesBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        throwSpeedMaxUpgradesBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        throwSpeedMaxUpgradesBoxText = textFont.addTextInstance("Thr. Spd. Max Upgrades: " + curThrowSpeedMaxUpgrades, Screen.width, Screen.height, throwSpeedMaxUpgradesBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[1]);
        throwSpeedMaxUpgradesBoxText.parentUIObject = throwSpeedMaxUpgradesBox;
        throwSpeedMaxUpgradesBoxText.positionFromLeft(0.035f);
        
        sprintMaxUpgradesBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        sprintMaxUpgradesBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        sprintMaxUpgradesBoxText = textFont.addTextInstance("Sprint Max Upgrades: " + curSprintMaxUpgrades, Screen.width, Screen.height, sprintMaxUpgradesBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[2]);
        sprintMaxUpgradesBoxText.parentUIObject = sprintMaxUpgradesBox;
        sprintMaxUpgradesBoxText.positionFromLeft(0.035f);
        
        moveSpeedMaxUpgradesBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        moveSpeedMaxUpgradesBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        moveSpeedMaxUpgradesBoxText = textFont.addTextInstance("Mv. Spd. Max Upgrades: " + curMoveSpeedMaxUpgrades, Screen.width, Screen.height, moveSpeedMaxUpgradesBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[3]);
        moveSpeedMaxUpgradesBoxText.parentUIObject = moveSpeedMaxUpgradesBox;
        moveSpeedMaxUpgradesBoxText.positionFromLeft(0.035f);
        
        healthMaxUpgradesBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        healthMaxUpgradesBox.setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
        healthMaxUpgradesBoxText = textFont.addTextInstance("Health Max Upgrades: " + curHealthMaxUpgrades, Screen.width, Screen.height, healthMaxUpgradesBox.height * 0.35f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[4]);
        healthMaxUpgradesBoxText.parentUIObject = healthMaxUpgradesBox;
        healthMaxUpgradesBoxText.positionFromLeft(0.035f);
        
        // The upgrade grid has two columns of ten, paired row by row. The left column holds seven
        // upgrade costs, then frostball slow amount, frostball slow duration and deathball damage
        // multiplier. The right column holds five upgrade amounts, then five max-upgrade counts.
        // Neither column wraps.
        FillButtonData(damageUpgradeCostBox, null, null, damageUpgradeAmountBox, throwSpeedUpgradeCostBox, ID_ADVANCED_DAMAGE_UPGRADE_COST);
        FillButtonData(throwSpeedUpgradeCostBox, null, damageUpgradeCostBox, throwSpeedUpgradeAmountBox, sprintUpgradeCostBox, ID_ADVANCED_THROW_SPEED_UPGRADE_COST);
        FillButtonData(sprintUpgradeCostBox, null, throwSpeedUpgradeCostBox, sprintUpgradeAmountBox, moveSpeedUpgradeCostBox, ID_ADVANCED_SPRINT_UPGRADE_COST);
        FillButtonData(moveSpeedUpgradeCostBox, null, sprintUpgradeCostBox, moveSpeedUpgradeAmountBox, healthUpgradeCostBox, ID_ADVANCED_MOVE_SPEED_UPGRADE_COST);
        FillButtonData(healthUpgradeCostBox, null, moveSpeedUpgradeCostBox, healthUpgradeAmountBox, offensiveAbilityUpgradeCostBox, ID_ADVANCED_HEALTH_UPGRADE_COST);
        FillButtonData(offensiveAbilityUpgradeCostBox, null, healthUpgradeCostBox, damageMaxUpgradesBox, defensiveAbilityUpgradeCostBox, ID_ADVANCED_OFFENSIVE_ABILITY_UPGRADE_COST);
        FillButtonData(defensiveAbilityUpgradeCostBox, null, offensiveAbilityUpgradeCostBox, throwSpeedMaxUpgradesBox, frostballSlowAmountBox, ID_ADVANCED_DEFENSIVE_ABILITY_UPGRADE_COST);
        FillButtonData(frostballSlowAmountBox, null, defensiveAbilityUpgradeCostBox, sprintMaxUpgradesBox, frostballSlowDurationBox, ID_ADVANCED_FROSTBALL_SLOW_AMOUNT);
        FillButtonData(frostballSlowDurationBox, null, frostballSlowAmountBox, moveSpeedMaxUpgradesBox, deathballDamageMultiplierBox, ID_ADVANCED_FROSTBALL_SLOW_DURATION);
        FillButtonData(deathballDamageMultiplierBox, null, frostballSlowDurationBox, healthMaxUpgradesBox, null, ID_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER);
        
        FillButtonData(damageUpgradeAmountBox, damageUpgradeCostBox, null, null, throwSpeedUpgradeAmountBox, ID_ADVANCED_DAMAGE_UPGRADE_AMOUNT);
        FillButtonData(throwSpeedUpgradeAmountBox, throwSpeedUpgradeCostBox, damageUpgradeAmountBox, null, sprintUpgradeAmountBox, ID_ADVANCED_THROW_SPEED_UPGRADE_AMOUNT);
        FillButtonData(sprintUpgradeAmountBox, sprintUpgradeCostBox, throwSpeedUpgradeAmountBox, null, moveSpeedUpgradeAmountBox, ID_ADVANCED_SPRINT_UPGRADE_AMOUNT);
        FillButtonData(moveSpeedUpgradeAmountBox, moveSpeedUpgradeCostBox, sprintUpgradeAmountBox, null, healthUpgradeAmountBox, ID_ADVANCED_MOVE_SPEED_UPGRADE_AMOUNT);
        FillButtonData(healthUpgradeAmountBox, healthUpgradeCostBox, moveSpeedUpgradeAmountBox, null, damageMaxUpgradesBox, ID_ADVANCED_HEALTH_UPGRADE_AMOUNT);
        FillButtonData(damageMaxUpgradesBox, offensiveAbilityUpgradeCostBox, healthUpgradeAmountBox, null, throwSpeedMaxUpgradesBox, ID_ADVANCED_DAMAGE_MAX_UPGRADES);
        FillButtonData(throwSpeedMaxUpgradesBox, defensiveAbilityUpgradeCostBox, damageMaxUpgradesBox, null, sprintMaxUpgradesBox, ID_ADVANCED_THROW_SPEED_MAX_UPGRADES);
        FillButtonData(sprintMaxUpgradesBox, frostballSlowAmountBox, throwSpeedMaxUpgradesBox, null, moveSpeedMaxUpgradesBox, ID_ADVANCED_SPRINT_MAX_UPGRADES);
        FillButtonData(moveSpeedMaxUpgradesBox, frostballSlowDurationBox, sprintMaxUpgradesBox, null, healthMaxUpgradesBox, ID_ADVANCED_MOVE_SPEED_MAX_UPGRADES);
        FillButtonData(healthMaxUpgradesBox, deathballDamageMultiplierBox, moveSpeedMaxUpgradesBox, null, null, ID_ADVANCED_HEALTH_MAX_UPGRADES);

        //
        // Team selection
        //
        teamSelectionBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        // The team selection header uses 65% of its box height for text, more than most headers in
        // this menu.
        teamSelectionBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        teamSelectionBoxText = textFont.addTextInstance("Teams", Screen.width, Screen.height, teamSelectionBox.height * 0.65f / TEXT_SIZE_Y, 0, Color.red);
        teamSelectionBoxText.parentUIObject = teamSelectionBox;
        teamSelectionBoxText.pixelsFromCenter(0, 0);

        playerTeamCenterNode = UIButton.create("button.png", "buttonInvert.png", (int)(Screen.width * 0.5f), (int)(Screen.height * 0.5f));
        // The same centring shift as the claim nodes puts this hidden node's centre at the middle
        // of the screen.
        playerTeamCenterNode.position = playerTeamCenterNode.position + new Vector3(-playerTeamCenterNode.width * 0.5f, playerTeamCenterNode.height * 0.5f, 0f);
        playerTeamCenterNode.hidden = true;

        for (int i = 0; i < 8; i++) {
            teamClaimSpotButton[i] = UIButton.create("button.png", "button.png", Screen.width, Screen.height);
            teamClaimSpotButton[i].setSize(Screen.height * 0.225f, Screen.height * 0.075f);
            // The label colour comes from Player.player1Color through player8Color by index. The
            // trailing Color.black is not reached for i from 0 to 7.
            teamClaimSpotButtonText[i] = textFont.addTextInstance("Open", Screen.width, Screen.height, teamClaimSpotButton[i].height * 0.5f / TEXT_SIZE_Y, 0, (i == 0) ? Player.player1Color : (i == 1) ? Player.player2Color : (i == 2) ? Player.player3Color : (i == 3) ? Player.player4Color : (i == 4) ? Player.player5Color : (i == 5) ? Player.player6Color : (i == 6) ? Player.player7Color : (i == 7) ? Player.player8Color : Color.black);
            teamClaimSpotButtonText[i].parentUIObject = teamClaimSpotButton[i];
            teamClaimSpotButtonText[i].pixelsFromCenter(0, 0);
        }

        // Spots 0 to 3 chain top to bottom and lead through the fourth slot to the hidden centre
        // node. Spots 4 to 7 chain the same way and lead to it through the second slot. Neither
        // chain wraps.
        for (int i = 0; i < 8; i++) {
            if (i < 4)
                FillButtonData(teamClaimSpotButton[i], null, (i > 0) ? teamClaimSpotButton[i - 1] : null, playerTeamCenterNode, (i < 3) ? teamClaimSpotButton[i + 1] : null, ID_CLAIM_TEAM_SPOT);
            else
                FillButtonData(teamClaimSpotButton[i], playerTeamCenterNode, (i > 4) ? teamClaimSpotButton[i - 1] : null, null, (i < 7) ? teamClaimSpotButton[i + 1] : null, ID_CLAIM_TEAM_SPOT);
        }

	    // The centre node links back to spot 0 and spot 4, one per column, and carries ID_IGNORE.
	    FillButtonData(playerTeamCenterNode, teamClaimSpotButton[0], null, teamClaimSpotButton[4], null, ID_IGNORE);

        addRedTeamBotButton = UIButton.create("button.png", "button.png", Screen.width, Screen.height);
        addRedTeamBotButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        addRedTeamBotButtonText = textFont.addTextInstance("Add Bot", Screen.width, Screen.height, addRedTeamBotButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.red);
        addRedTeamBotButtonText.parentUIObject = addRedTeamBotButton;
        addRedTeamBotButtonText.pixelsFromCenter(0, 0);

        addBlueTeamBotButton = UIButton.create("button.png", "button.png", Screen.width, Screen.height);
        addBlueTeamBotButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        addBlueTeamBotButtonText = textFont.addTextInstance("Add Bot", Screen.width, Screen.height, addBlueTeamBotButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.blue);
	    addBlueTeamBotButtonText.parentUIObject = addBlueTeamBotButton;
        addBlueTeamBotButtonText.pixelsFromCenter(0, 0);

        // Each of the four slots gets a player label box, a bot label box and a bot class button.
        // Every class button starts with classIcon1.png, the icon for class index 0.
        for (int i = 0; i < 4; i++) {
            playerSideBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            playerSideBox[i].setSize(Screen.height * 0.45f, Screen.height * 0.1f);
            playerSideBoxText[i] = textFont.addTextInstance("Player " + (i + 1), Screen.width, Screen.height, playerSideBox[i].height * 0.65f / TEXT_SIZE_Y, 0, Color.red);
            playerSideBoxText[i].parentUIObject = playerSideBox[i];
            playerSideBoxText[i].pixelsFromCenter(0, 0);
    
            botSideBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
            botSideBox[i].setSize(Screen.height * 0.45f, Screen.height * 0.1f);
            botSideBoxText[i] = textFont.addTextInstance("Bot " + (i + 1), Screen.width, Screen.height, playerSideBox[i].height * 0.65f / TEXT_SIZE_Y, 0, Color.red);
            botSideBoxText[i].parentUIObject = botSideBox[i];
            botSideBoxText[i].pixelsFromCenter(0, 0);

            botClassBox[i] = UIButton.create("smallButton.png", "smallButtonInvert.png", Screen.width, Screen.height);
            botClassBox[i].setSize(Screen.height * 0.1f, Screen.height * 0.1f);
            botClassBoxIcon[i] = UIButton.create("classIcon1.png", "classIcon1.png", Screen.width, Screen.height);
            botClassBoxIcon[i].parentUIObject = botClassBox[i];
            botClassBoxIcon[i].setSize(Screen.height * 0.1f, Screen.height * 0.1f);
            botClassBoxIcon[i].pixelsFromCenter(0, 0);
        }

        // Creates seven bot stat boxes. Boxes 0 to 4 are single-line boxes with the same labels
        // and colours as the player stat labels. Boxes 5 and 6 are tall boxes for the two
        // abilities, with text at 15% of the box height anchored top-left. The string.Empty and
        // Color.black fallbacks are not reached for i below 7.
        for (int i = 0; i < 7; i++) {
            if (i < 5) {
                botClassStatsBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
                botClassStatsBox[i].setSize(Screen.height * 0.3375f, Screen.height * 0.075f);
                botClassStatsBoxText[i] = textFont.addTextInstance(i == 0 ? "Damage: " : i == 1 ? "Throw Speed: " :
                                                                         i == 2 ? "Sprint: " :
                                                                         i == 3 ? "Move Speed: " :
                                                                         i == 4 ? "Health: " : string.Empty,
                                                                   Screen.width, Screen.height, botClassStatsBox[i].height * 0.5f / TEXT_SIZE_Y, 0, i == 0 ? Color.red : i == 1 ? new Color(0.6f, 0.6f, 0f) : i == 2 ? new Color(0, 0.5f, 0) : i == 3 ? Color.blue : i == 4 ? Color.magenta : Color.black);
                botClassStatsBoxText[i].parentUIObject = botClassStatsBox[i];
                botClassStatsBoxText[i].positionFromLeft(0.05f);
            }
            else {
                botClassStatsBox[i] = UIButton.create("boxTextureTall.png", "boxTexture.png", Screen.width, Screen.height);
                botClassStatsBox[i].setSize(Screen.height * 0.3375f, Screen.height * 0.15f);
                botClassStatsBoxText[i] = textFont.addTextInstance(i == 5 ? "Def. Ability: " : i == 6 ? "Off. Ability: " : string.Empty,
                                                                   Screen.width, Screen.height, botClassStatsBox[i].height * 0.15f / TEXT_SIZE_Y, 0, i == 5 ? Color.blue : i == 6 ? Color.red : Color.black);
                botClassStatsBoxText[i].parentUIObject = botClassStatsBox[i];
	            botClassStatsBoxText[i].positionFromTopLeft(0.1125f, 0.05f);
            }
        }

        for (int i = 0; i < 10; i++) {
            // Ten bot class choices, one per class index. Each icon file is classIcon(i+1).png on
            // the alpha toolkit.
            botClassSelectionBox[i] = UIButton.create("smallButton.png", "smallButtonInvert.png", Screen.width, Screen.height);
            botClassSelectionBox[i].setSize(Screen.height * 0.1f, Screen.height * 0.1f);

            botClassSelectionBoxIcon[i] = UIButton.create(alphaToolkit, "classIcon" + (i + 1) + ".png", "classIcon" + (i + 1) + ".png", Screen.width, Screen.height);
            botClassSelectionBoxIcon[i].setSize(Screen.height * 0.1f, Screen.height * 0.1f);
            botClassSelectionBoxIcon[i].parentUIObject = botClassSelectionBox[i];
            botClassSelectionBoxIcon[i].pixelsFromCenter(0, 0);
        }

        // Bot class choices wrap in both directions. For i = 0 the previous index is 10 - 1 = 9,
        // and for i = 9 the next is -1 + 1 = 0. Otherwise the neighbours are i - 1 and i + 1.
        for (int i = 0; i < 10; i++)
            FillButtonData(botClassSelectionBox[i], botClassSelectionBox[((i > 0) ? i : 10) - 1], null, botClassSelectionBox[((i < 9) ? i : -1) + 1], null, ID_BOT_CLASS_CHOSEN);

        // Robot objects
        for (int i = 0; i < 8; i++) {
            // Robots are scene objects named "Robot 1" to "Robot 8". A missing name makes the next
            // line throw.
            robotGameObjects[i] = GameObject.Find("Robot " + (i + 1));
            // Robot scale is multiplied by width / 1600: 0.8 at 1280 wide, 1.2 at 1920.
            robotGameObjects[i].transform.localScale *= Screen.width / 1600f;
            // Each robot is moved to (1.5 × width, -1.5 × height), well outside the visible area,
            // and then deactivated.
            robotGameObjects[i].transform.position = new Vector3(Screen.width * 1.5f, -Screen.height * 1.5f);
            robotGameObjects[i].SetActive(false);
        }

        //
        // Map Selection
        //
        selectMapButton = UIButton.create("button.png", "button.png", Screen.width, Screen.height);
        // The map selection button and header follow the same size pattern as the other option
        // buttons and section headers.
        selectMapButton.setSize(Screen.height * 0.225f, Screen.height * 0.075f);
        selectMapButtonText = textFont.addTextInstance("Select Map", Screen.width, Screen.height, selectMapButton.height * 0.5f / TEXT_SIZE_Y, 0, Color.yellow);
        selectMapButtonText.parentUIObject = selectMapButton;
        selectMapButtonText.pixelsFromCenter(0, 0);

        mapSelectionBox = UIButton.create("boxTexture.png", "boxTexture.png", Screen.width, Screen.height);
        mapSelectionBox.setSize(Screen.height * 0.45f, Screen.height * 0.1f);
        mapSelectionBoxText = textFont.addTextInstance("Map", Screen.width, Screen.height, mapSelectionBox.height * 0.65f / TEXT_SIZE_Y, 0, Color.red);
        mapSelectionBoxText.parentUIObject = mapSelectionBox;
        mapSelectionBoxText.pixelsFromCenter(0, 0);

        map1 = UIButton.create("Map1.png", "Map1.png", Screen.width, Screen.height);
        map1.setSize(Screen.height * 0.244f, Screen.height * 0.2f);
        map2 = UIButton.create("Map2.png", "Map2.png", Screen.width, Screen.height);
        map2.setSize(Screen.height * 0.244f, Screen.height * 0.2f);

        // The two maps are linked to each other through the second and fourth slots and have no
        // other neighbours.
        FillButtonData(map1, null, null, map2, null, ID_MAP1);
        FillButtonData(map2, map1, null, null, null, ID_MAP2);
        
        // Re-enables both toolkits now that every sprite exists, matching the false set before
        // creation.
        GameObject.Find ("UI/UIToolkit").GetComponent<UIToolkit>().initialized = true;
        alphaToolkit.initialized = true;

        // The drop-in animation starts last, so every object created above already exists when it
        // runs.
        StartDropinAnimation();
    }
}
