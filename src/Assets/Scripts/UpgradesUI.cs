/*
 * Builds and runs a between-rounds screen for each player: they spend credits on stat upgrades,
 * swap abilities, toggle cover and cloak, and mark themselves ready. InitUpgradesUI must run
 * first. It sizes every per-player array from gameStats.numPlayers, lays out each player's widgets
 * inside a half-screen panel, and links the buttons into a navigation graph through their
 * userData. The public input methods map a controller number to a player slot and then follow that
 * graph with a two-ball cursor. Forward and Cancel buy, refund or toggle according to the focused
 * button's switchID. Purchases write straight into the shared gameStats points, playerUpgrades and
 * playerStats arrays, and when the last player readies, ReturnToGame is called.
 */
using UnityEngine;
using System.Collections;

public class UpgradesUI : MonoBehaviour
{
	/// <summary>
	/// Sample text measured once in InitUpgradesUI. Its height becomes TEXT_SIZE_Y, the unit every
	/// text scale here divides by.
	/// </summary>
	private const string TEXT_SIZE_CONST = "TPgq";

	/// <summary>
	/// Button ids stored in userData.switchID; Forward, Cancel and UpdateDescription branch on
	/// them. Ids 0 to 6 also index the seven stat columns of gameStats.playerStats and
	/// playerUpgrades, STAT_COLORS, and the seven-wide per-player UI arrays, so their order has to
	/// match those arrays.
	/// </summary>
	private const int ID_IGNORE = -1;
	private const int ID_DAMAGE = 0;
	private const int ID_THROW_SPEED = 1;
	private const int ID_SPRINT = 2;
	private const int ID_MOVE_SPEED = 3;
	private const int ID_HEALTH = 4;
	private const int ID_DEFENSIVE_COOLDOWN = 5;
	private const int ID_OFFENSIVE_COOLDOWN = 6;
	/// <summary>
	/// These two ids open the ability chooser. UpdateDescription treats every id below 7 as a
	/// purchasable stat row, so new stat ids must stay below these.
	/// </summary>
	private const int ID_NEW_DEFENSIVE_ABILITY = 7;
	private const int ID_NEW_OFFENSIVE_ABILITY = 8;
	private const int ID_COVER = 9;
	private const int ID_CLOAK = 10;
	private const int ID_READY = 11;
	/// <summary>
	/// Given to every button of the two ability grids. Forward finds the picked ability by
	/// comparing the cursor target with each grid button, not by this id.
	/// </summary>
	private const int ID_DEFENSIVE_ABILITY = 12;
	private const int ID_OFFENSIVE_ABILITY = 13;

	/// <summary>
	/// Shown in the toast box that SetToast slides up when a new-ability press fails the SDK unlock
	/// check.
	/// </summary>
	private const string TOAST_CHANGE_ABILITY = "You cannot replace your abilities\nin the free version of this game.";
	public const string DESCRIPTION_DEFENSIVE_ABILITY = "Reduces the\ncooldown of your\ndefensive ability\nby ";
	public const string DESCRIPTION_OFFENSIVE_ABILITY = "Reduces the\ncooldown of your\noffensive ability\nby ";
	public const string DESCRIPTION_NEW_DEFENSIVE_ABILITY = "Replaces your\ncurrent Defensive\nAbility with a new\none of your choice.";
	public const string DESCRIPTION_NEW_OFFENSIVE_ABILITY = "Replaces your\ncurrent Offensive\nAbility with a new\none of your choice.";

	/// <summary>
	/// Height of TEXT_SIZE_CONST in the arial font. It is set in InitUpgradesUI before any text
	/// instance is created, because every scale there is a box height divided by it.
	/// </summary>
	private float TEXT_SIZE_Y;
	/// <summary>
	/// Local positions of the cover and cloak face texts relative to their buttons, captured during
	/// layout. The flip animations in Forward and Cancel use them as both ends of the text tweens.
	/// Each is a single field, so the value from the last player laid out is used for every player.
	/// </summary>
	private Vector3 COVER_BACK_CONST_POSITION;
	private Vector3 COVER_FRONT_CONST_POSITION;
	private Vector3 CLOAK_BACK_CONST_POSITION;
	private Vector3 CLOAK_FRONT_CONST_POSITION;
	private UIButton toastBox;
	private UITextInstance toastBoxText;
	private GameStats gameStats;
	private UISoundSourcer soundSourcer;

	/// <summary>
	/// Cursor ball materials picked by gameStats.ouyaPlayer: 0 gives red, 1 green, 2 purple, and
	/// any other value blue.
	/// </summary>
	public Material redDodgeballMaterial_Transparent, greenDodgeballMaterial_Transparent, purpleDodgeballMaterial_Transparent, blueDodgeballMaterial_Transparent;
	public GameObject dodgeballPrefab, dodgeballBackgroundTexturePrefab;
	/// <summary>
	/// Label colors for the seven stat rows, indexed by stat id 0 to 6. Entries 5 and 6 also color
	/// the new defensive and new offensive ability button labels.
	/// </summary>
	public static readonly Color[] STAT_COLORS = {Color.red,
		new Color(.6f,.6f,0f),
		new Color(0f,.5f,0f),
		Color.blue,
		Color.magenta,
		Color.blue,
		Color.red};

	/// <summary>
	/// Per-ability cooldown tables indexed by the ability id held in playerStats column 5
	/// (defensive) or 6 (offensive). The cooldown shown is base minus reduction times upgrades; for
	/// example, defensive ability 0 with 2 upgrades gives 35 - 6 * 2 = 23.
	/// </summary>
	public static readonly int[] DEFENSIVE_ABILITY_COOLDOWN_REDUCTION = { 6, 4, 5, 5, 7, 7, 4, 8, 5, 6 };
	public static readonly int[] OFFENSIVE_ABILITY_COOLDOWN_REDUCTION = { 6, 8, 8, 8, 6, 6, 8, 8, 7, 7 };
	/// <summary>
	/// Each table has ten entries, so every ability id written into playerStats columns 5 and 6
	/// must be below ten.
	/// </summary>
	public static readonly int[] DEFENSIVE_ABILITY_COOLDOWNS = { 35, 25, 25, 20, 30, 25, 25, 30, 30, 20 };
	public static readonly int[] OFFENSIVE_ABILITY_COOLDOWNS = { 25, 25, 25, 25, 20, 25, 25, 25, 25, 20 };

	private UIText textFont;
	/// <summary>
	/// One cursor object per player slot, each with two child dodgeballs named "Ball 1" and "Ball
	/// 2". CursorPosition places them either side of, or on, the focused button.
	/// </summary>
	private GameObject[] cursor;
	/// <summary>
	/// The button each player's cursor is on. Its userData gives the neighbours used by the Move
	/// methods and the switchID used by Forward and Cancel. It is filled when InitUpgradesUI puts
	/// the cursor on Damage.
	/// </summary>
	private UIObject[] currentCursorTarget;
	/// <summary>
	/// Invisible panel, half the screen in each dimension, one per player. Every widget of that
	/// player is parented to it, so the layout fractions below are fractions of this panel.
	/// </summary>
	private UIButton[] parentWindow;
	private UIButton[,] upgradeButton;
	private UITextInstance[,] upgradeText;
	private UIButton[] newDefensiveAbilityButton;
	private UITextInstance[] newDefensiveAbilityButtonText;
	private UIButton[] newOffensiveAbilityButton;
	private UITextInstance[] newOffensiveAbilityButtonText;
	private UIButton[,] currentStatsBox;
	private UITextInstance[,] currentStatsText;
	private UIButton[,] numUpgradesBox;
	private UITextInstance[,] numUpgradesText;
	/// <summary>
	/// Upgrades bought per stat since this screen was built, starting at zero. Cancel refunds a
	/// stat only while its count is positive, so a player can undo purchases made here but not
	/// levels brought in from earlier rounds.
	/// </summary>
	private int[,] internalNumUpgrades;

	private UIButton[] descriptionBox;
	private UITextInstance[] descriptionText;
	private UIButton[] costBox;
	private UITextInstance[] costText;
	private UIButton[] creditsBox;
	private UITextInstance[] creditsText;

	private UIButton[,] coverBoxes;
	/// <summary>
	/// True when a player's widgets are measured from the panel's left edge; false mirrors them
	/// from the right edge. It also decides which horizontal move leads toward the cover column and
	/// which cover box positions are used.
	/// </summary>
	private bool[] anchorLeft;

	private UIButton[] coverButton;
	private UITextInstance[] coverFrontText;
	private UITextInstance[] coverBackText;

	private UIButton[] cloakButton;
	private UITextInstance[] cloakFrontText, cloakBackText;

	private UIButton[] readyButton;
	private UITextInstance[] readyText;

	private UIButton[,] defensiveAbilityButton;
	private UIButton[,] defensiveAbilityButtonIcon;
	private UIButton[,] offensiveAbilityButton;
	private UIButton[,] offensiveAbilityButtonIcon;

	/// <summary>
	/// cloaked and covered are toggled by the Cloak and Cover buttons. The temp flags record a held
	/// peek from TempDecloak or TempUncover while the toggle is on.
	/// </summary>
	private bool[] cloaked, tempDecloak;
	private bool[] covered, tempUncover;
	/// <summary>
	/// ready stops movement and Forward for that player. allReady, once set by the last Ready
	/// press, also stops Cancel.
	/// </summary>
	private bool[] ready;
	private bool allReady;
	private bool initialized;

	/// <summary>
	/// True while a player's ability grid is open. Moves then centre the cursor on grid buttons and
	/// leave the description box untouched.
	/// </summary>
	private bool[] choosingNewAbility;
	/// <summary>
	/// Ability id held before the first paid swap on this screen; Cancel on the new-ability button
	/// puts it back.
	/// </summary>
	private int[] oldOffensiveAbility, oldDefensiveAbility;
	/// <summary>
	/// Set by the first paid swap. Later picks in the grid cost nothing, and Cancel on the
	/// new-ability button refunds that single payment and clears the flag.
	/// </summary>
	private bool[] purchasedDefensiveAbility, purchasedOffensiveAbility;
	/// <summary>
	/// Blocks movement and Forward while grid animations run. ExitNew*Ability sets it, and
	/// completion callbacks on the tweens clear it.
	/// </summary>
	private bool[] ignoreInput;

	/// <summary>
	/// Default texts. InitUpgradesUI rebuilds them from the GameStats upgrade amounts before any is
	/// shown.
	/// </summary>
	public string DESCRIPTION_DAMAGE = "Increases base\ndamage by 1";
	public string DESCRIPTION_THROW_SPEED = "Increases base throw\nspeed by 15";
	public string DESCRIPTION_SPRINT = "Increases max sprint\nduration by 1 and\nsprint regen by .02s\nper second";
	public string DESCRIPTION_MOVE_SPEED = "Increases base move\nspeed by 1";
	public string DESCRIPTION_HEALTH = "Increases max health\nby 1";

	// Use this for initialization
	void Start()
	{
		// make overscan adjustments if any for android and such
		float overscanAmount = PlayerPrefs.GetFloat("Overscan", 0);
		// The overscan fraction is split evenly across both edges: 0.1 gives the viewport rect
		// (0.05, 0.05, 0.9, 0.9), pulling the UI camera's view inward.
		GameObject.Find("UICamera").camera.rect = new Rect(overscanAmount * .5f, overscanAmount * .5f, 1 - overscanAmount, 1 - overscanAmount);

		// Every input method that does something plays a sound through this, so Start has to run
		// before input arrives.
		soundSourcer = GameObject.Find("Sound Sourcer").GetComponent<UISoundSourcer>();
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Builds the whole screen for gameStats.numPlayers players. It must run once before input is
	/// accepted, because every input method returns at once while initialized is false. For each
	/// player it creates the panel, seven stat rows, both ability grids, the new-ability,
	/// description, cost, credits, cover, cloak and ready widgets. It then wires navigation and
	/// parks the cursor on Damage.
	/// </summary>
	public void InitUpgradesUI(GameStats statsScript)
	{
		// update explanation strings with stat returns
		DESCRIPTION_DAMAGE = "Increases base\ndamage by " + GameStats.instance.GetStatUpgradeAmount(ID_DAMAGE);
		DESCRIPTION_THROW_SPEED = "Increases base throw\nspeed by " + GameStats.instance.GetStatUpgradeAmount(ID_THROW_SPEED);
		// Regen text is the multiplier times .05, formatted with "#.###": a multiplier of 0.4
		// gives 0.02, printed as ".02" with no leading zero.
		DESCRIPTION_SPRINT = "Increases max sprint\nduration by " + GameStats.instance.GetStatUpgradeAmount(ID_SPRINT) + " and\nsprint regen by " + (GameStats.instance.sprintRegenMultiplier * .05f).ToString("#.###") + "s\nper second";
		DESCRIPTION_MOVE_SPEED = "Increases base move\nspeed by " + GameStats.instance.GetStatUpgradeAmount(ID_MOVE_SPEED);
		DESCRIPTION_HEALTH = "Increases max health\nby " + GameStats.instance.GetStatUpgradeAmount(ID_HEALTH);

		initialized = true;
		gameStats = statsScript;
		// Every per-player array below is indexed by player slot, meaning the position in
		// gameStats.ouyaPlayer, not by controller number. The seven-wide arrays follow stat ids 0
		// to 6.
		cursor = new GameObject[gameStats.numPlayers];
		currentCursorTarget = new UIObject[gameStats.numPlayers];
		parentWindow = new UIButton[gameStats.numPlayers];
		upgradeButton = new UIButton[gameStats.numPlayers, 7];
		upgradeText = new UITextInstance[gameStats.numPlayers, 7];
		newDefensiveAbilityButton = new UIButton[gameStats.numPlayers];
		newDefensiveAbilityButtonText = new UITextInstance[gameStats.numPlayers];
		newOffensiveAbilityButton = new UIButton[gameStats.numPlayers];
		newOffensiveAbilityButtonText = new UITextInstance[gameStats.numPlayers];
		currentStatsBox = new UIButton[gameStats.numPlayers, 7];
		currentStatsText = new UITextInstance[gameStats.numPlayers, 7];
		numUpgradesBox = new UIButton[gameStats.numPlayers, 7];
		numUpgradesText = new UITextInstance[gameStats.numPlayers, 7];
		internalNumUpgrades = new int[gameStats.numPlayers, 7];
		descriptionBox = new UIButton[gameStats.numPlayers];
		descriptionText = new UITextInstance[gameStats.numPlayers];
		costBox = new UIButton[gameStats.numPlayers];
		costText = new UITextInstance[gameStats.numPlayers];
		creditsBox = new UIButton[gameStats.numPlayers];
		creditsText = new UITextInstance[gameStats.numPlayers];
		coverBoxes = new UIButton[gameStats.numPlayers, 3];
		coverButton = new UIButton[gameStats.numPlayers];
		coverFrontText = new UITextInstance[gameStats.numPlayers];
		coverBackText = new UITextInstance[gameStats.numPlayers];
		cloakButton = new UIButton[gameStats.numPlayers];
		cloakFrontText = new UITextInstance[gameStats.numPlayers];
		cloakBackText = new UITextInstance[gameStats.numPlayers];
		readyButton = new UIButton[gameStats.numPlayers];
		readyText = new UITextInstance[gameStats.numPlayers];
		defensiveAbilityButton = new UIButton[gameStats.numPlayers, MainMenuUI.NUM_CLASSES];
		defensiveAbilityButtonIcon = new UIButton[gameStats.numPlayers, MainMenuUI.NUM_CLASSES];
		offensiveAbilityButton = new UIButton[gameStats.numPlayers, MainMenuUI.NUM_CLASSES];
		offensiveAbilityButtonIcon = new UIButton[gameStats.numPlayers, MainMenuUI.NUM_CLASSES];
		cloaked = new bool[gameStats.numPlayers];
		tempDecloak = new bool[gameStats.numPlayers];
		covered = new bool[gameStats.numPlayers];
		tempUncover = new bool[gameStats.numPlayers];
		anchorLeft = new bool[gameStats.numPlayers];
		ready = new bool[gameStats.numPlayers];
		choosingNewAbility = new bool[gameStats.numPlayers];
		oldOffensiveAbility = new int[gameStats.numPlayers];
		oldDefensiveAbility = new int[gameStats.numPlayers];
		purchasedDefensiveAbility = new bool[gameStats.numPlayers];
		purchasedOffensiveAbility = new bool[gameStats.numPlayers];
		ignoreInput = new bool[gameStats.numPlayers];

		textFont = new UIText("arial", "arial.png");
		// A text scale of h * .5 / TEXT_SIZE_Y makes one line about half of height h; most labels
		// below use this with their box height.
		TEXT_SIZE_Y = textFont.sizeForText(TEXT_SIZE_CONST).y;

		// The toast is 45% by 20% of the screen height, centred horizontally. Its top sits at y =
		// -Screen.height, so it starts just below the bottom edge, where SetToast slides it from.
		toastBox = UIButton.create("boxTextureTall.png", "boxTextureTall.png", Screen.width, Screen.height);
		toastBox.setSize(Screen.height * 0.45f, Screen.height * 0.2f);
		toastBox.position = new Vector3(Screen.width * .5f - toastBox.width * .5f, -Screen.height, -5);
		toastBoxText = textFont.addTextInstance(TOAST_CHANGE_ABILITY, 0, 0, toastBox.height * .5f / TEXT_SIZE_Y, 0, Color.blue);
		toastBoxText.parentUIObject = toastBox;
		// Rescales the toast text to 80% of the box height times its line count over five. The
		// message has two lines, so its block ends up about 0.8 * 0.4 = 32% of the box height.
		toastBoxText.textScale = toastBox.height * .8f * toastBoxText.textScale / toastBoxText.height * (toastBoxText.text.Split('\n').Length / 5f);
		toastBoxText.positionFromTopLeft(.1125f, .05f);
		toastBoxText.localPosition = new Vector3(toastBoxText.localPosition.x, toastBoxText.localPosition.y, -1);

		// Widgets here use z values from about -7 to 10; the UI camera's near plane is pulled back
		// to -100.
		GameObject.Find("UICamera").camera.nearClipPlane = -100;

		// make background
		GameObject background = Instantiate(dodgeballBackgroundTexturePrefab) as GameObject;
		background.name = "Dodgeball Background Texture";
		// The background is scaled by the larger screen dimension and moved by half its size right
		// and down, which puts its corner at the UI origin. Its z of 10 places it behind the
		// widgets.
		background.transform.localScale *= Mathf.Max(Screen.height, Screen.width);
		background.transform.position = new Vector3(background.transform.localScale.x * .5f, -background.transform.localScale.y * .5f, 10);
		// Texture tiling grows with size: on a 1920-wide screen, the tiling is multiplied by 1920
		// * .005 = 9.6.
		background.renderer.material.mainTextureScale *= background.transform.localScale.x * .005f;
		background.transform.eulerAngles = new Vector3(0, 180, 0);

		// make cursors
		cursor[0] = new GameObject();
		// Builds a template cursor with two red balls. The loop below clones it per player and
		// recolours each clone.
		GameObject cursorBall = Instantiate(dodgeballPrefab) as GameObject;
		cursorBall.name = "Ball 1";
		cursorBall.transform.parent = cursor[0].transform;
		cursorBall.transform.position = new Vector3(-Screen.height * .075f, Screen.height * .075f, 0);
		cursorBall.renderer.material = redDodgeballMaterial_Transparent;
		cursorBall = Instantiate(dodgeballPrefab) as GameObject;
		cursorBall.name = "Ball 2";
		cursorBall.transform.parent = cursor[0].transform;
		cursorBall.transform.position = new Vector3(-Screen.height * .075f, Screen.height * .075f, 0);
		cursorBall.renderer.material = redDodgeballMaterial_Transparent;
		// Sets both balls to 4.5% of the screen height, for example 48.6 units at 1080 pixels
		// high.
		CursorScale(cursor[0], Screen.height * .045f);
		for(int i = 0; i < gameStats.numPlayers; i++){
			// At i = 0 the clone replaces the template in cursor[0], so later players clone player
			// 0's cursor. Both ball materials are reassigned right after, so the source's colours
			// don't carry over.
			cursor[i] = Instantiate(cursor[0]) as GameObject;
			cursor[i].transform.Find("Ball 1").renderer.material = gameStats.ouyaPlayer[i] == 0 ? redDodgeballMaterial_Transparent : 
				gameStats.ouyaPlayer[i] == 1 ? greenDodgeballMaterial_Transparent :
				gameStats.ouyaPlayer[i] == 2 ? purpleDodgeballMaterial_Transparent : blueDodgeballMaterial_Transparent;
			cursor[i].transform.Find("Ball 2").renderer.material = gameStats.ouyaPlayer[i] == 0 ? redDodgeballMaterial_Transparent :
				gameStats.ouyaPlayer[i] == 1 ? greenDodgeballMaterial_Transparent :
					gameStats.ouyaPlayer[i] == 2 ? purpleDodgeballMaterial_Transparent : blueDodgeballMaterial_Transparent;

			// get my anchoring setup
			parentWindow[i] = UIButton.create("nothing.png", "nothing.png", (int)(gameStats.numPlayers <= 2 ? i == 0 ? Screen.width * .15f : Screen.width * .35f : gameStats.numPlayers > 2 && gameStats.playerScreen[i] % 2 == 1 ? Screen.width * .5f : 0),  
												(int)(gameStats.numPlayers > 2 && gameStats.playerScreen[i] < 2 || gameStats.playerScreen[i] == 0 ? 0 : Screen.height * .5f));
			parentWindow[i].setSize(Screen.width * .5f, Screen.height * .5f);
			// Left anchoring applies to even screens when there are more than two players, and to
			// screen 0 at any count. With two players, screen 1 is laid out from the right.
			anchorLeft[i] = gameStats.numPlayers > 2 && gameStats.playerScreen[i] % 2 == 0 || gameStats.playerScreen[i] == 0;

			// Seven stat rows, one per stat id. Row idx sits .03 + .11 * idx down the panel, so
			// row 6 is at .69. The new-ability buttons follow at .80 and .91.
			for(int idx = 0; idx < 7; idx++)
			{
				// make side upgrade button (right)
				upgradeButton[i, idx] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
				upgradeButton[i, idx].parentUIObject = parentWindow[i];
				upgradeButton[i, idx].setSize(Screen.height * .2f, Screen.height * .05f);
				if(anchorLeft[i]){
					// The upgrade button is 5% in from the anchored edge. The current-value box
					// sits at 40% and the upgrade-count box at 50% of the panel width from that
					// same edge.
					upgradeButton[i, idx].positionFromTopLeft(.03f + idx * .11f, .05f);
				}
				else{
					upgradeButton[i, idx].positionFromTopRight(.03f + idx * .11f, .05f);
				}
				// Labels follow stat id order 0 to 6; any idx above 5 gets "Offensive Ability".
				upgradeText[i, idx] = textFont.addTextInstance(idx == 0 ? "Damage" : idx == 1 ? "Throw Speed" : idx == 2 ? "Sprint" : idx == 3 ? "Move Speed" :
									 idx == 4 ? "Health" : idx == 5 ? "Defensive Ability" : "Offensive Ability", 0, 0, upgradeButton[i, idx].height * .5f / TEXT_SIZE_Y, 0, STAT_COLORS[idx]);
				upgradeText[i, idx].parentUIObject = upgradeButton[i, idx];
				upgradeText[i, idx].positionCenter();

				// make current value indicators for upgraded stats
				currentStatsBox[i, idx] = UIButton.create("boxTextureSquare.png", "boxTextureSquare.png", 0, 0);
				currentStatsBox[i, idx].parentUIObject = parentWindow[i];
				currentStatsBox[i, idx].setSize(Screen.height * .05f, Screen.height * .05f);
				if(anchorLeft[i]){
					currentStatsBox[i, idx].positionFromTopLeft(.03f + idx * .11f, .4f);
				}
				else{
					currentStatsBox[i, idx].positionFromTopRight(.03f + idx * .11f, .4f);
				}
				// Columns 0 to 4 show the raw stat value.
				currentStatsText[i, idx] = textFont.addTextInstance(gameStats.playerStats[i, idx].ToString(), 0, 0, currentStatsBox[i, idx].height * .5f / TEXT_SIZE_Y, 0, STAT_COLORS[idx]);
				// Columns 5 and 6 of playerStats hold an ability id, not a value, so the shown
				// number is computed from the cooldown tables. For example, offensive ability 4
				// with 1 upgrade shows 20 - 6 = 14.
				if(idx == ID_DEFENSIVE_COOLDOWN){
					currentStatsText[i, idx].text = (DEFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[i, idx]] - DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[i, idx]] * gameStats.playerUpgrades[i, idx]).ToString();
				}
				else if(idx == ID_OFFENSIVE_COOLDOWN){
					currentStatsText[i, idx].text = (OFFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[i, idx]] - OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[i, idx]] * gameStats.playerUpgrades[i, idx]).ToString();
				}
				currentStatsText[i, idx].parentUIObject = currentStatsBox[i, idx];
				currentStatsText[i, idx].positionCenter();

				numUpgradesBox[i, idx] = UIButton.create("boxTextureSquare.png", "boxTextureSquare.png", 0, 0);
				numUpgradesBox[i, idx].parentUIObject = parentWindow[i];
				numUpgradesBox[i, idx].setSize(Screen.height * .06f, Screen.height * .05f);
				if(anchorLeft[i]){
					numUpgradesBox[i, idx].positionFromTopLeft(.03f + idx * .11f, .5f);
				}
				else{
					numUpgradesBox[i, idx].positionFromTopRight(.03f + idx * .11f, .5f);
				}
				// Shows upgrades owned over the cap, for example "2/5".
				numUpgradesText[i, idx] = textFont.addTextInstance(gameStats.playerUpgrades[i, idx] + "/" + GameStats.instance.GetStatMaxUpgrades(idx), 0, 0, numUpgradesBox[i, idx].height * .5f / TEXT_SIZE_Y, 0, STAT_COLORS[idx]);
				numUpgradesText[i, idx].parentUIObject = numUpgradesBox[i, idx];
				numUpgradesText[i, idx].positionCenter();

				// Purchases on this screen start from zero, whatever playerUpgrades already holds.
				internalNumUpgrades[i, idx] = 0;
			}

			// make ability buttons
			for(int idx = 0; idx < MainMenuUI.NUM_CLASSES; idx++){
				defensiveAbilityButton[i, idx] = UIButton.create("smallButton.png", "smallButtonInvert.png", Screen.width, Screen.height);
				defensiveAbilityButton[i, idx].parentUIObject = parentWindow[i];
				defensiveAbilityButton[i, idx].setSize(Screen.height * .075f, Screen.height * .075f);
				defensiveAbilityButtonIcon[i, idx] = UIButton.create("classDefensiveIcon" + (idx + 1) + ".png", "classDefensiveIcon" + (idx + 1) + ".png", Screen.width, Screen.height);
				defensiveAbilityButtonIcon[i, idx].setSize(Screen.height * .075f, Screen.height * .075f);
				defensiveAbilityButtonIcon[i, idx].parentUIObject = defensiveAbilityButton[i, idx];
				defensiveAbilityButtonIcon[i, idx].pixelsFromCenter(0, 0);
				defensiveAbilityButtonIcon[i, idx].zIndex = -1;
				offensiveAbilityButton[i, idx] = UIButton.create("smallButton.png", "smallButtonInvert.png", Screen.width, Screen.height);
				offensiveAbilityButton[i, idx].parentUIObject = parentWindow[i];
				offensiveAbilityButton[i, idx].setSize(Screen.height * .075f, Screen.height * .075f);
				offensiveAbilityButtonIcon[i, idx] = UIButton.create("classIcon" + (idx + 1) + ".png", "classIcon" + (idx + 1) + ".png", Screen.width, Screen.height);
				offensiveAbilityButtonIcon[i, idx].setSize(Screen.height * .075f, Screen.height * .075f);
				offensiveAbilityButtonIcon[i, idx].parentUIObject = offensiveAbilityButton[i, idx];
				offensiveAbilityButtonIcon[i, idx].pixelsFromCenter(0, 0);
				offensiveAbilityButtonIcon[i, idx].zIndex = -1;

				UIObjectData defensiveUserData = new UIObjectData();
				UIObjectData offensiveUserData = new UIObjectData();
				// From the second column on, right leads to the same row one column back (idx -
				// 5), and that button's left leads here.
				if(idx / 5 != 0){
					defensiveUserData.nextRight = defensiveAbilityButton[i, idx - 5];
					defensiveAbilityButton[i, idx - 5].userData.nextLeft = defensiveAbilityButton[i, idx];
					offensiveUserData.nextRight = offensiveAbilityButton[i, idx - 5];
					offensiveAbilityButton[i, idx - 5].userData.nextLeft = offensiveAbilityButton[i, idx];
				}
				// Below a column's top row, up leads to the previous row, and that button's down
				// leads here.
				if(idx % 5 != 0){
					defensiveUserData.nextUp = defensiveAbilityButton[i, idx - 1];
					defensiveAbilityButton[i, idx - 1].userData.nextDown = defensiveAbilityButton[i, idx];
					offensiveUserData.nextUp = offensiveAbilityButton[i, idx - 1];
					offensiveAbilityButton[i, idx - 1].userData.nextDown = offensiveAbilityButton[i, idx];
				}
				// The last row of a column, or the last ability overall, wraps down to the
				// column's top (idx - idx % 5), and the top wraps up to here. With ten classes,
				// idx 9 links down to 5.
				if(idx % 5 == 4 || idx + 1 == MainMenuUI.NUM_CLASSES){
					defensiveUserData.nextDown = defensiveAbilityButton[i, idx - idx % 5];
					defensiveAbilityButton[i, idx - idx % 5].userData.nextUp = defensiveAbilityButton[i, idx];
					offensiveUserData.nextDown = offensiveAbilityButton[i, idx - idx % 5];
					offensiveAbilityButton[i, idx - idx % 5].userData.nextUp = offensiveAbilityButton[i, idx];
				}
				// Buttons among the last five indices that are not in the first column link left
				// to the first column's same row, and those link right back. With ten classes, idx
				// 7 gets right and left both pointing at 2.
				if(MainMenuUI.NUM_CLASSES - idx <= 5 && idx >= 5){
					defensiveUserData.nextLeft = defensiveAbilityButton[i, idx % 5];
					defensiveAbilityButton[i, idx % 5].userData.nextRight = defensiveAbilityButton[i, idx];
					offensiveUserData.nextLeft = offensiveAbilityButton[i, idx % 5];
					offensiveAbilityButton[i, idx % 5].userData.nextRight = offensiveAbilityButton[i, idx];
				}
				defensiveUserData.switchID = ID_DEFENSIVE_ABILITY;
				defensiveAbilityButton[i, idx].userData = defensiveUserData;
				offensiveUserData.switchID = ID_OFFENSIVE_ABILITY;
				offensiveAbilityButton[i, idx].userData = offensiveUserData;
			}
			// Only the currently owned ability of each kind is placed at its home slot, .84 down
			// and .3875 or .4925 across. The rest stay where they were created until a grid opens.
			if(anchorLeft[i]){
				defensiveAbilityButton[i, gameStats.playerStats[i, ID_DEFENSIVE_COOLDOWN]].positionFromTopLeft(.84f, .3875f);
				offensiveAbilityButton[i, gameStats.playerStats[i, ID_OFFENSIVE_COOLDOWN]].positionFromTopLeft(.84f, .4925f);
			}
			else{
				defensiveAbilityButton[i, gameStats.playerStats[i, ID_DEFENSIVE_COOLDOWN]].positionFromTopRight(.84f, .3875f);
				offensiveAbilityButton[i, gameStats.playerStats[i, ID_OFFENSIVE_COOLDOWN]].positionFromTopRight(.84f, .4925f);
			}
			// New-ability buttons occupy rows .80 and .91. They are the last two entries of the
			// stat column's up/down cycle.
			newDefensiveAbilityButton[i] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
			newDefensiveAbilityButton[i].parentUIObject = parentWindow[i];
			newDefensiveAbilityButton[i].setSize(Screen.height * .2f, Screen.height * .05f);
			if(anchorLeft[i]){
				newDefensiveAbilityButton[i].positionFromTopLeft(.8f, .05f);
			}
			else{
				newDefensiveAbilityButton[i].positionFromTopRight(.8f, .05f);
			}
			newDefensiveAbilityButtonText[i] = textFont.addTextInstance("New Def. Ability", 0, 0, newDefensiveAbilityButton[i].height * .5f / TEXT_SIZE_Y, 0, STAT_COLORS[ID_DEFENSIVE_COOLDOWN]);
			newDefensiveAbilityButtonText[i].parentUIObject = newDefensiveAbilityButton[i];
			newDefensiveAbilityButtonText[i].positionCenter();

			newOffensiveAbilityButton[i] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
			newOffensiveAbilityButton[i].parentUIObject = parentWindow[i];
			newOffensiveAbilityButton[i].setSize(Screen.height * .2f, Screen.height * .05f);
			if(anchorLeft[i]){
				newOffensiveAbilityButton[i].positionFromTopLeft(.91f, .05f);
			}
			else{
				newOffensiveAbilityButton[i].positionFromTopRight(.91f, .05f);
			}
			newOffensiveAbilityButtonText[i] = textFont.addTextInstance("New Off. Ability", 0, 0, newOffensiveAbilityButton[i].height * .5f / TEXT_SIZE_Y, 0, STAT_COLORS[ID_OFFENSIVE_COOLDOWN]);
			newOffensiveAbilityButtonText[i].parentUIObject = newOffensiveAbilityButton[i];
			newOffensiveAbilityButtonText[i].positionCenter();


			descriptionBox[i] = UIButton.create("boxTextureTall.png", "boxTextureTall.png", 0, 0);
			descriptionBox[i].parentUIObject = parentWindow[i];
			descriptionBox[i].setSize(Screen.height * .25f, Screen.height * .115f);
			if(anchorLeft[i]){
				descriptionBox[i].positionFromTopLeft(.06f, .625f);
			}
			else{
				descriptionBox[i].positionFromTopRight(.06f, .625f);
			}
			// The scale makes a line about .45 / 2 = 22.5% of the box height, so up to about four
			// lines fit, which matches the longest descriptions.
			descriptionText[i] = textFont.addTextInstance(DESCRIPTION_DAMAGE, 0, 0, descriptionBox[i].height * .45f / (TEXT_SIZE_Y * 2), 0, Color.blue);
			descriptionText[i].parentUIObject = descriptionBox[i];
			descriptionText[i].positionFromTopLeft(.09f, .05f);

			costBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
			costBox[i].parentUIObject = parentWindow[i];
			costBox[i].setSize(Screen.height * .225f, Screen.height * .05f);
			if(anchorLeft[i]){
				costBox[i].positionFromTopLeft(.32f, .6375f);
			}
			else{
				costBox[i].positionFromTopRight(.32f, .6375f);
			}
			// Placeholder text, overwritten by the Damage cost state just below, since the cursor
			// starts on Damage.
			costText[i] = textFont.addTextInstance("Cost: 7", 0, 0, costBox[i].height * .5f / TEXT_SIZE_Y, 0, Color.red);
			costText[i].parentUIObject = costBox[i];
			costText[i].positionFromLeft(0, .05f);
			// Cost display rule, repeated in UpdateDescription and Forward. At the cap it shows
			// "MAXED" in green. Otherwise it shows the cost, green when the player's credits
			// (points indexed through playerID) cover it and red when they don't.
			if(gameStats.playerUpgrades[i, ID_DAMAGE] >= GameStats.instance.GetStatMaxUpgrades(ID_DAMAGE)){
				costText[i].text = "MAXED";
				costText[i].color = new Color(0,.7f,0);
			}
			else{
				costText[i].text = "Cost: " + GameStats.instance.GetStatUpgradeCost(ID_DAMAGE);
				if(GameStats.instance.GetStatUpgradeCost(ID_DAMAGE) <= gameStats.points[gameStats.playerID[i]]){
					costText[i].color = new Color(0,.7f,0);
				}
				else{
					costText[i].color = Color.red;
				}
			}

			creditsBox[i] = UIButton.create("boxTexture.png", "boxTexture.png", 0, 0);
			creditsBox[i].parentUIObject = parentWindow[i];
			creditsBox[i].setSize(Screen.height * .225f, Screen.height * .05f);
			if(anchorLeft[i]){
				creditsBox[i].positionFromTopLeft(.45f, .6375f);
			}
			else{
				creditsBox[i].positionFromTopRight(.45f, .6375f);
			}
			creditsText[i] = textFont.addTextInstance("Credits: " + gameStats.points[gameStats.playerID[i]], 0, 0, creditsBox[i].height * .5f / TEXT_SIZE_Y, 0, new Color(0,.5f,0));
			creditsText[i].parentUIObject = creditsBox[i];
			creditsText[i].positionFromLeft(0, .05f);

			// make cover boxes - red green blue
			coverBoxes[i, 0] = UIButton.create("white.png", "white.png", Screen.width, Screen.height);
			coverBoxes[i, 0].parentUIObject = parentWindow[i];
			coverBoxes[i, 0].setSize(Screen.height * .05f, Screen.height * .5f * .94f);
			coverBoxes[i, 0].color = Color.red;
			coverBoxes[i, 0].localPosition = new Vector3(anchorLeft[i] ? -Screen.width * .5f : parentWindow[i].width + Screen.width * .5f, -parentWindow[i].height * .06f, -5);
			coverBoxes[i, 1] = UIButton.create("white.png", "white.png", Screen.width, Screen.height);
			coverBoxes[i, 1].parentUIObject = parentWindow[i];
			coverBoxes[i, 1].setSize(Screen.height * .06f, Screen.height * .5f * .94f);
			coverBoxes[i, 1].color = Color.green;
			coverBoxes[i, 1].localPosition = new Vector3(anchorLeft[i] ? -Screen.width : parentWindow[i].width + Screen.width, -parentWindow[i].height * .06f, -5);
			coverBoxes[i, 2] = UIButton.create("white.png", "white.png", Screen.width, Screen.height);
			coverBoxes[i, 2].parentUIObject = parentWindow[i];
			coverBoxes[i, 2].setSize(Screen.height * .25f, Screen.height * .5f * .49f);
			coverBoxes[i, 2].color = Color.blue;
			coverBoxes[i, 2].localPosition = new Vector3(anchorLeft[i] ? -Screen.width * 1.5f : parentWindow[i].width + Screen.width * 1.5f, -parentWindow[i].height * .06f, -5);

			// make cover button
			coverButton[i] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
			coverButton[i].parentUIObject = parentWindow[i];
			coverButton[i].setSize(Screen.height * .2f, Screen.height * .05f);
			if(anchorLeft[i]){
				coverButton[i].positionFromTopLeft(.58f, .65f);
			}
			else{
				coverButton[i].positionFromTopRight(.58f, .65f);
			}
			// Cover, cloak and ready are centerized, so their flips turn about the middle.
			// Cancel's ready restore adds half-size offsets to match.
			coverButton[i].centerize();
			// The back label has a centred y anchor, is turned 180 degrees about x, and is pushed
			// 2 units back. When the button flips 180 degrees during the cover toggle, this label
			// faces the camera instead of the front one.
			coverBackText[i] = textFont.addTextInstance("Uncover", 0, 0, coverButton[i].height * .7f / TEXT_SIZE_Y, 0, Color.red);
			UIAnchorInfo tempAnchorInfo = coverBackText[i].anchorInfo;
			tempAnchorInfo.OriginUIyAnchor = UIyAnchor.Center;
			coverBackText[i].anchorInfo = tempAnchorInfo;
			coverBackText[i].eulerAngles += new Vector3(180,0,0);
			coverBackText[i].parentUIObject = coverButton[i];
			coverBackText[i].positionCenter();
			coverBackText[i].position += new Vector3(0,0,2);
			// Captured after positioning so the flip tweens can hold each label at this local
			// spot.
			COVER_BACK_CONST_POSITION = coverBackText[i].localPosition;
			coverFrontText[i] = textFont.addTextInstance("Cover", 0, 0, coverButton[i].height * .7f / TEXT_SIZE_Y, 0, Color.blue);
			coverFrontText[i].parentUIObject = coverButton[i];
			coverFrontText[i].positionCenter();
			COVER_FRONT_CONST_POSITION = coverFrontText[i].localPosition;

			// make cloak button
			cloakButton[i] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
			cloakButton[i].parentUIObject = parentWindow[i];
			cloakButton[i].setSize(Screen.height * .2f, Screen.height * .05f);
			if(anchorLeft[i]){
				cloakButton[i].positionFromTopLeft(.71f, .65f);
			}
			else{
				cloakButton[i].positionFromTopRight(.71f, .65f);
			}
			cloakButton[i].centerize();
			cloakBackText[i] = textFont.addTextInstance("Decloak", 0, 0, cloakButton[i].height * .7f / TEXT_SIZE_Y, 0, Color.red);
			tempAnchorInfo = cloakBackText[i].anchorInfo;
			tempAnchorInfo.OriginUIyAnchor = UIyAnchor.Center;
			cloakBackText[i].anchorInfo = tempAnchorInfo;
			cloakBackText[i].eulerAngles += new Vector3(180,0,0);
			cloakBackText[i].parentUIObject = cloakButton[i];
			cloakBackText[i].positionCenter();
			cloakBackText[i].position += new Vector3(0,0,2);
			CLOAK_BACK_CONST_POSITION = cloakBackText[i].localPosition;
			cloakFrontText[i] = textFont.addTextInstance("Cloak", 0, 0, cloakButton[i].height * .7f / TEXT_SIZE_Y, 0, Color.blue);
			cloakFrontText[i].parentUIObject = cloakButton[i];
			cloakFrontText[i].positionCenter();
			CLOAK_FRONT_CONST_POSITION = cloakFrontText[i].localPosition;

			// make ready button
			readyButton[i] = UIButton.create("button.png", "buttonInvert.png", 0, 0);
			readyButton[i].parentUIObject = parentWindow[i];
			readyButton[i].setSize(Screen.height * .2f, Screen.height * .05f);
			if(anchorLeft[i]){
				readyButton[i].positionFromTopLeft(.84f, .65f);
			}
			else{
				readyButton[i].positionFromTopRight(.84f, .65f);
			}
			readyButton[i].centerize();
			// The ready button and its label are moved 2 units nearer the camera than the other
			// column buttons.
			readyButton[i].localPosition -= new Vector3(0,0,2);
			readyText[i] = textFont.addTextInstance("Ready", 0, 0, readyButton[i].height * .7f / TEXT_SIZE_Y, 0, Color.blue);
			readyText[i].parentUIObject = readyButton[i];
			readyText[i].positionCenter();
			readyText[i].localPosition -= new Vector3(0,0,2);

			// Arguments are left, up, right, down, then switchID. On a left-anchored panel, right
			// from a stat row leads to the cover column and left leads nowhere; a right-anchored
			// panel swaps the two. Damage's up wraps to the new offensive button.
			FillButtonData(upgradeButton[i, ID_DAMAGE], anchorLeft[i] ? null : coverButton[i], newOffensiveAbilityButton[i], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_THROW_SPEED], ID_DAMAGE);
			FillButtonData(upgradeButton[i, ID_THROW_SPEED], anchorLeft[i] ? null : coverButton[i], upgradeButton[i, ID_DAMAGE], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_SPRINT], ID_THROW_SPEED);
			FillButtonData(upgradeButton[i, ID_SPRINT], anchorLeft[i] ? null : coverButton[i], upgradeButton[i, ID_THROW_SPEED], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_MOVE_SPEED], ID_SPRINT);
			FillButtonData(upgradeButton[i, ID_MOVE_SPEED], anchorLeft[i] ? null : coverButton[i], upgradeButton[i, ID_SPRINT], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_HEALTH], ID_MOVE_SPEED);
			FillButtonData(upgradeButton[i, ID_HEALTH], anchorLeft[i] ? null : coverButton[i], upgradeButton[i, ID_MOVE_SPEED], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_DEFENSIVE_COOLDOWN], ID_HEALTH);
			FillButtonData(upgradeButton[i, ID_DEFENSIVE_COOLDOWN], anchorLeft[i] ? null : coverButton[i], upgradeButton[i, ID_HEALTH], anchorLeft[i] ? coverButton[i] : null, upgradeButton[i, ID_OFFENSIVE_COOLDOWN], ID_DEFENSIVE_COOLDOWN);

			// Offensive cooldown links sideways to cloak instead of cover.
			FillButtonData(upgradeButton[i, ID_OFFENSIVE_COOLDOWN], anchorLeft[i] ? null : cloakButton[i], upgradeButton[i, ID_DEFENSIVE_COOLDOWN], anchorLeft[i] ? cloakButton[i] : null, newDefensiveAbilityButton[i], ID_OFFENSIVE_COOLDOWN);

			// Both new-ability buttons link sideways to Ready. New offensive's down wraps back to
			// Damage.
			FillButtonData(newDefensiveAbilityButton[i], anchorLeft[i] ? null : readyButton[i], upgradeButton[i, ID_OFFENSIVE_COOLDOWN], anchorLeft[i] ? readyButton[i] : null, newOffensiveAbilityButton[i], ID_NEW_DEFENSIVE_ABILITY);
			FillButtonData(newOffensiveAbilityButton[i], anchorLeft[i] ? null : readyButton[i], newDefensiveAbilityButton[i], anchorLeft[i] ? readyButton[i] : null, upgradeButton[i, ID_DAMAGE], ID_NEW_OFFENSIVE_ABILITY);

			// The cover column cycles cover, cloak, ready. Sideways moves return to the defensive
			// cooldown, offensive cooldown and new defensive rows.
			FillButtonData(coverButton[i], anchorLeft[i] ? upgradeButton[i, ID_DEFENSIVE_COOLDOWN] : null, readyButton[i], anchorLeft[i] ? null : upgradeButton[i, ID_DEFENSIVE_COOLDOWN], cloakButton[i], ID_COVER);
			FillButtonData(cloakButton[i], anchorLeft[i] ? upgradeButton[i, ID_OFFENSIVE_COOLDOWN] : null, coverButton[i], anchorLeft[i] ? null : upgradeButton[i, ID_OFFENSIVE_COOLDOWN], readyButton[i], ID_CLOAK);
			FillButtonData(readyButton[i], anchorLeft[i] ? newDefensiveAbilityButton[i] : null, cloakButton[i], anchorLeft[i] ? null : newDefensiveAbilityButton[i], coverButton[i], ID_READY);

			// Starts each cursor on Damage, with balls either side, to match the Damage
			// description and cost shown above.
			CursorPosition(i, upgradeButton[i, ID_DAMAGE], false, false);
		}
	}
	/// <summary>
	/// Opens the defensive grid. The cursor is centred on the owned ability, and that button tweens
	/// from its home slot to its grid cell. The other buttons are snapped to a start point outside
	/// the panel and slide in horizontally, keeping their own y. The stat and new-ability buttons
	/// slide out. The new defensive button's completion callback clears ignoreInput.
	/// </summary>
	private void EnterNewDefensiveAbility(int index){
		CursorPosition(index, defensiveAbilityButton[index, gameStats.playerStats[index, ID_DEFENSIVE_COOLDOWN]], true, false);
		choosingNewAbility[index] = true;
		for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++){
			if(gameStats.playerStats[index, ID_DEFENSIVE_COOLDOWN] == i){
				if(anchorLeft[index]){
					// Grid cell: x = .1 + .15 * column of the panel width, y = .1 + .15 * row
					// down, each mirrored from the right when right-anchored. For example, ability
					// 7 on a left panel lands at (.25w, -.4h). The .25 argument delays the start.
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.1f + .15f * (i / 5)) * parentWindow[index].width, (.1f + .15f * (i % 5)) * -parentWindow[index].height), Easing.Quintic.easeOut, .25f);
				}
				else{
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.9f - .15f * (i / 5)) * parentWindow[index].width - defensiveAbilityButton[index, i].width, (.1f + .15f * (i % 5)) * -parentWindow[index].height), Easing.Quintic.easeOut, .25f);
				}
			}
			else{
				if(anchorLeft[index]){
					// The start point is measured from the far edge, more than one panel beyond
					// it, with a further .3 added when there are two or fewer players. The tween
					// then moves only x into the column.
					defensiveAbilityButton[index, i].positionFromTopRight(.1f + .15f * (i % 5), 1 + .15f * (i / 5) + (GameStats.instance.numPlayers <= 2 ? .3f : 0));
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.1f + .15f * (i / 5)) * parentWindow[index].width, defensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeOut, .25f);
				}
				else{
					defensiveAbilityButton[index, i].positionFromTopLeft(.1f + .15f * (i % 5), 1 + .15f * (i / 5) + (GameStats.instance.numPlayers <= 2 ? .3f : 0));
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.9f - .15f * (i / 5)) * parentWindow[index].width - defensiveAbilityButton[index, i].width, defensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeOut, .25f);
				}
			}
		}
		// Slides each stat button past the anchored edge, by an extra 30% of the panel when there
		// are two or fewer players.
		for(int i = 0; i < 7; i++){
			if(anchorLeft[index]){
				upgradeButton[index, i].positionTo(.25f, new Vector3(-upgradeButton[index, i].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), upgradeButton[index, i].localPosition.y), Easing.Quintic.easeOut);
			}
			else{
				upgradeButton[index, i].positionTo(.25f, new Vector3(parentWindow[index].width + upgradeButton[index, i].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), upgradeButton[index, i].localPosition.y), Easing.Quintic.easeOut);
			}
		}
		if(anchorLeft[index]){
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(-newOffensiveAbilityButton[index].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut);
			// Input is cleared only here. Movement and Forward stay blocked until this
			// quarter-second slide ends, if ignoreInput was set beforehand.
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(-newDefensiveAbilityButton[index].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut).onComplete = ()=>{ignoreInput[index] = false;};
		}
		else{
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(parentWindow[index].width + newOffensiveAbilityButton[index].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(parentWindow[index].width + newDefensiveAbilityButton[index].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut).onComplete = ()=>{ignoreInput[index] = false;};
		}
	}
	/// <summary>
	/// Closes the defensive grid. Input is blocked until the owned ability, whatever playerStats
	/// column 5 now holds, has tweened back to its home slot. The cursor then returns to the new
	/// defensive button. The other grid buttons ease out past the anchored edge, and the stat and
	/// new-ability buttons ease back in after a .25 s delay.
	/// </summary>
	private void ExitNewDefensiveAbility(int index){
		ignoreInput[index] = true;
		choosingNewAbility[index] = false;
		for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++){
			if(gameStats.playerStats[index, ID_DEFENSIVE_COOLDOWN] == i){
				if(anchorLeft[index]){
					// The home slot matches the layout at .84 down and .3875 across. A
					// right-anchored panel uses 1 - .3875 = .6125 minus the button width. The
					// tween takes .35 s after a .15 s delay.
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3(.3875f * parentWindow[index].width, .84f * -parentWindow[index].height), Easing.Quintic.easeOut, .15f).onComplete = ()=>{ignoreInput[index] = false;CursorPosition(index, newDefensiveAbilityButton[index], false, false);};
				}
				else{
					defensiveAbilityButton[index, i].positionTo(.35f, new Vector3(.6125f * parentWindow[index].width - defensiveAbilityButton[index, i].width, .84f * -parentWindow[index].height), Easing.Quintic.easeOut, .15f).onComplete = ()=>{ignoreInput[index] = false;CursorPosition(index, newDefensiveAbilityButton[index], false, false);};
				}
			}
			else{
				if(anchorLeft[index]){
					// The .5 s ease-in sends unpicked buttons fully past the edge, plus 30% of the
					// panel with two or fewer players.
					defensiveAbilityButton[index, i].positionTo(.5f, new Vector3(-defensiveAbilityButton[index, i].width - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), defensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeIn);
				}
				else{
					defensiveAbilityButton[index, i].positionTo(.5f, new Vector3(parentWindow[index].width + defensiveAbilityButton[index, i].width + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), defensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeIn);
				}
			}
		}
		// Returns the stat buttons to 5% from the anchored edge. On a right-anchored panel that is
		// .95 of the width minus the button width.
		for(int i = 0; i < 7; i++){
			if(anchorLeft[index]){
				upgradeButton[index, i].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, upgradeButton[index, i].localPosition.y), Easing.Quintic.easeIn, .25f);
			}
			else{
				upgradeButton[index, i].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - upgradeButton[index, i].width, upgradeButton[index, i].localPosition.y), Easing.Quintic.easeIn, .25f);
			}
		}
		if(anchorLeft[index]){
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
		}
		else{
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - newOffensiveAbilityButton[index].width, newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - newDefensiveAbilityButton[index].width, newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
		}
	}
	/// <summary>
	/// Same sequence as EnterNewDefensiveAbility, applied to the offensive grid and playerStats
	/// column 6.
	/// </summary>
	private void EnterNewOffensiveAbility(int index){
		CursorPosition(index, offensiveAbilityButton[index, gameStats.playerStats[index, ID_OFFENSIVE_COOLDOWN]], true, false);
		choosingNewAbility[index] = true;
		for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++){
			if(gameStats.playerStats[index, ID_OFFENSIVE_COOLDOWN] == i){
				if(anchorLeft[index]){
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.1f + .15f * (i / 5)) * parentWindow[index].width, (.1f + .15f * (i % 5)) * -parentWindow[index].height), Easing.Quintic.easeOut, .25f);
				}
				else{
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.9f - .15f * (i / 5)) * parentWindow[index].width - offensiveAbilityButton[index, i].width, (.1f + .15f * (i % 5)) * -parentWindow[index].height), Easing.Quintic.easeOut, .25f);
				}
			}
			else{
				if(anchorLeft[index]){
					offensiveAbilityButton[index, i].positionFromTopRight(.1f + .15f * (i % 5), 1 + .15f * (i / 5) + (GameStats.instance.numPlayers <= 2 ? .3f : 0));
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.1f + .15f * (i / 5)) * parentWindow[index].width, offensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeOut, .25f);
				}
				else{
					offensiveAbilityButton[index, i].positionFromTopLeft(.1f + .15f * (i % 5), 1 + .15f * (i / 5) + (GameStats.instance.numPlayers <= 2 ? .3f : 0));
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3((.9f - .15f * (i / 5)) * parentWindow[index].width - offensiveAbilityButton[index, i].width, offensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeOut, .25f);
				}
			}
		}
		for(int i = 0; i < 7; i++){
			if(anchorLeft[index]){
				upgradeButton[index, i].positionTo(.25f, new Vector3(-upgradeButton[index, i].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), upgradeButton[index, i].localPosition.y), Easing.Quintic.easeOut);
			}
			else{
				upgradeButton[index, i].positionTo(.25f, new Vector3(parentWindow[index].width + upgradeButton[index, i].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), upgradeButton[index, i].localPosition.y), Easing.Quintic.easeOut);
			}
		}
		if(anchorLeft[index]){
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(-newOffensiveAbilityButton[index].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(-newDefensiveAbilityButton[index].width * 1.5f - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut).onComplete = ()=>{ignoreInput[index] = false;};
		}
		else{
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(parentWindow[index].width + newOffensiveAbilityButton[index].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(parentWindow[index].width + newDefensiveAbilityButton[index].width * .5f + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeOut).onComplete = ()=>{ignoreInput[index] = false;};
		}
	}
	/// <summary>
	/// Same sequence as ExitNewDefensiveAbility, applied to the offensive grid. The home slot is
	/// .4925 across, or .5075 minus the width when right-anchored.
	/// </summary>
	private void ExitNewOffensiveAbility(int index){
		ignoreInput[index] = true;
		choosingNewAbility[index] = false;
		for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++){
			if(gameStats.playerStats[index, ID_OFFENSIVE_COOLDOWN] == i){
				if(anchorLeft[index]){
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3(.4925f * parentWindow[index].width, .84f * -parentWindow[index].height), Easing.Quintic.easeOut, .15f).onComplete = ()=>{ignoreInput[index] = false;CursorPosition(index, newOffensiveAbilityButton[index], false, false);};
				}
				else{
					offensiveAbilityButton[index, i].positionTo(.35f, new Vector3(.5075f * parentWindow[index].width - offensiveAbilityButton[index, i].width, .84f * -parentWindow[index].height), Easing.Quintic.easeOut, .15f).onComplete = ()=>{ignoreInput[index] = false;CursorPosition(index, newOffensiveAbilityButton[index], false, false);};
				}
			}
			else{
				if(anchorLeft[index]){
					offensiveAbilityButton[index, i].positionTo(.5f, new Vector3(-offensiveAbilityButton[index, i].width - (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), offensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeIn);
				}
				else{
					offensiveAbilityButton[index, i].positionTo(.5f, new Vector3(parentWindow[index].width + offensiveAbilityButton[index, i].width + (GameStats.instance.numPlayers <= 2 ? parentWindow[index].width * .3f : 0), offensiveAbilityButton[index, i].localPosition.y), Easing.Quintic.easeIn);
				}
			}
		}
		for(int i = 0; i < 7; i++){
			if(anchorLeft[index]){
				upgradeButton[index, i].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, upgradeButton[index, i].localPosition.y), Easing.Quintic.easeIn, .25f);
			}
			else{
				upgradeButton[index, i].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - upgradeButton[index, i].width, upgradeButton[index, i].localPosition.y), Easing.Quintic.easeIn, .25f);
			}
		}
		if(anchorLeft[index]){
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(.05f * parentWindow[index].width, newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
		}
		else{
			newOffensiveAbilityButton[index].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - newOffensiveAbilityButton[index].width, newOffensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
			newDefensiveAbilityButton[index].positionTo(.25f, new Vector3(.95f * parentWindow[index].width - newDefensiveAbilityButton[index].width, newDefensiveAbilityButton[index].localPosition.y), Easing.Quintic.easeIn, .25f);
		}
	}
	/// <summary>
	/// Hides the screen without destroying anything. The cover boxes are hidden, and each panel's
	/// widgets are moved to (Screen.width, -Screen.height), past the bottom-right corner.
	/// </summary>
	public void ClearScreen(){
		for(int idx = 0; idx < gameStats.numPlayers; idx++){
			coverBoxes[idx, 0].hidden = true;
			coverBoxes[idx, 1].hidden = true;
			coverBoxes[idx, 2].hidden = true;

			for(int i = 0; i < 7; i++){
				numUpgradesBox[idx, i].position = new Vector3(Screen.width, -Screen.height);
				currentStatsBox[idx, i].position = new Vector3(Screen.width, -Screen.height);
				upgradeButton[idx, i].position = new Vector3(Screen.width, -Screen.height);
			}

			newDefensiveAbilityButton[idx].position = new Vector3(Screen.width, -Screen.height);
			newOffensiveAbilityButton[idx].position = new Vector3(Screen.width, -Screen.height);
			descriptionBox[idx].position = new Vector3(Screen.width, -Screen.height);
			costBox[idx].position = new Vector3(Screen.width, -Screen.height);
			creditsBox[idx].position = new Vector3(Screen.width, -Screen.height);

			coverButton[idx].position = new Vector3(Screen.width, -Screen.height);
			cloakButton[idx].position = new Vector3(Screen.width, -Screen.height);
			readyButton[idx].position = new Vector3(Screen.width, -Screen.height);

			// Only the owned ability button of each kind is moved here.
			defensiveAbilityButton[idx, gameStats.playerStats[idx, ID_DEFENSIVE_COOLDOWN]].position = new Vector3(Screen.width, -Screen.height);
			offensiveAbilityButton[idx, gameStats.playerStats[idx, ID_OFFENSIVE_COOLDOWN]].position = new Vector3(Screen.width, -Screen.height);
		}
	}
	/// <summary>
	/// Attaches the player's cursor to a button and records it as the current target. Moves and the
	/// Forward and Cancel branches read their next action from that target.
	/// </summary>
	private void CursorPosition(int cursorIndex, UIObject cursorTarget, bool positionCenter, bool controllerOffset){
		cursor[cursorIndex].transform.parent = cursorTarget.client.transform;
		// The cursor goes to the target's middle, at z -5 in front of it. For sprites whose origin
		// is their top-left corner, that means half the width right and half the height down. The
		// controller offset shifts by a ball width times (index - 1.5): slot 0 moves -1.5 balls
		// and slot 3 moves +1.5.
		cursor[cursorIndex].transform.localPosition = (((UISprite)cursorTarget).gameObjectOriginInCenter ? new Vector3(0,0,-5) : new Vector3(cursorTarget.width * .5f, -cursorTarget.height * .5f, -5))
			+ (controllerOffset ? new Vector3(cursor[cursorIndex].transform.Find("Ball 1").localScale.x * (cursorIndex -1.5f), 0, 0 ) : Vector3.zero);
		currentCursorTarget[cursorIndex] = cursorTarget;
		GameObject ball = cursor[cursorIndex].transform.Find("Ball 1").gameObject;
		// With positionCenter, both balls overlap at the centre, as on the grid buttons. Otherwise
		// they sit just outside the left and right edges, .6 of a ball width clear of them.
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(-cursorTarget.width * .5f - ball.transform.localScale.x * .6f, 0, 0);
		ball = cursor[cursorIndex].transform.Find("Ball 2").gameObject;
		ball.transform.localPosition = positionCenter ? Vector3.zero : new Vector3(cursorTarget.width * .5f + ball.transform.localScale.x * .6f, 0, 0);
	}
	/// <summary>
	/// Resizes both balls of a cursor to a uniform scale. The particle multiplier is the ratio of
	/// new to old scale, read before the scale changes: going from 1 to 48.6 passes 48.6.
	/// </summary>
	private void CursorScale(GameObject cursorCenter, float scale){
		for(int i = 1; i < 3; i++){
			GameObject ball = cursorCenter.transform.Find("Ball " + i).gameObject;
			ball.GetComponent<ParticleHandler>().ChangeValuesScaleMultiplier(scale / ball.transform.localScale.x);
			ball.transform.localScale = Vector3.one * (scale);
		}
	}
	/// <summary>
	/// Makes both balls transparent by copying Ball 1's colour with alpha 0. Trail particles are
	/// switched off only when emitters is true, so a temporary peek can leave them as they are.
	/// </summary>
	private void CloakCursor(int controller, bool emitters){
		Color ballColor = cursor[controller].transform.Find("Ball 1").renderer.material.color;
		ballColor.a = 0;
		for(int i = 1; i <= 2; i++){
			cursor[controller].transform.Find("Ball " + i).renderer.material.color = ballColor;
			if(emitters){
				cursor[controller].transform.Find("Ball " + i).GetComponent<ParticleHandler>().rp.on = false;
			}
		}
	}
	/// <summary>
	/// Reverse of CloakCursor: alpha 1 on both balls, with particles back on when emitters is true.
	/// </summary>
	private void DecloakCursor(int controller, bool emitters){
		Color ballColor = cursor[controller].transform.Find("Ball 1").renderer.material.color;
		ballColor.a = 1;
		for(int i = 1; i <= 2; i++){
			cursor[controller].transform.Find("Ball " + i).renderer.material.color = ballColor;
			if(emitters){
				cursor[controller].transform.Find("Ball " + i).GetComponent<ParticleHandler>().rp.on = true;
			}
		}
	}
	/// <summary>
	/// Fills the description and cost boxes for the focused button.
	/// </summary>
	private void UpdateDescription(int controller, int buttonID){
		if(buttonID == ID_DAMAGE){
			descriptionText[controller].text = DESCRIPTION_DAMAGE;
		}
		else if(buttonID == ID_THROW_SPEED){
			descriptionText[controller].text = DESCRIPTION_THROW_SPEED;
		}
		else if(buttonID == ID_SPRINT){
			descriptionText[controller].text = DESCRIPTION_SPRINT;
		}
		else if(buttonID == ID_MOVE_SPEED){
			descriptionText[controller].text = DESCRIPTION_MOVE_SPEED;
		}
		else if(buttonID == ID_HEALTH){
			descriptionText[controller].text = DESCRIPTION_HEALTH;
		}
		else if(buttonID == ID_DEFENSIVE_COOLDOWN){
			// The cooldown descriptions append the reduction for the ability currently held, so
			// they change after an ability swap.
			descriptionText[controller].text = DESCRIPTION_DEFENSIVE_ABILITY + DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]];
		}
		else if(buttonID == ID_OFFENSIVE_COOLDOWN){
			descriptionText[controller].text = DESCRIPTION_OFFENSIVE_ABILITY + OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]];
		}
		else if(buttonID == ID_NEW_DEFENSIVE_ABILITY){
			descriptionText[controller].text = DESCRIPTION_NEW_DEFENSIVE_ABILITY;
		}
		else if(buttonID == ID_NEW_OFFENSIVE_ABILITY){
			descriptionText[controller].text = DESCRIPTION_NEW_OFFENSIVE_ABILITY;
		}

		// Stat rows reuse the MAXED, green or red cost rule from InitUpgradesUI.
		if(buttonID < ID_NEW_DEFENSIVE_ABILITY){
			if(gameStats.playerUpgrades[controller, buttonID] >= GameStats.instance.GetStatMaxUpgrades(buttonID)){
				costText[controller].text = "MAXED";
				costText[controller].color = new Color(0,.7f,0);
			}
			else{
				costText[controller].text = "Cost: " + GameStats.instance.GetStatUpgradeCost(buttonID);
				if(GameStats.instance.GetStatUpgradeCost(buttonID) <= gameStats.points[gameStats.playerID[controller]]){
					costText[controller].color = new Color(0,.7f,0);
				}
				else{
					costText[controller].color = Color.red;
				}
			}
		}
		else if(buttonID == ID_NEW_DEFENSIVE_ABILITY){
			// The new-ability cost reads 0 once a swap has been paid for, and is then shown green
			// whatever the credits.
			costText[controller].text = "Cost: " + (purchasedDefensiveAbility[controller] ? 0 : GameStats.instance.GetStatUpgradeCost(buttonID));
			if(purchasedDefensiveAbility[controller] || gameStats.GetStatUpgradeCost(buttonID) <= gameStats.points[gameStats.playerID[controller]]){
				costText[controller].color = new Color(0,.7f,0);
			}
			else{
				costText[controller].color = Color.red;
			}
		}
		else if(buttonID == ID_NEW_OFFENSIVE_ABILITY){
			costText[controller].text = "Cost: " + (purchasedOffensiveAbility[controller] ? 0 : GameStats.instance.GetStatUpgradeCost(buttonID));
			if(purchasedOffensiveAbility[controller] || gameStats.GetStatUpgradeCost(buttonID) <= gameStats.points[gameStats.playerID[controller]]){
				costText[controller].color = new Color(0,.7f,0);
			}
			else{
				costText[controller].color = Color.red;
			}
		}
		else{
			// Cover, cloak, ready and any other id leave both boxes empty.
			descriptionText[controller].text = string.Empty;
			costText[controller].text = string.Empty;
		}
	}
	/// <summary>
	/// Uses the object's current colour as the starting colour.
	/// </summary>
	private IEnumerator BounceColor(UIObject obj, int numTimes, Color targetColor){
		return BounceColor(obj, numTimes, obj.color, targetColor);
	}
	/// <summary>
	/// Alternates between the target colour (even steps) and the start colour (odd steps), .03 s
	/// apart. With 21 steps, the last is even, so it ends on the target after about .63 s.
	/// </summary>
	private IEnumerator BounceColor(UIObject obj, int numTimes, Color startColor, Color targetColor){
		for(int i = 0; i < numTimes; i++){
			obj.color = i % 2 == 0 ? targetColor : startColor;
			yield return new WaitForSeconds(.03f);
		}
	}
	/// <summary>
	/// Uses the object's current colour as the colour to restore.
	/// </summary>
	private IEnumerator BlinkColor(UIObject obj, Color targetColor){
		return BlinkColor(obj, obj.color, targetColor);
	}
	/// <summary>
	/// Shows targetColor for .2 s, then sets startColor.
	/// </summary>
	private IEnumerator BlinkColor(UIObject obj, Color startColor, Color targetColor){
		obj.color = targetColor;
		yield return new WaitForSeconds(.2f);
		obj.color = startColor;
	}
	/// <summary>
	/// Replaces the button's navigation data with a new record. Null directions make the matching
	/// move do nothing.
	/// </summary>
	private void FillButtonData(UIObject button, UIObject left, UIObject up, UIObject right, UIObject down, int switchID){
		UIObjectData tempUserData = new UIObjectData();
		tempUserData.nextLeft = left;
		tempUserData.nextUp = up;
		tempUserData.nextRight = right;
		tempUserData.nextDown = down;
		tempUserData.switchID = switchID;
		button.userData = tempUserData;
	}
	/// <summary>
	/// While a button is held, a cloaked player's cursor is shown without restarting its particles;
	/// on release it is hidden again. The input is ignored before InitUpgradesUI, for controllers
	/// not in ouyaPlayer, and for ready players.
	/// </summary>
	public void TempDecloak(int controller, bool on){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0)
		{
			return;
		}
		// Converts the controller number into the player slot that the per-player arrays use. The
		// IndexOf guard above ensures a match exists.
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller]){
			return;
		}
		// Assigns tempDecloak the value on && cloaked and branches on it. Releasing, or being
		// uncloaked, takes the else path, which hides again only when cloaked.
		if(tempDecloak[controller] = on && cloaked[controller]){
			DecloakCursor(controller, false);
		}
		else if(cloaked[controller]){
			CloakCursor(controller, false);
		}
	}
	/// <summary>
	/// Same pattern as TempDecloak, but it fades the three cover boxes instead of the cursor.
	/// </summary>
	public void TempUncover(int controller, bool on){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0)
		{
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller]){
			return;
		}
		// Fades all three cover boxes to alpha 0 over .25 s; release fades them back to 1 if cover
		// is still on.
		if(tempUncover[controller] = on && covered[controller]){
			for(int i = 0; i < 3; i++){
				coverBoxes[controller, i].alphaTo(.25f, 0, Easing.Linear.easeInOut);
			}
		}
		else if(covered[controller]){
			for(int i = 0; i < 3; i++){
				coverBoxes[controller, i].alphaTo(.25f, 1, Easing.Linear.easeInOut);
			}
		}
	}
	/// <summary>
	/// Moves the player's cursor to the current button's down neighbour, if it has one.
	/// </summary>
	public void MoveDown(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0) {
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		// Ready players and running grid animations swallow the move silently.
		if(ready[controller] || ignoreInput[controller])
		{
			return;
		}
		if(currentCursorTarget[controller].userData.nextDown != null)
		{
			// Inside the grid, the cursor stays centred on the buttons and the description box
			// keeps showing the new-ability text.
			CursorPosition(controller, currentCursorTarget[controller].userData.nextDown, choosingNewAbility[controller], false);
			if(!choosingNewAbility[controller])
			{
				UpdateDescription(controller, currentCursorTarget[controller].userData.switchID);
			}
			soundSourcer.PlayMove();
		}
	}
	/// <summary>
	/// Same as MoveDown, following the up neighbour.
	/// </summary>
	public void MoveUp(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0){
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller] || ignoreInput[controller])
		{
			return;
		}
		if(currentCursorTarget[controller].userData.nextUp != null)
		{
			CursorPosition(controller, currentCursorTarget[controller].userData.nextUp, choosingNewAbility[controller], false);
			if(!choosingNewAbility[controller])
			{
				UpdateDescription(controller, currentCursorTarget[controller].userData.switchID);
			}
			soundSourcer.PlayMove();
		}
	}
	/// <summary>
	/// Same as MoveDown, following the left neighbour, with a cloak rule added.
	/// </summary>
	public void MoveLeft(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0){
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller] || ignoreInput[controller])
		{
			return;
		}
		if(currentCursorTarget[controller].userData.nextLeft != null)
		{
			// A cloaked cursor is hidden on the stat side and shown on the cover column. On a
			// left-anchored panel, moving left cloaks it and moving right shows it; right-anchored
			// panels swap the two.
			if(cloaked[controller] && !choosingNewAbility[controller]){
				if(anchorLeft[controller]){
					CloakCursor(controller, true);
				}
				else{
					DecloakCursor(controller, true);
				}
			}
			CursorPosition(controller, currentCursorTarget[controller].userData.nextLeft, choosingNewAbility[controller], false);
			if(!choosingNewAbility[controller])
			{
				UpdateDescription(controller, currentCursorTarget[controller].userData.switchID);
			}
			soundSourcer.PlayMove();
		}
	}
	/// <summary>
	/// Same as MoveLeft, following the right neighbour.
	/// </summary>
	public void MoveRight(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0){
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller] || ignoreInput[controller])
		{
			return;
		}
		if(currentCursorTarget[controller].userData.nextRight != null)
		{
			if(cloaked[controller] && !choosingNewAbility[controller]){
				if(anchorLeft[controller]){
					DecloakCursor(controller, true);
				}
				else{
					CloakCursor(controller, true);
				}
			}
			CursorPosition(controller, currentCursorTarget[controller].userData.nextRight, choosingNewAbility[controller], false);
			if(!choosingNewAbility[controller])
			{
				UpdateDescription(controller, currentCursorTarget[controller].userData.switchID);
			}
			soundSourcer.PlayMove();
		}
	}
	/// <summary>
	/// Acts on the focused button for the mapped player and plays a blocked sound on failure, else
	/// a forward sound. Input is ignored before InitUpgradesUI, for unknown controllers, for ready
	/// players, and while ignoreInput is set.
	/// </summary>
	public void Forward(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0){
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		if(ready[controller] || ignoreInput[controller])
		{
			return;
		}

		bool valid = true;
		bool failure = false;
		int idPress = currentCursorTarget[controller].userData.switchID;
		// Stat rows 0 to 6 buy one upgrade.
		if(ID_DAMAGE <= idPress && idPress <= ID_OFFENSIVE_COOLDOWN)
		{
			// Refused when credits are below the cost or the stat is at its cap.
			if(((gameStats.points[gameStats.playerID[controller]] < GameStats.instance.GetStatUpgradeCost(idPress)) ||	
				(gameStats.playerUpgrades[controller, idPress] >= GameStats.instance.GetStatMaxUpgrades(idPress))))
			{
				failure = true;
			}
			else
			{
				if(!covered[controller])
				{
					// Blinks the label in the colour with channels rotated (b, r, g): red becomes
					// green and blue becomes red. Skipped while covered.
					StartCoroutine(BlinkColor(upgradeText[controller, idPress], STAT_COLORS[idPress], new Color(STAT_COLORS[idPress].b, STAT_COLORS[idPress].r, STAT_COLORS[idPress].g)));
				}
				// Credits live in gameStats.points at index playerID[slot], while upgrades are
				// indexed by slot.
				gameStats.points[gameStats.playerID[controller]] -= GameStats.instance.GetStatUpgradeCost(idPress);
				gameStats.playerUpgrades[controller, idPress] += 1;
				// Stats 0 to 4 gain the upgrade amount directly. Cooldown rows keep the ability id
				// and only their upgrade count rises, so their shown value is recomputed from the
				// tables.
				if(ID_DAMAGE <= idPress && idPress <= ID_HEALTH)
				{
					gameStats.playerStats[controller, idPress] += GameStats.instance.GetStatUpgradeAmount(idPress);
					currentStatsText[controller, idPress].text = gameStats.playerStats[controller, idPress].ToString();
				}
				else if(idPress == ID_DEFENSIVE_COOLDOWN)
				{
					currentStatsText[controller, idPress].text = (DEFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, idPress]] - DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, idPress]] * gameStats.playerUpgrades[controller, idPress]).ToString();
				}
				else if(idPress == ID_OFFENSIVE_COOLDOWN)
				{
					currentStatsText[controller, idPress].text = (OFFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, idPress]] - OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, idPress]] * gameStats.playerUpgrades[controller, idPress]).ToString();
				}
				// Counted separately so Cancel can refund this purchase.
				internalNumUpgrades[controller, idPress]++;
				numUpgradesText[controller, idPress].text = gameStats.playerUpgrades[controller, idPress] + "/" + GameStats.instance.GetStatMaxUpgrades(idPress);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				// After buying, the cost box shows MAXED at the cap, or turns red if the next
				// upgrade can't be afforded.
				if(gameStats.playerUpgrades[controller, idPress] >= GameStats.instance.GetStatMaxUpgrades(idPress)){
					costText[controller].text = "MAXED";
				}
				else if(gameStats.points[gameStats.playerID[controller]] < GameStats.instance.GetStatUpgradeCost(idPress))
				{
					costText[controller].color = Color.red;
				}
			}
		}
		else if(idPress == ID_NEW_DEFENSIVE_ABILITY)
		{
			// Opening the chooser requires the game to be unlocked. If it isn't, the toast slides
			// up instead.
			if(!OuyaSDK.IsGameUnlocked())
			{
				failure = true;
				SetToast();
			}
			else if(!purchasedDefensiveAbility[controller] && gameStats.points[gameStats.playerID[controller]] < GameStats.instance.GetStatUpgradeCost(idPress))
			{
				// The cost is checked here but charged only when a different ability is picked in
				// the grid; once a swap has been paid for, reopening is free.
				failure = true;
			}
			else
			{
				EnterNewDefensiveAbility(controller);
			}
		}
		else if(idPress == ID_DEFENSIVE_ABILITY)
		{
			// Finds which grid button the cursor is on by reference; defensiveID stays -1 if none
			// matches.
			int defensiveID = -1;
			for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++)
			{
				if(currentCursorTarget[controller] == defensiveAbilityButton[controller, i])
				{
					defensiveID = i;
				}
			}
			// Charges the swap cost only on the first pick that differs from the held ability,
			// remembering the old id for Cancel. For example, picking ability 3 while holding 3
			// closes the grid at no cost.
			if(!purchasedDefensiveAbility[controller] && defensiveID != gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN])
			{
				gameStats.points[gameStats.playerID[controller]] -= gameStats.GetStatUpgradeCost(ID_NEW_DEFENSIVE_ABILITY);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				costText[controller].text = "Cost: 0";
				purchasedDefensiveAbility[controller] = true;
				oldDefensiveAbility[controller] = gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN];
			}
			// The pick is stored even when it is the held ability. The cooldown shown uses the new
			// ability's tables with the existing upgrade count.
			gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN] = defensiveID;
			currentStatsText[controller, ID_DEFENSIVE_COOLDOWN].text = (DEFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]] - DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]] * gameStats.playerUpgrades[controller, ID_DEFENSIVE_COOLDOWN]).ToString();
			// Closing sends the newly held ability to the home slot and the cursor back to the new
			// defensive button.
			ExitNewDefensiveAbility(controller);
		}
		else if(idPress == ID_NEW_OFFENSIVE_ABILITY)
		{
			if(!OuyaSDK.IsGameUnlocked())
			{
				failure = true;
				SetToast();
			}
			else if(!purchasedOffensiveAbility[controller] && gameStats.points[gameStats.playerID[controller]] < GameStats.instance.GetStatUpgradeCost(idPress))
			{
				failure = true;
			}
			else
			{
				EnterNewOffensiveAbility(controller);
			}
		}
		else if(idPress == ID_OFFENSIVE_ABILITY)
		{
			// Offensive counterpart of the grid pick above, using playerStats column 6.
			int offensiveID = -1;
			for(int i = 0; i < MainMenuUI.NUM_CLASSES; i++)
			{
				if(currentCursorTarget[controller] == offensiveAbilityButton[controller, i])
				{
					offensiveID = i;
				}
			}
			if(!purchasedOffensiveAbility[controller] && offensiveID != gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN])
			{
				gameStats.points[gameStats.playerID[controller]] -= GameStats.instance.GetStatUpgradeCost(ID_NEW_OFFENSIVE_ABILITY);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				costText[controller].text = "Cost: 0";
				purchasedOffensiveAbility[controller] = true;
				oldOffensiveAbility[controller] = gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN];
			}
			gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN] = offensiveID;
			currentStatsText[controller, ID_OFFENSIVE_COOLDOWN].text = (OFFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]] - OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]] * gameStats.playerUpgrades[controller, ID_OFFENSIVE_COOLDOWN]).ToString();
			ExitNewOffensiveAbility(controller);
		}
		else if(idPress == ID_COVER)
		{
			// Flips covered and branches on its new value.
			if(covered[controller] = !covered[controller])
			{
				// The button turns 0 to 180 degrees on cover and 180 to 360 on uncover. The tweens
				// hold the face labels at their stored spots during the flip.
				coverButton[controller].eulerAnglesFromTo(.2f, new Vector3(0,0,0), new Vector3(180,0,0), Easing.Linear.easeInOut);
				coverBackText[controller].positionFromTo(.2f, COVER_BACK_CONST_POSITION, COVER_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				coverFrontText[controller].positionFromTo(.2f, COVER_FRONT_CONST_POSITION, COVER_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
				// The three boxes slide over the panel, to 20%, 25% and 31.25% of the screen width
				// from the anchored edge (mirrored when right-anchored). They take 1, 1.5 and 2
				// seconds, so they arrive staggered.
				coverBoxes[controller, 0].positionTo(1, new Vector3(anchorLeft[controller] ? Screen.width * .2f : parentWindow[controller].width - (Screen.width * .2f + coverBoxes[controller, 0].width), -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeOut);
				coverBoxes[controller, 1].positionTo(1.5f, new Vector3(anchorLeft[controller] ? Screen.width * .25f : parentWindow[controller].width - (Screen.width * .25f + coverBoxes[controller, 1].width), -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeOut);
				coverBoxes[controller, 2].positionTo(2f, new Vector3(anchorLeft[controller] ? Screen.width * .3125f : parentWindow[controller].width - (Screen.width * .3125f + coverBoxes[controller, 2].width), -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeOut);
			}
			else
			{
				coverButton[controller].eulerAnglesFromTo(.2f, new Vector3(180,0,0), new Vector3(360,0,0), Easing.Linear.easeInOut);
				coverBackText[controller].positionFromTo(.2f, COVER_BACK_CONST_POSITION, COVER_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				coverFrontText[controller].positionFromTo(.2f, COVER_FRONT_CONST_POSITION, COVER_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
				// Uncovering sends each box back to its starting offset beyond the edge in one
				// second.
				coverBoxes[controller, 0].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width * .5f : parentWindow[controller].width + Screen.width * .5f, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
				coverBoxes[controller, 1].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width : parentWindow[controller].width + Screen.width, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
				coverBoxes[controller, 2].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width * 1.5f : parentWindow[controller].width + Screen.width * 1.5f, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
			}
		}
		else if(idPress == ID_CLOAK){
			// Flips cloaked. Only the button flips here; the cursor itself is hidden or shown by
			// MoveLeft and MoveRight.
			if(cloaked[controller] = !cloaked[controller]){
				cloakButton[controller].eulerAnglesFromTo(.2f, new Vector3(0,0,0), new Vector3(180,0,0), Easing.Linear.easeInOut);
				cloakBackText[controller].positionFromTo(.2f, CLOAK_BACK_CONST_POSITION, CLOAK_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				cloakFrontText[controller].positionFromTo(.2f, CLOAK_FRONT_CONST_POSITION, CLOAK_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
			}
			else{
				cloakButton[controller].eulerAnglesFromTo(.2f, new Vector3(180,0,0), new Vector3(360,0,0), Easing.Linear.easeInOut);
				cloakBackText[controller].positionFromTo(.2f, CLOAK_BACK_CONST_POSITION, CLOAK_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				cloakFrontText[controller].positionFromTo(.2f, CLOAK_FRONT_CONST_POSITION, CLOAK_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
			}
		}
		else if(idPress == ID_READY){
			// After this, Forward and moves are ignored for the player until Cancel clears it.
			ready[controller] = true;
			// Ends on red after the 21 steps.
			StartCoroutine(BounceColor(readyText[controller], 21, Color.blue, Color.red));
			// Ready and cover both slide onto the cloak button's spot, with ready 5 units nearer
			// the camera so it stacks in front.
			readyButton[controller].positionTo(.5f, cloakButton[controller].localPosition + new Vector3(0,0,-5), Easing.Quintic.easeOut);
			coverButton[controller].positionTo(.5f, cloakButton[controller].localPosition, Easing.Quintic.easeOut);
			coverBackText[controller].positionFromTo(.5f, COVER_BACK_CONST_POSITION, COVER_BACK_CONST_POSITION, Easing.Linear.easeInOut);
			coverFrontText[controller].positionFromTo(.5f, COVER_FRONT_CONST_POSITION, COVER_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
			// Recomputed across every slot on each Ready press, so only the last player to ready
			// triggers the return.
			allReady = true;
			for(int i = 0; i < gameStats.numPlayers; i++){
				if(!ready[i]){
					allReady = false;
				}
			}
			if(allReady){
				gameStats.ReturnToGame();
			}
		}
		// valid is not changed in this method, so any press that isn't a failure plays the forward
		// sound.
		if(failure){
			soundSourcer.PlayBlocked();
		}
		else{
			if(valid){
				soundSourcer.PlayForward();
			}
		}
	}
	/// <summary>
	/// Undoes the focused button's action. It does not check ready or ignoreInput, so a ready
	/// player on the Ready button can still un-ready. Once allReady is set, it does nothing.
	/// </summary>
	public void Cancel(int controller){
		if(!initialized || System.Array.IndexOf(gameStats.ouyaPlayer, controller) < 0 || allReady){
			return;
		}
		for(int i = 0; i < gameStats.numPlayers; i++){
			if(gameStats.ouyaPlayer[i] == controller){
				controller = i;
				break;
			}
		}
		bool valid = true;
		bool failure = false;
		// Refunds are tied to the cursor's button, not to the player's last action.
		int idPress = currentCursorTarget[controller].userData.switchID;
		if(ID_DAMAGE <= idPress && idPress <= ID_OFFENSIVE_COOLDOWN){
			// Refuses once this screen's purchases for the stat are used up. For example, entering
			// with 2 upgrades and buying 1, a second Cancel is blocked.
			if(internalNumUpgrades[controller, idPress] <= 0){
				failure = true;
			}
			else{
				// Refunds the same cost that Forward charged and removes one level, restoring
				// stats 0 to 4 by the upgrade amount.
				gameStats.points[gameStats.playerID[controller]] += GameStats.instance.GetStatUpgradeCost(idPress);
				gameStats.playerUpgrades[controller, idPress] -= 1;
				if(ID_DAMAGE <= idPress && idPress <= ID_HEALTH){
					gameStats.playerStats[controller, idPress] -= GameStats.instance.GetStatUpgradeAmount(idPress);
					currentStatsText[controller, idPress].text = gameStats.playerStats[controller, idPress].ToString();
				}
				else if(idPress == ID_DEFENSIVE_COOLDOWN){
					currentStatsText[controller, idPress].text = (DEFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, idPress]] - DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, idPress]] * gameStats.playerUpgrades[controller, idPress]).ToString();
				}
				else if(idPress == ID_OFFENSIVE_COOLDOWN){
					currentStatsText[controller, idPress].text = (OFFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, idPress]] - OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, idPress]] * gameStats.playerUpgrades[controller, idPress]).ToString();
				}
				internalNumUpgrades[controller, idPress]--;
				numUpgradesText[controller, idPress].text = gameStats.playerUpgrades[controller, idPress] + "/" + GameStats.instance.GetStatMaxUpgrades(idPress);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				costText[controller].text = "Cost: " + GameStats.instance.GetStatUpgradeCost(idPress);
				costText[controller].color = new Color(0,.7f,0);
			}
		}
		else if(idPress == ID_DEFENSIVE_ABILITY){
			// Leaves the grid with the held ability unchanged; the exit callback then moves the
			// cursor back to the new defensive button.
			CursorPosition(controller, defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]], true, false);
			ExitNewDefensiveAbility(controller);
		}
		else if(idPress == ID_NEW_DEFENSIVE_ABILITY){
			// Only a paid swap can be undone. The held ability's button jumps out of view and the
			// old one jumps back to the home slot with no tween. The cost is refunded, the old id
			// restored, and the cost box redrawn.
			if(purchasedDefensiveAbility[controller]){
				if(anchorLeft[controller])
				{
					defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].localPosition = new Vector3(-defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].width - (GameStats.instance.numPlayers <= 2 ? parentWindow[controller].width * .3f : 0), defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].localPosition.y);
					defensiveAbilityButton[controller, oldDefensiveAbility[controller]].localPosition = new Vector3(.3875f * parentWindow[controller].width, .84f * -parentWindow[controller].height);
				}
				else
				{
					defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].localPosition = new Vector3(parentWindow[controller].width + defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].width + (GameStats.instance.numPlayers <= 2 ? parentWindow[controller].width * .3f : 0), defensiveAbilityButton[controller, gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]].localPosition.y);
					defensiveAbilityButton[controller, oldDefensiveAbility[controller]].localPosition = new Vector3(.6125f * parentWindow[controller].width - defensiveAbilityButton[controller, oldDefensiveAbility[controller]].width, .84f * -parentWindow[controller].height);
				}
				// The refund reads the current cost, which is the amount the grid pick charged if
				// the cost hasn't changed since.
				gameStats.points[gameStats.playerID[controller]] += GameStats.instance.GetStatUpgradeCost(idPress);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				purchasedDefensiveAbility[controller] = false;
				gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN] = oldDefensiveAbility[controller];
				currentStatsText[controller, ID_DEFENSIVE_COOLDOWN].text = (DEFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]] - DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_DEFENSIVE_COOLDOWN]] * gameStats.playerUpgrades[controller, ID_DEFENSIVE_COOLDOWN]).ToString();
				UpdateDescription(controller, idPress);
			}
			else{
				failure = true;
			}
		}
		else if(idPress == ID_OFFENSIVE_ABILITY){
			// Offensive counterparts of the two defensive branches above.
			CursorPosition(controller, offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]], true, false);
			ExitNewOffensiveAbility(controller);
		}
		else if(idPress == ID_NEW_OFFENSIVE_ABILITY){
			if(purchasedOffensiveAbility[controller]){
				if(anchorLeft[controller])
				{
					offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].localPosition = new Vector3(-offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].width - (GameStats.instance.numPlayers <= 2 ? parentWindow[controller].width * .3f : 0), offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].localPosition.y);
					offensiveAbilityButton[controller, oldOffensiveAbility[controller]].localPosition = new Vector3(.4925f * parentWindow[controller].width, .84f * -parentWindow[controller].height);
				}
				else
				{
					offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].localPosition = new Vector3(parentWindow[controller].width + offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].width + (GameStats.instance.numPlayers <= 2 ? parentWindow[controller].width * .3f : 0), offensiveAbilityButton[controller, gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]].localPosition.y);
					offensiveAbilityButton[controller, oldOffensiveAbility[controller]].localPosition = new Vector3(.5075f * parentWindow[controller].width - offensiveAbilityButton[controller, oldOffensiveAbility[controller]].width, .84f * -parentWindow[controller].height);
				}
				gameStats.points[gameStats.playerID[controller]] += GameStats.instance.GetStatUpgradeCost(idPress);
				creditsText[controller].text = "Credits: " + gameStats.points[gameStats.playerID[controller]];
				purchasedOffensiveAbility[controller] = false;
				gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN] = oldOffensiveAbility[controller];
				currentStatsText[controller, ID_OFFENSIVE_COOLDOWN].text = (OFFENSIVE_ABILITY_COOLDOWNS[gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]] - OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[gameStats.playerStats[controller, ID_OFFENSIVE_COOLDOWN]] * gameStats.playerUpgrades[controller, ID_OFFENSIVE_COOLDOWN]).ToString();
				UpdateDescription(controller, idPress);
			}
			else{
				failure = true;
			}
		}
		else if(idPress == ID_COVER){
			// Cancel only turns cover off; pressing it when cover is already off counts as a
			// failure.
			if(covered[controller]){
				covered[controller] = false;
				coverButton[controller].eulerAnglesFromTo(.2f, new Vector3(180,0,0), new Vector3(360,0,0), Easing.Linear.easeInOut);
				coverBackText[controller].positionFromTo(.2f, COVER_BACK_CONST_POSITION, COVER_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				coverFrontText[controller].positionFromTo(.2f, COVER_FRONT_CONST_POSITION, COVER_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
				coverBoxes[controller, 0].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width * .5f : parentWindow[controller].width + Screen.width * .5f, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
				coverBoxes[controller, 1].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width : parentWindow[controller].width + Screen.width, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
				coverBoxes[controller, 2].positionTo(1, new Vector3(anchorLeft[controller] ? -Screen.width * 1.5f : parentWindow[controller].width + Screen.width * 1.5f, -parentWindow[controller].height * .06f, -5), Easing.Quartic.easeIn);
			}
			else{
				failure = true;
			}
		}
		else if(idPress == ID_CLOAK){
			// Cancel only turns cloak off; when uncloaked it counts as a failure.
			if(cloaked[controller]){
				cloaked[controller] = false;
				cloakButton[controller].eulerAnglesFromTo(.2f, new Vector3(180,0,0), new Vector3(360,0,0), Easing.Linear.easeInOut);
				cloakBackText[controller].positionFromTo(.2f, CLOAK_BACK_CONST_POSITION, CLOAK_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				cloakFrontText[controller].positionFromTo(.2f, CLOAK_FRONT_CONST_POSITION, CLOAK_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
			}
			else{
				failure = true;
			}
		}
		else if(idPress == ID_READY){
			// Un-readies the player and recomputes the centre points of the original ready and
			// cover slots. They sit .84 and .58 down, and .65 across the panel from the left
			// (left-anchored) or .35 across (right-anchored), plus the half-size offsets of the
			// centerized buttons.
			if(ready[controller]){
				ready[controller] = false;
				StartCoroutine(BounceColor(readyText[controller], 21, Color.blue, Color.blue));
				readyButton[controller].positionTo(.5f, new Vector3(readyButton[controller].width * (anchorLeft[controller] ? .5f : -.5f), -readyButton[controller].height * .5f, 0)
				 																  + (anchorLeft[controller] ? new Vector3(parentWindow[controller].width * .65f, -parentWindow[controller].height * .84f, -5) : 
				 																									new Vector3(parentWindow[controller].width * .35f, -parentWindow[controller].height * .84f, -5)),
				 																  Easing.Quintic.easeOut);
				coverButton[controller].positionTo(.5f, new Vector3(coverButton[controller].width * (anchorLeft[controller] ? .5f : -.5f), -coverButton[controller].height * .5f, 0)
				 																  + (anchorLeft[controller] ? new Vector3(parentWindow[controller].width * .65f, -parentWindow[controller].height * .58f, -5) : 
				 																  									new Vector3(parentWindow[controller].width * .35f, -parentWindow[controller].height * .58f, -5)),
				 																  Easing.Quintic.easeOut);
				coverBackText[controller].positionFromTo(.5f, COVER_BACK_CONST_POSITION, COVER_BACK_CONST_POSITION, Easing.Linear.easeInOut);
				coverFrontText[controller].positionFromTo(.5f, COVER_FRONT_CONST_POSITION, COVER_FRONT_CONST_POSITION, Easing.Linear.easeInOut);
			}
			else{
				failure = true;
			}
		}

		// Failures play the blocked sound; anything else plays the backward sound.
		if(failure){
			soundSourcer.PlayBlocked();
		}
		else{
			if(valid){
				soundSourcer.PlayBackward();
			}
		}
	}
	/// <summary>
	/// Slides the toast up by its own height over .5 s. When that finishes, it waits 3.5 s and
	/// slides back below the screen over another .5 s.
	/// </summary>
	private void SetToast()
	{
		toastBox.positionTo(.5f, new Vector3(toastBox.position.x, -Screen.height + toastBox.height, -5), Easing.Linear.easeInOut).onComplete = ()=>{
			toastBox.positionTo(.5f, new Vector3(toastBox.position.x, -Screen.height, -5), Easing.Linear.easeInOut, 3.5f);
		};
	}
}
