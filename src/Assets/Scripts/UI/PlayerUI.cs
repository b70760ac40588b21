/*
 * Builds and drives one player's on-screen panel. The panel has a team-tinted background, anchored
 * on the left for team 0 and on the right for others. It holds health nodes in red, blue and green
 * tiers, stamina, defensive and offensive bars with ability boxes, status icons and a kills
 * counter, plus an in-match upgrade menu for human players when live upgrades are on. Start
 * creates every element once, and the other methods use those fields without creating them. Each
 * Update reads the menu buttons and then, unless time is stopped, steps the upgrade cursor, both
 * cooldown bars and the health animation. Other components push state in through public setters
 * (health, cooldown and silence timings, status flags, kills), and Update animates toward it.
 */
using UnityEngine;
using System.Collections;

public class PlayerUI : MonoBehaviour {
	/// <summary>
	/// Only its measured height matters: Start takes the y size of this sample through the font,
	/// and every text scale is a wanted pixel height divided by that value, so 0.6 of a box height
	/// gives text 60% as tall as the box.
	/// </summary>
	private const string TEXT_SIZE_CONST = "TPgq";
	private const int ID_IGNORE = -1;
	/// <summary>
	/// Stat indices shared with the GameStats arrays and UpgradesUI tables; they are also upgrade
	/// cursor positions, which run from ID_DAMAGE to ID_OFFENSIVE_ABILITY and wrap at both ends, so
	/// adding a stat means moving that end.
	/// </summary>
	private const int ID_DAMAGE = 0;
	private const int ID_THROW_SPEED = 1;
	private const int ID_SPRINT = 2;
	private const int ID_MOVE_SPEED = 3;
	private const int ID_HEALTH = 4;
	private const int ID_DEFENSIVE_ABILITY = 5;
	private const int ID_OFFENSIVE_ABILITY = 6;
	/// <summary>
	/// Stick repeat timing in seconds: the first push moves the cursor at once, a held stick moves
	/// again after retriggerDelay and then every scrollDelay.
	/// </summary>
	private const float retriggerDelay = 0.3f;
	private const float scrollDelay = 0.1f;
	/// <summary>
	/// Height in font units of TEXT_SIZE_CONST, set in Start before any text instance is created.
	/// </summary>
	private float TEXT_SIZE_Y;
	/// <summary>
	/// True while the left stick is held past 0.2 on the vertical axis; it resets only when the
	/// stick returns inside that band.
	/// </summary>
	private bool leftStickVerticalInput = false;
	private bool leftStickHorizontalInput = false;
	/// <summary>
	/// Countdown to the next repeated cursor move; it only decreases in frames where the stick
	/// stays held and no move happens.
	/// </summary>
	private float LSVInputDelay;
	private float LSHInputDelay;
	
	//Misc.
	public Player playerScript;
	private Targeting playerLook;
	/// <summary>
	/// Target health, written by SetNewMaxHealth and the health setters; shownHealth chases it a
	/// few units per second in UpdateHealth so losses and gains animate.
	/// </summary>
	private float health;
	private float shownHealth;
	/// <summary>
	/// Single font that creates every text instance on this panel.
	/// </summary>
	private UIText textFont;
	private UIProgressBar defensiveBar;
	private UIProgressBar offensiveBar;
	public UIProgressBar staminaBar;
	/// <summary>
	/// Health nodes per tier: each red node stands for 1 health, each blue for 10 and each green
	/// for 100, six nodes to a row, with all tiers sharing the same slots so only the nodes of the
	/// current tier are lit.
	/// </summary>
	private UIProgressBar[] redHealthBars;
	private UIProgressBar[] blueHealthBars;
	private UIProgressBar[] greenHealthBars;
	/// <summary>
	/// Tier shownHealth is drawn in: Green above 120, Blue above 12, otherwise Red; UpdateHealth
	/// switches it when shownHealth crosses those limits.
	/// </summary>
	private HealthType healthType;
	private ParticleHandler defensiveBarParticleHandler;
	private ParticleHandler offensiveBarParticleHandler;
	/// <summary>
	/// Current highlight state; the Highlight methods fade only when the new value differs, so
	/// repeated calls with the same value start no new fade.
	/// </summary>
	private bool staminaBarHighlight;
	/// <summary>
	/// inUpgrades is true while the upgrade menu is open; justLeftUpgrades stays true from
	/// ExitPlayerUpgrades until LateUpdate of that frame.
	/// </summary>
	private bool inUpgrades;
	private bool justLeftUpgrades;
	/// <summary>
	/// Values match the node sizes by order: Red counts single points, Blue tens and Green
	/// hundreds.
	/// </summary>
	private enum HealthType { Red = 0, Blue = 1, Green = 2 };
	
	//Cooldown Shenanigans.
	private float defensiveCooldown;
	private float defensiveCooldownTarget;
	private bool drainingDefensiveBar;
	/// <summary>
	/// Seconds of silence left; while above 0 the recharge is paused, and perpetualDefensiveSilence
	/// stops this timer from running down at all.
	/// </summary>
	private float defensiveSilence;
	private bool perpetualDefensiveSilence;
	
	/// <summary>
	/// Offensive counterparts of the defensive cooldown fields, with the same modes and rules.
	/// </summary>
	private float offensiveCooldown;
	private float offensiveCooldownTarget;
	private bool drainingOffensiveBar;
	private float offensiveSilence;
	private bool perpetualOffensiveSilence;
	
	/// <summary>
	/// Upgrade cursor, one of the ID constants; it starts at ID_DAMAGE to match the "Damage" label
	/// made in Start and is kept when the menu closes.
	/// </summary>
	private int currentCursorTarget;
	
	/// <summary>
	/// Root parent of every element on the panel; child positions are fractions of its size.
	/// </summary>
	private UIButton background;
	
	//Stock Lives Box.
	private UIButton stockLivesBox;
	private UITextInstance stockLivesBoxText;
	/// <summary>
	/// One colour per entry for the kills text, rebuilt by UpdateKDColors whenever its count no
	/// longer matches the text length.
	/// </summary>
	private ArrayList stockLivesBoxTextColors = new ArrayList();
	/// <summary>
	/// Kills are counted through IncrementKills and deaths in AliveState; both feed the kills text.
	/// </summary>
	public int numKills;
	private int numDeaths;
	
	//Only in Live Upgrades.
	private UIButton upgradeButton;
	private UITextInstance upgradeButtonText;
	private UIButton currentStatsBox;
	private UITextInstance currentStatsText;
	private UIButton costBox;
	private UITextInstance costText;
	private UIButton creditsBox;
	private UITextInstance creditsText;
	
	//Offensive Ability Box.
	private UIButton offensiveAbilityBox;
	private UIButton offensiveAbilityBoxIcon;
	private UIButton offensiveAbilityBars;
	private UIButton offensiveAbilityRedX;
	
	//Defensive Ability Box.
	private UIButton defensiveAbilityBox;
	private UIButton defensiveAbilityBoxIcon;
	private UIButton defensiveAbilityBars;
	private UIButton defensiveAbilityRedX;
	
	//Statuses
	private UIButton statusMoveSpeedPowerupIcon;
	private UIButton statusThrowSpeedPowerupIcon;
	private UIButton statusDamagePowerupIcon;
	private UIButton statusEndurancePowerupIcon;
	private UIButton statusImmortalIcon;
	private UIButton statusJamIcon;
	private UIButton statusShrinkIcon;
	private UIButton statusStunIcon;
	private UIButton statusFrostIcon;
	private UIButton statusRewireIcon;
	private UIButton statusHomingBeaconIcon;
	
	//Silence Flashing
	private bool flashingDefensiveSilence = false;
	private bool flashingOffensiveSilence = false;
	/// <summary>
	/// Bars and ability boxes start marked as highlighted, so the first Highlight call with false
	/// fades them, while a first call with true does nothing.
	/// </summary>
	private bool offensiveBarHighlight = true;
	private bool defensiveBarHighlight = true;
	private bool offensiveIconHighlight = true;
	private bool defensiveIconHighlight = true;
	
	#region Initialization and Update
	
	void Start () {
		// Both components are read from this same GameObject; the public playerScript value is
		// replaced here.
		playerScript = transform.GetComponent<Player>();
		playerLook = transform.GetComponent<Targeting>();
		
		textFont = new UIText("arial", "arial.png");
		TEXT_SIZE_Y = textFont.sizeForText(TEXT_SIZE_CONST).y;
		
		// shownHealth starts at current health, not max, and the tier is chosen from it; this must
		// come before SetNewMaxHealth, which fills new nodes from shownHealth.
		shownHealth = playerScript.health;
		healthType = shownHealth > 120? HealthType.Green : shownHealth > 12? HealthType.Blue : HealthType.Red;
		
		background = UIButton.create( "boxTextureTall.png" , "boxTextureTall.png" ) ;
		// Blends each channel three quarters toward white: a channel of 0 becomes 0.75 and 1 stays
		// 1, so the panel keeps a pale tint of the player's colour.
		background.color = new Color( (playerScript.playerColor.r + 3) / 4, (playerScript.playerColor.g + 3) / 4, (playerScript.playerColor.b + 3) / 4);
		// Sized from screen width only: at 1920 wide the panel is about 328 by 173 pixels.
		background.setSize(Screen.width * 0.171f, Screen.width * 0.09f);
		// Team 0 panels stack down the left edge at a quarter of the screen height per playerID;
		// other teams stack on the right using playerID modulo 4, so playerID 5 sits 0.25 from the
		// top on the right.
		if(playerScript.team == 0) {
			background.positionFromTopLeft(0.25f * playerScript.playerID, 0f);
		} else {
			background.positionFromTopRight(0.25f * (playerScript.playerID % 4), 0f);
		}
		
		// Builds the health nodes; it has to run here because the three bars below take their row
		// from redHealthBars.Length. this.health is still 0, so any positive max passes the
		// equality check.
		SetNewMaxHealth(playerScript.maxHealth);
		
		// The three bars share one setup: height 0.9% of screen width, an x scale that stretches
		// the 256-wide texture to 14.4% of screen width, starting full, parented to the
		// background.
		staminaBar = UIProgressBar.create( "staminaBar.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
		staminaBar.resizeTextureOnChange = true;
		staminaBar.setSize(staminaBar.width, Screen.width * 0.009f);
		staminaBar.scale = new Vector3(Screen.width * 0.144f / 256, 1, 1);
		staminaBar.value = 1;
		staminaBar.parentUIObject = background;
		
		if(playerScript.team == 0) {
			// Bar rows start at 0.21 of the background height with up to six red nodes and move
			// down 0.12 per extra node row. Example: 12 red nodes give 11 / 6 = 1, putting stamina
			// at 0.33, defensive at 0.45 and offensive at 0.57. Right-to-left bars subtract their
			// own width fraction from the x offset.
			staminaBar.positionFromTopLeft( 0.21f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (staminaBar.rightToLeft? staminaBar.width / background.width : 0));
		} else {
			staminaBar.positionFromTopRight( 0.21f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (staminaBar.rightToLeft? staminaBar.width / background.width : 0));
		}
		
		// Offsets the bar one unit along z from its parent so it draws on a separate layer from
		// the background.
		staminaBar.position -= Vector3.forward;
		
		// Dims stamina to 0.15 alpha over 0.1 s, matching staminaBarHighlight starting false.
		staminaBar.alphaTo(0.1f, 0.15f, Easing.Linear.easeInOut);
		
		defensiveBar = UIProgressBar.create( "defensiveBar.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
		defensiveBar.resizeTextureOnChange = true;
		defensiveBar.setSize(defensiveBar.width, Screen.width * 0.009f);
		defensiveBar.scale = new Vector3(Screen.width * 0.144f / 256, 1, 1);
		defensiveBar.value = 1;
		defensiveBar.parentUIObject = background;
		
		if(playerScript.team == 0) {
			defensiveBar.positionFromTopLeft( 0.33f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (defensiveBar.rightToLeft? defensiveBar.width / background.width : 0));
		} else {
			defensiveBar.positionFromTopRight( 0.33f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (defensiveBar.rightToLeft? defensiveBar.width / background.width : 0));
		}
		
		defensiveBar.position -= Vector3.forward;
		
		// Particles emit from the bar's own GameObject and stay off until a drain starts; the
		// cooldown methods then keep the emitter at the bar's current width.
		defensiveBarParticleHandler = defensiveBar.client.AddComponent<ParticleHandler>();
		defensiveBarParticleHandler.size = defensiveBar.height * 2;
		defensiveBarParticleHandler.sizeRange = defensiveBar.height * 2;
		defensiveBarParticleHandler.positionOffset = Vector3.down * defensiveBar.height * 0.5f;
		defensiveBarParticleHandler.energy = 0.5f;
		defensiveBarParticleHandler.energyRange = 0f;
		defensiveBarParticleHandler.frequency = 40f;
		defensiveBarParticleHandler.velocity = Vector3.up * defensiveBar.height * 10;
		defensiveBarParticleHandler.angleRange = 180f;
		defensiveBarParticleHandler.startOn = false;
		
		offensiveBar = UIProgressBar.create( "offensiveBar.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
		offensiveBar.resizeTextureOnChange = true;
		offensiveBar.setSize(offensiveBar.width, Screen.width * 0.009f);
		offensiveBar.scale = new Vector3(Screen.width * 0.144f / 256, 1, 1);
		offensiveBar.value = 1;
		offensiveBar.parentUIObject = background;
		
		if(playerScript.team == 0) {
			offensiveBar.positionFromTopLeft( 0.45f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (offensiveBar.rightToLeft? offensiveBar.width / background.width : 0));
		} else {
			offensiveBar.positionFromTopRight( 0.45f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (offensiveBar.rightToLeft? offensiveBar.width / background.width : 0));
		}
		
		offensiveBar.position -= Vector3.forward;
		
		offensiveBarParticleHandler = offensiveBar.client.AddComponent<ParticleHandler>();
		offensiveBarParticleHandler.size = offensiveBar.height * 2;
		offensiveBarParticleHandler.sizeRange = offensiveBar.height * 2;
		offensiveBarParticleHandler.positionOffset = Vector3.down * offensiveBar.height * 0.5f;
		offensiveBarParticleHandler.energy = 0.5f;
		offensiveBarParticleHandler.energyRange = 0f;
		offensiveBarParticleHandler.frequency = 40f;
		offensiveBarParticleHandler.velocity = Vector3.up * offensiveBar.height * 10;
		offensiveBarParticleHandler.angleRange = 180f;
		offensiveBarParticleHandler.startOn = false;
		
		// Each outline is parented to its bar, copies its height and scale, and sits 5 units
		// further along negative z; one local is reused for all three because nothing refers to
		// them later.
		UIButton progressOutline = UIButton.create( "progressBarOutline.png" , "progressBarOutline.png" );
		progressOutline.setSize(progressOutline.width, defensiveBar.height);
		progressOutline.scale = defensiveBar.scale;
		progressOutline.parentUIObject = defensiveBar;
		progressOutline.positionFromTopLeft( 0f, defensiveBar.rightToLeft? 1 : 0);
		progressOutline.position -= new Vector3(0f, 0f, 5f);
		
		progressOutline = UIButton.create( "progressBarOutline.png" , "progressBarOutline.png" );
		progressOutline.setSize(progressOutline.width, offensiveBar.height);
		progressOutline.scale = offensiveBar.scale;
		progressOutline.parentUIObject = offensiveBar;
		progressOutline.positionFromTopLeft( 0f, offensiveBar.rightToLeft? 1 : 0);
		progressOutline.position -= new Vector3(0f, 0f, 5f);
		
		progressOutline = UIButton.create( "progressBarOutline.png" , "progressBarOutline.png" );
		progressOutline.setSize(progressOutline.width, staminaBar.height);
		progressOutline.scale = staminaBar.scale;
		progressOutline.parentUIObject = staminaBar;
		progressOutline.positionFromTopLeft( 0f, staminaBar.rightToLeft? 1 : 0);
		progressOutline.position -= new Vector3(0f, 0f, 5f);
		
		// Ability boxes are squares half the background's height, so the two stacked boxes fill
		// it: offensive at the top, defensive starting at offensiveAbilityBox.height /
		// background.height, which is 0.5.
		float sizeRef = background.height * 0.5f;
		
		//Offensive Ability Box
		offensiveAbilityBox = UIButton.create ( "smallButton.png", "smallButtonInvert.png" );
		offensiveAbilityBox.setSize (sizeRef, sizeRef);
		offensiveAbilityBox.parentUIObject = background;
		
		if(playerScript.team == 0) {
			offensiveAbilityBox.positionFromTopLeft ( 0f, 1f);
		} else {
			offensiveAbilityBox.positionFromTopRight ( 0f, 1f);
		}
		
		// The icon file number is the stored offensive ability value plus one, so value 0 loads
		// classIcon1.png.
		offensiveAbilityBoxIcon = UIButton.create ( "classIcon" + (GameStats.instance.GetStatValue(playerScript.playerID, ID_OFFENSIVE_ABILITY) + 1) +  ".png", "classIcon" + (GameStats.instance.GetStatValue(playerScript.playerID, ID_OFFENSIVE_ABILITY) + 1) +  ".png", Screen.width, Screen.height);
		offensiveAbilityBoxIcon.setSize (sizeRef, sizeRef);
		offensiveAbilityBoxIcon.parentUIObject = offensiveAbilityBox;
		offensiveAbilityBoxIcon.pixelsFromCenter(0, 0);
		
		// Gate overlay shown while the ability is silenced; the red X, one layer above it, appears
		// only during a silence flash, and both start hidden.
		offensiveAbilityBars = UIButton.create ( "abilityGate.png", "abilityGate.png", Screen.width, Screen.height );
		offensiveAbilityBars.setSize (sizeRef, sizeRef);
		offensiveAbilityBars.parentUIObject = offensiveAbilityBox;
		offensiveAbilityBars.pixelsFromCenter(0, 0);
		offensiveAbilityBars.position -= Vector3.forward;
		offensiveAbilityBars.hidden = true;
		
		offensiveAbilityRedX = UIButton.create ( "abilityRedX.png", "abilityRedX.png", Screen.width, Screen.height );
		offensiveAbilityRedX.setSize (sizeRef, sizeRef);
		offensiveAbilityRedX.parentUIObject = offensiveAbilityBox;
		offensiveAbilityRedX.pixelsFromCenter(0, 0);
		offensiveAbilityRedX.position -= Vector3.forward * 2;
		offensiveAbilityRedX.hidden = true;
		
		//Defensive Ability Box
		defensiveAbilityBox = UIButton.create ( "smallButton.png", "smallButtonInvert.png" );
		defensiveAbilityBox.setSize (sizeRef, sizeRef);
		defensiveAbilityBox.parentUIObject = background;
		
		if(playerScript.team == 0) {
			defensiveAbilityBox.positionFromTopLeft ( offensiveAbilityBox.height / (background.height), 1f);
		} else {
			defensiveAbilityBox.positionFromTopRight ( offensiveAbilityBox.height / (background.height), 1f);
		}
		
		// Same numbering for the defensive icon: stored value plus one.
		defensiveAbilityBoxIcon = UIButton.create ( "classDefensiveIcon" + (GameStats.instance.GetStatValue(playerScript.playerID, ID_DEFENSIVE_ABILITY) + 1) +  ".png", "classDefensiveIcon" + (GameStats.instance.GetStatValue(playerScript.playerID, ID_DEFENSIVE_ABILITY) + 1) +  ".png", Screen.width, Screen.height);
		defensiveAbilityBoxIcon.setSize (sizeRef, sizeRef);
		defensiveAbilityBoxIcon.parentUIObject = defensiveAbilityBox;
		defensiveAbilityBoxIcon.pixelsFromCenter(0, 0);
		
		defensiveAbilityBars = UIButton.create ( "abilityGate.png", "abilityGate.png", Screen.width, Screen.height );
		defensiveAbilityBars.setSize (sizeRef, sizeRef);
		defensiveAbilityBars.parentUIObject = defensiveAbilityBox;
		defensiveAbilityBars.pixelsFromCenter(0, 0);
		defensiveAbilityBars.position -= Vector3.forward;
		defensiveAbilityBars.hidden = true;
		
		defensiveAbilityRedX = UIButton.create ( "abilityRedX.png", "abilityRedX.png", Screen.width, Screen.height );
		defensiveAbilityRedX.setSize (sizeRef, sizeRef);
		defensiveAbilityRedX.parentUIObject = defensiveAbilityBox;
		defensiveAbilityRedX.pixelsFromCenter(0, 0);
		defensiveAbilityRedX.position -= Vector3.forward * 2;
		defensiveAbilityRedX.hidden = true;
		
		//Status Icons -- Buffs
		statusMoveSpeedPowerupIcon = UIButton.create ( "Status_MoveSpeedPowerup.png", "Status_MoveSpeedPowerup.png", Screen.width, Screen.height);
		statusMoveSpeedPowerupIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusMoveSpeedPowerupIcon.parentUIObject = background;
		statusMoveSpeedPowerupIcon.hidden = true;
			
		statusThrowSpeedPowerupIcon = UIButton.create ( "Status_ThrowSpeedPowerup.png", "Status_ThrowSpeedPowerup.png", Screen.width, Screen.height);
		statusThrowSpeedPowerupIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusThrowSpeedPowerupIcon.parentUIObject = background;
		statusThrowSpeedPowerupIcon.hidden = true;
			
		statusDamagePowerupIcon = UIButton.create ( "Status_DamagePowerup.png", "Status_DamagePowerup.png", Screen.width, Screen.height);
		statusDamagePowerupIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusDamagePowerupIcon.parentUIObject = background;
		statusDamagePowerupIcon.hidden = true;
			
		statusEndurancePowerupIcon = UIButton.create ( "Status_EndurancePowerup.png", "Status_EndurancePowerup.png", Screen.width, Screen.height);
		statusEndurancePowerupIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusEndurancePowerupIcon.parentUIObject = background;
		statusEndurancePowerupIcon.hidden = true;
			
		statusImmortalIcon = UIButton.create ( "Status_Immortal.png", "Status_Immortal.png", Screen.width, Screen.height);
		statusImmortalIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusImmortalIcon.parentUIObject = background;
		statusImmortalIcon.hidden = true;
			
		statusJamIcon = UIButton.create ( "Status_Jam.png", "Status_Jam.png", Screen.width, Screen.height);
		statusJamIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusJamIcon.parentUIObject = background;
		statusJamIcon.hidden = true;
			
		statusShrinkIcon = UIButton.create ( "Status_Shrink.png", "Status_Shrink.png", Screen.width, Screen.height);
		statusShrinkIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusShrinkIcon.parentUIObject = background;
		statusShrinkIcon.hidden = true;
		
		//Status Icons -- Debuffs
		statusStunIcon = UIButton.create ( "Status_Stun.png", "Status_Stun.png", Screen.width, Screen.height);
		statusStunIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusStunIcon.parentUIObject = background;
		statusStunIcon.hidden = true;
			
		statusFrostIcon = UIButton.create ( "Status_Frost.png", "Status_Frost.png", Screen.width, Screen.height);
		statusFrostIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusFrostIcon.parentUIObject = background;
		statusFrostIcon.hidden = true;
			
		statusRewireIcon = UIButton.create ( "Status_Rewire.png", "Status_Rewire.png", Screen.width, Screen.height);
		statusRewireIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusRewireIcon.parentUIObject = background;
		statusRewireIcon.hidden = true;
			
		statusHomingBeaconIcon = UIButton.create ( "Status_Homing.png", "Status_Homing.png", Screen.width, Screen.height);
		statusHomingBeaconIcon.setSize( Screen.width * 0.018f, Screen.width * 0.018f );
		statusHomingBeaconIcon.parentUIObject = background;
		statusHomingBeaconIcon.hidden = true;
		
		// AI players never call HandleButtonEvent, so for them the menu would never open and its
		// elements are not built.
		if(GameStats.instance.liveUpgrades && !playerScript.isAI) {
			// Each player slot is a quarter of the screen high, and the space under the background
			// is halved into two rows. Example at 1920 by 1080: the background is 172.8 px, 0.16
			// of the height, and (0.25 − 0.16) × 0.5 = 0.045, so a row is about 48.6 px tall.
			float staticBoxHeight = (0.25f - background.height / Screen.height) * 0.5f;
			upgradeButton = UIButton.create( "button.png" , "buttonInvert.png" );
			// Row one holds the upgrade button (4 rows wide), the square stats box and the kills
			// box; row two holds the cost and credits boxes, 4.5 rows wide each. A y fraction of 1
			// is the background's bottom edge.
			upgradeButton.setSize(Screen.height * staticBoxHeight * 4, Screen.height * staticBoxHeight);
			upgradeButton.parentUIObject = background;
			
			if(playerScript.team == 0) {
				upgradeButton.positionFromTopLeft( 1f, 0);
			} else {
				upgradeButton.positionFromTopRight( 1f, 0);
			}
			
			// Fades to 0 over 0.1 s and hides; EnterPlayerUpgrades later brings every menu element
			// back to 0.5 alpha.
			upgradeButton.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			upgradeButton.hidden = true;
			
			// Text is 60% of its box's height; the label starts as "Damage" to match the cursor's
			// start.
			upgradeButtonText = textFont.addTextInstance("Damage", 0f, 0f, upgradeButton.height * 0.6f / TEXT_SIZE_Y, 0, Color.blue);
			upgradeButtonText.parentUIObject = upgradeButton;
			upgradeButtonText.positionCenter();
			upgradeButtonText.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			upgradeButtonText.hidden = true;
			
			currentStatsBox = UIButton.create( "boxTextureSquare.png" , "boxTextureSquare.png" );
			currentStatsBox.setSize(Screen.height * staticBoxHeight, Screen.height * staticBoxHeight);
			currentStatsBox.parentUIObject = background;
			
			if(playerScript.team == 0) {
				currentStatsBox.positionFromTopLeft( 1f, upgradeButton.width / background.width);
			} else {
				currentStatsBox.positionFromTopRight( 1f, upgradeButton.width / background.width);
			}
			
			currentStatsBox.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			currentStatsBox.hidden = true;
			
			// Shows the raw damage value from playerStats, matching the cursor's starting
			// position.
			currentStatsText = textFont.addTextInstance( "" + GameStats.instance.playerStats[playerScript.playerIndex, ID_DAMAGE], 0f, 0f, currentStatsBox.height * 0.6f / TEXT_SIZE_Y, 0, UpgradesUI.STAT_COLORS[ID_DAMAGE]);
			currentStatsText.parentUIObject = currentStatsBox;
			currentStatsText.positionCenter();
			currentStatsText.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			currentStatsText.hidden = true;
			
			costBox = UIButton.create( "boxTexture.png" , "boxTexture.png" );
			costBox.setSize(Screen.height * staticBoxHeight * 4.5f, Screen.height * staticBoxHeight);
			costBox.parentUIObject = background;
			
			if(playerScript.team == 0) {
				costBox.positionFromTopLeft( 1f + upgradeButton.height / background.height, 0);
			} else {
				costBox.positionFromTopRight( 1f + upgradeButton.height / background.height, 0);
			}
			
			costBox.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			costBox.hidden = true;
			
			// Cost of the damage upgrade, or "Cost: MAX" when its count has reached the maximum;
			// later refreshes write "MAXED" in that case instead.
			costText = textFont.addTextInstance( GameStats.instance.playerUpgrades[playerScript.playerIndex,ID_DAMAGE] < GameStats.instance.GetStatMaxUpgrades(ID_DAMAGE)? "Cost: " + GameStats.instance.GetStatUpgradeCost(ID_DAMAGE) : "Cost: MAX" , 0f, 0f, costBox.height * 0.6f / TEXT_SIZE_Y, 0, Color.red);
			costText.parentUIObject = costBox;
			costText.positionFromLeft( 0f, 0.04375f);				//2 standard char lengths.
			costText.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			costText.hidden = true;
			
			creditsBox = UIButton.create( "boxTexture.png" , "boxTexture.png" );
			creditsBox.setSize(Screen.height * staticBoxHeight * 4.5f, Screen.height * staticBoxHeight);
			creditsBox.parentUIObject = background;
			
			if(playerScript.team == 0) {
				creditsBox.positionFromTopLeft( 1f + upgradeButton.height / background.height, costBox.width / background.width);
			} else {
				creditsBox.positionFromTopRight( 1f + upgradeButton.height / background.height, costBox.width / background.width);
			}
			
			creditsBox.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			creditsBox.hidden = true;
			
			creditsText = textFont.addTextInstance( "Credits: " + GameStats.instance.points[playerScript.playerID] , 0f, 0f, creditsBox.height * 0.6f / TEXT_SIZE_Y, 0);
			
			// Credits turn dark green when the selected upgrade is maxed or affordable and red
			// otherwise; UpdateUpgradesUI applies the same rule on every cursor move.
			if(GameStats.instance.playerUpgrades[playerScript.playerIndex,ID_DAMAGE] >= GameStats.instance.GetStatMaxUpgrades(ID_DAMAGE) ||
				GameStats.instance.points[playerScript.playerID] >= GameStats.instance.GetStatUpgradeCost(ID_DAMAGE)) {
				creditsText.color = new Color(0, 0.5f, 0);				//Dark green.
			} else {
				creditsText.color = Color.red;
			}
			
			creditsText.parentUIObject = creditsBox;
			creditsText.positionFromLeft( 0f, 0.04375f);				//2 standard char lengths.
			creditsText.alphaTo(0.1f, 0f, Easing.Linear.easeInOut);
			creditsText.hidden = true;
			
			stockLivesBox = UIButton.create( "boxTexture.png" , "boxTexture.png" );
			stockLivesBox.setSize(Screen.height * staticBoxHeight * 4.5f, Screen.height * staticBoxHeight);
			stockLivesBox.parentUIObject = background;
			
			if(playerScript.team == 0) {
				stockLivesBox.positionFromTopLeft( 1f, (upgradeButton.width + currentStatsBox.width) / background.width);
			} else {
				stockLivesBox.positionFromTopRight( 1f, (upgradeButton.width + currentStatsBox.width) / background.width);
			}
			
			// In stock rounds the label says Lives and shows roundDuration after the slash;
			// otherwise it starts at 0/0 deaths.
			stockLivesBoxText = textFont.addTextInstance( "Kills/" + (GameStats.instance.roundType == GameStats.RoundType.STOCK? "Lives :: 0/" + GameStats.instance.roundDuration : "Deaths :: 0/0") , 0f, 0f, stockLivesBox.height * 0.6f / TEXT_SIZE_Y, 0);
			
			stockLivesBoxText.parentUIObject = stockLivesBox;
			stockLivesBoxText.positionFromLeft( 0f, 0.04375f);				//2 standard char lengths.
			
			// Colours the text per letter; UpdateKD rebuilds them when the colour count differs
			// from its new text's length.
			UpdateKDColors();
		} else {
			stockLivesBox = UIButton.create( "boxTexture.png" , "boxTexture.png" );
			// Without the menu there is one row, 0.235 of the screen height minus the background's
			// share, and the kills box is 4.5 times that wide.
			stockLivesBox.setSize(Screen.height * (0.235f - background.height / Screen.height) * 4.5f, Screen.height * (0.235f - background.height / Screen.height));
			stockLivesBox.parentUIObject = background;
			
			if(playerScript.team == 0) {
				stockLivesBox.positionFromTopLeft( 1f, 0f);
			} else {
				stockLivesBox.positionFromTopRight( 1f, 0f);
			}
			
			stockLivesBoxText = textFont.addTextInstance( "Kills/" + (GameStats.instance.roundType == GameStats.RoundType.STOCK? "Lives :: 0/" + GameStats.instance.roundDuration : "Deaths :: 0/0") , 0f, 0f, stockLivesBox.height * 0.6f / TEXT_SIZE_Y, 0);
			
			stockLivesBoxText.parentUIObject = stockLivesBox;
			stockLivesBoxText.positionFromLeft( 0f, 0.04375f);				//2 standard char lengths.
			
			UpdateKDColors();
		}
	}
	
	void Update () {
		// Buttons are read before the timeScale check, so toggles still work with time stopped,
		// though HandleButtonEvent ignores input while GameMenuUI reports a pause.
		if(!playerScript.isAI) {
			HandleButtonEvent();
		}
		
		// Returning here freezes stick navigation, both cooldown bars and the health animation
		// while time is stopped.
		if(Time.timeScale == 0) {
			return;
		}
		
		if(inUpgrades) {
			VerticalInputCheck();
		}
		
		DefensiveCooldown();
		OffensiveCooldown();
		UpdateHealth();
	}
	
	void LateUpdate() {
		// Clearing it here keeps justLeftUpgrades true for the rest of the frame in which the menu
		// closed, so InAMenu still reports a menu to anything that asks during that frame.
		justLeftUpgrades = false;
	}
	
	void HandleButtonEvent() {
		if(!GameMenuUI.instance.IsPaused())	{
			// Y toggles the menu; A only closes it, and only while it is open. Both are ignored
			// unless live upgrades are on, which also means the menu elements exist.
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_Y, playerScript.ouyaPlayer) || (inUpgrades && OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_A, playerScript.ouyaPlayer))) {
				if(GameStats.instance.liveUpgrades) {
					if(!inUpgrades) {
						EnterPlayerUpgrades();
					} else {
						ExitPlayerUpgrades();
					}
				}
			}
			
			// O buys the upgrade under the cursor, and only while the menu is open.
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, playerScript.ouyaPlayer) && inUpgrades) {
				Forward();
			}
		}
	}
	#endregion
	
	#region User Input
	
	void VerticalInputCheck() {
		// Up past 0.2 moves the cursor up, down past −0.2 moves it down. Example: holding up moves
		// once at once, again after 0.3 s, then about every 0.1 s, with frame length setting the
		// exact step. Going straight from up to down without passing the dead zone keeps the held
		// state, so the first down move waits for the running delay.
		if(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_Y, playerScript.ouyaPlayer) > 0.2f) {
			if(!leftStickVerticalInput) {
				LSVInputDelay = retriggerDelay;
				leftStickVerticalInput = true;
				MoveUp();
			} else if(LSVInputDelay <= 0) {
				LSVInputDelay = scrollDelay;
				MoveUp();
			} else {
				// When the countdown reaches 0 or below, the next held frame moves and reloads
				// scrollDelay.
				LSVInputDelay -= Time.deltaTime;
			}
			
		} else if(OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_Y, playerScript.ouyaPlayer) < -0.2f) {
			if(!leftStickVerticalInput) {
				LSVInputDelay = retriggerDelay;
				leftStickVerticalInput = true;
				MoveDown();
			} else if(LSVInputDelay <= 0) {
				LSVInputDelay = scrollDelay;
				MoveDown();
			} else {
				LSVInputDelay -= Time.deltaTime;
			}
		} else {
			// Inside the ±0.2 dead zone the held state resets, so the next push moves immediately.
			leftStickVerticalInput = false;
		}
	}
	
	#endregion
	
	#region Kill Listeners
	/// <summary>
	/// Public entry for a scored kill; the counter text updates at once.
	/// </summary>
	public void IncrementKills() {
		numKills++;
		UpdateKD();
	}
	
	/// <summary>
	/// Stock rounds pair kills with playerScript.stockLives, other rounds with numDeaths; colours
	/// are rebuilt before the new text is assigned, whenever their count differs from its length.
	/// </summary>
	void UpdateKD() {
		string text = string.Empty;
		
		if(GameStats.instance.roundType == GameStats.RoundType.STOCK) {
			text = "Kills/Lives :: " + numKills + "/" + playerScript.stockLives;
		} else {
			text = "Kills/Deaths :: " + numKills + "/" + numDeaths;
		}
		
		if(stockLivesBoxTextColors.Count != text.Length) {
			UpdateKDColors();
		}
		
		stockLivesBoxText.text = text;
	}
	
	void UpdateKDColors() {
		// Reads the text currently in the box, which when called from UpdateKD is still the
		// previous string; at 20 characters or more the scale drops from 60% to 50% of the box
		// height. Example: "Kills/Deaths :: 10/3" has exactly 20 characters.
		if(stockLivesBoxText.text.Length >= 20) {
			stockLivesBoxText.scale = Vector3.one * (stockLivesBox.height * 0.5f) / TEXT_SIZE_Y;
		}
		
		// Entries go in text order: five green for "Kills", black for the slash, five red for
		// "Lives" plus a sixth for "Deaths", two black, green per digit of numKills, black for the
		// slash, then red per digit of the lives or deaths count. Example: a stock round with 3
		// kills and 10 lives gives 6 + 5 + 2 + 1 + 1 + 2 = 17 entries.
		stockLivesBoxTextColors.Clear();
		
		//"Kills/"
		stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		stockLivesBoxTextColors.Add( Color.black );
		
		//"Lives :: "
		stockLivesBoxTextColors.Add( Color.red );
		stockLivesBoxTextColors.Add( Color.red );
		stockLivesBoxTextColors.Add( Color.red );
		stockLivesBoxTextColors.Add( Color.red );
		stockLivesBoxTextColors.Add( Color.red );
		
		//"Deaths :: "
		if(GameStats.instance.roundType != GameStats.RoundType.STOCK) {
			stockLivesBoxTextColors.Add( Color.red );
		}
		
		stockLivesBoxTextColors.Add( Color.black );
		stockLivesBoxTextColors.Add( Color.black );
		
		//"Kills"
		for(int i = numKills.ToString().Length; i > 0; i--) {
			stockLivesBoxTextColors.Add( new Color(0, 0.5f, 0) );
		}
		
		stockLivesBoxTextColors.Add( Color.black );
		
		//"Lives" or "Deaths"
		if(GameStats.instance.roundType != GameStats.RoundType.STOCK) {
			for(int i = numDeaths.ToString().Length; i > 0; i--) {
				stockLivesBoxTextColors.Add( Color.red );
			}
		} else {
			for(int i = playerScript.stockLives.ToString().Length; i > 0; i--) {
				stockLivesBoxTextColors.Add( Color.red );
			}
		}
		
		// The ArrayList holds boxed Colors; ToArray with typeof(Color) turns them into the Color[]
		// the per-letter setter takes.
		stockLivesBoxText.setColorPerLetter(stockLivesBoxTextColors.ToArray(typeof(Color)) as Color[]);
	}
	
	#endregion
	
	#region Interface for GameMenuUI.cs
	
	/// <summary>
	/// True while paused, while the upgrade menu is open, and for the frame in which it closed.
	/// </summary>
	public bool InAMenu() {
		return (GameMenuUI.instance.IsPaused() || inUpgrades || justLeftUpgrades);
	}
	
	#endregion
	
	#region Health Setters
	
	/// <summary>
	/// Grows the health nodes for a new maximum and also overwrites the stored target health with
	/// it; equal values return at once. With update true the three bars move unless old and new
	/// health fall in the same block of six by integer division. Example: 8 to 10 gives 1 and 1, no
	/// move; 10 to 13 gives 1 and 2, so the bars move.
	/// </summary>
	public void SetNewMaxHealth(int health, bool update = false) {
		if(this.health == health) {
			return;
		}
		
		if(update) {
			if((int)this.health / 6 == health / 6) {
				update = false;
			}
		}
		
		this.health = health;
		
		// Above 12 the red tier is a full 12 nodes in two rows, since it only ever shows health up
		// to 12.
		if(health > 12) {
			UIProgressBar[] newArray = new UIProgressBar[12];
			
			// Existing nodes are kept by index and only the missing tail is created, so earlier
			// nodes keep their fill and position.
			for(int i = 0; redHealthBars != null && i < redHealthBars.Length; i++) {
				newArray[i] = redHealthBars[i];
			}
			
			for(int i = (redHealthBars == null)? 0 : redHealthBars.Length; i < 12; i++) {
				newArray[i] = UIProgressBar.create( "healthNode.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
				newArray[i].resizeTextureOnChange = true;
				newArray[i].setSize(newArray[i].width, Screen.width * 0.009f);
				newArray[i].scale = new Vector3(Screen.width * 0.018f / 32, 1, 1);
				newArray[i].value = 1;
				newArray[i].parentUIObject = background;
				
				if(playerScript.team == 0) {
					// Node grid: row r = i / 6 sits at 0.1 × (0.9 + 1.2r) of the background
					// height, column c = i % 6 at 0.0526 × (1 + 3c) from the team's edge, or
					// 0.0526 × (3 + 3c) for right-anchored panels. Example: i = 7 is row 1 at 0.21
					// and, for team 0, column 1 at about 0.21.
					newArray[i].positionFromTopLeft( 0.1f * (0.9f + 1.2f * (i/6)), 0.0526f * (1 + 3 * (i%6)));
				} else {
					newArray[i].positionFromTopRight( 0.1f * (0.9f + 1.2f * (i/6)), 0.0526f * (3 + 3 * (i%6)));
				}
				
				// New red nodes start empty in this branch.
				newArray[i].value = 0;
				newArray[i].position -= Vector3.forward;
			}
			
			redHealthBars = newArray;
			
			// Above 120 the blue tier is likewise a full 12 nodes covering up to 120, and green
			// gets ceil(health / 100) nodes; otherwise blue gets ceil(health / 10). Example: max
			// 350 makes 4 green nodes, max 45 makes 5 blue.
			if(health > 120) {
				UIProgressBar[] newBlueArray = new UIProgressBar[12];
				
				for(int i = 0; blueHealthBars != null && i < blueHealthBars.Length; i++) {
					newBlueArray[i] = blueHealthBars[i];
				}
				
				for(int i = (blueHealthBars == null)? 0 : blueHealthBars.Length; i < 12; i++) {
					newBlueArray[i] = UIProgressBar.create( "blueHealthNode.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
					newBlueArray[i].resizeTextureOnChange = true;
					newBlueArray[i].setSize(newBlueArray[i].width, Screen.width * 0.009f);
					newBlueArray[i].scale = new Vector3(Screen.width * 0.018f / 32, 1, 1);
					newBlueArray[i].value = 1;
					newBlueArray[i].parentUIObject = background;
					
					if(playerScript.team == 0) {
						newBlueArray[i].positionFromTopLeft( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (1 + 3 * (i%6)));
					} else {
						newBlueArray[i].positionFromTopRight( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (3 + 3 * (i%6)));
					}
					
					newBlueArray[i].value = 0;
					newBlueArray[i].position -= Vector3.forward;
				}
				
				blueHealthBars = newBlueArray;
				
				UIProgressBar[] newGreenArray = new UIProgressBar[Mathf.CeilToInt(health / 100f)];
				
				for(int i = 0; greenHealthBars != null && i < greenHealthBars.Length; i++) {
					newGreenArray[i] = greenHealthBars[i];
				}
				
				for(int i = (greenHealthBars == null)? 0 : greenHealthBars.Length; i < newGreenArray.Length; i++) {
					newGreenArray[i] = UIProgressBar.create( "greenHealthNode.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
					newGreenArray[i].resizeTextureOnChange = true;
					newGreenArray[i].setSize(newGreenArray[i].width, Screen.width * 0.009f);
					newGreenArray[i].scale = new Vector3(Screen.width * 0.018f / 32, 1, 1);
					newGreenArray[i].value = 1;
					newGreenArray[i].parentUIObject = background;
					
					if(playerScript.team == 0) {
						newGreenArray[i].positionFromTopLeft( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (1 + 3 * (i%6)));
					} else {
						newGreenArray[i].positionFromTopRight( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (3 + 3 * (i%6)));
					}
					
					// Node i covers 100i to 100i + 100: full if shownHealth is past its top,
					// fractional inside it, empty below. Example: shownHealth 250 fills nodes 0
					// and 1, sets node 2 to 0.5 and leaves node 3 empty.
					newGreenArray[i].value = (((i + 1) * 100) < shownHealth)? 1 : ((i * 100) < shownHealth)? (shownHealth - (i * 100)) / 100 : 0;
					newGreenArray[i].position -= Vector3.forward;
				}
				
				greenHealthBars = newGreenArray;
			} else {
				UIProgressBar[] newBlueArray = new UIProgressBar[Mathf.CeilToInt(health / 10f)];
				
				for(int i = 0; blueHealthBars != null && i < blueHealthBars.Length; i++) {
					newBlueArray[i] = blueHealthBars[i];
				}
				
				for(int i = (blueHealthBars == null)? 0 : blueHealthBars.Length; i < newBlueArray.Length; i++) {
					newBlueArray[i] = UIProgressBar.create( "blueHealthNode.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
					newBlueArray[i].resizeTextureOnChange = true;
					newBlueArray[i].setSize(newBlueArray[i].width, Screen.width * 0.009f);
					newBlueArray[i].scale = new Vector3(Screen.width * 0.018f / 32, 1, 1);
					newBlueArray[i].value = 1;
					newBlueArray[i].parentUIObject = background;
					
					if(playerScript.team == 0) {
						newBlueArray[i].positionFromTopLeft( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (1 + 3 * (i%6)));
					} else {
						newBlueArray[i].positionFromTopRight( 0.1f * (0.9f + 1.2f * (i/6)) , 0.0526f * (3 + 3 * (i%6)));
					}
					
					// Same rule per 10: shownHealth 35 fills nodes 0 to 2 and sets node 3 to 0.5.
					newBlueArray[i].value = (((i + 1) * 10) < shownHealth)? 1 : ((i * 10) < shownHealth)? (shownHealth - (i * 10)) / 10 : 0;
					newBlueArray[i].position -= Vector3.forward;
				}
				
				blueHealthBars = newBlueArray;
			}
		} else {
			// At 12 or less there is one red node per health point.
			UIProgressBar[] newArray = new UIProgressBar[Mathf.CeilToInt(health / 1f)];
			
			for(int i = 0; redHealthBars != null && i < redHealthBars.Length; i++) {
				newArray[i] = redHealthBars[i];
			}
			
			for(int i = (redHealthBars == null)? 0 : redHealthBars.Length; i < newArray.Length; i++) {
				newArray[i] = UIProgressBar.create( "healthNode.png" , 0, 0, playerScript.team != 0);				//The last argument sets the direction of the progress bar.
				newArray[i].resizeTextureOnChange = true;
				newArray[i].setSize(newArray[i].width, Screen.width * 0.009f);
				newArray[i].scale = new Vector3(Screen.width * 0.018f / 32, 1, 1);
				newArray[i].value = 1;
				newArray[i].parentUIObject = background;
				
				if(playerScript.team == 0) {
					newArray[i].positionFromTopLeft( 0.1f * (0.9f + 1.2f * (i/6)), 0.0526f * (1 + 3 * (i%6)));
				} else {
					newArray[i].positionFromTopRight( 0.1f * (0.9f + 1.2f * (i/6)), 0.0526f * (3 + 3 * (i%6)));
				}
				
				// Same rule per single point: shownHealth 4.5 fills nodes 0 to 3 and sets node 4
				// to 0.5.
				newArray[i].value = (((i + 1) * 1) < shownHealth)? 1 : ((i * 1) < shownHealth)? (shownHealth - (i * 1)) / 1 : 0;
				newArray[i].position -= Vector3.forward;
			}
			
			redHealthBars = newArray;
		}
		
		// Repositions the bars with the same row formula as Start, using the new red node count.
		if(update) {
			if(playerScript.team == 0) {
				staminaBar.positionFromTopLeft( 0.21f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (staminaBar.rightToLeft? staminaBar.width / background.width : 0));
				defensiveBar.positionFromTopLeft( 0.33f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (defensiveBar.rightToLeft? defensiveBar.width / background.width : 0));
				offensiveBar.positionFromTopLeft( 0.45f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (offensiveBar.rightToLeft? offensiveBar.width / background.width : 0));
			} else {
				staminaBar.positionFromTopRight( 0.21f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (staminaBar.rightToLeft? staminaBar.width / background.width : 0));
				defensiveBar.positionFromTopRight( 0.33f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (defensiveBar.rightToLeft? defensiveBar.width / background.width : 0));
				offensiveBar.positionFromTopRight( 0.45f + Mathf.FloorToInt((redHealthBars.Length-1) / 6) * 0.12f , 0.0526f - (offensiveBar.rightToLeft? offensiveBar.width / background.width : 0));
			}
		}
	}
	
	public void HighlightStamina(bool val) {
		// The assignment inside the comparison stores val after the old value is read, so a fade
		// starts only on a change: on fades to 0.5 alpha over 0.25 s, off fades to 0.15 over 0.5 s
		// with a further 0.25 argument.
		if(staminaBarHighlight != (staminaBarHighlight = val)) {
			if(staminaBarHighlight) {
				staminaBar.alphaTo(0.25f, 0.5f, Easing.Linear.easeInOut);
			} else {
				staminaBar.alphaTo(0.5f, 0.15f, Easing.Linear.easeInOut, 0.25f);
			}
		}
	}
	
	public void HighlightDefensive(bool val) {
		// The ability box's highlight follows the bar's, and gets its own change check.
		HighlightDefensiveIcon(val);
		
		if(defensiveBarHighlight != (defensiveBarHighlight = val)) {
			if(defensiveBarHighlight) {
				defensiveBar.alphaTo(0.25f, 0.5f, Easing.Linear.easeInOut);
			} else {
				defensiveBar.alphaTo(0.5f, 0.15f, Easing.Linear.easeInOut, 0.25f);
			}
		}
	}
	
	public void HighlightDefensiveIcon(bool val) {
		if(defensiveIconHighlight != (defensiveIconHighlight = val)) {
			if(defensiveIconHighlight) {
				defensiveAbilityBox.alphaTo(0.25f, 0.5f, Easing.Linear.easeInOut);
			} else {
				defensiveAbilityBox.alphaTo(0.5f, 0.15f, Easing.Linear.easeInOut, 0.25f);
			}
		}
	}
	
	public void HighlightOffensive(bool val) {
		HighlightOffensiveIcon(val);
		
		if(offensiveBarHighlight != (offensiveBarHighlight = val)) {
			if(offensiveBarHighlight) {
				offensiveBar.alphaTo(0.25f, 0.5f, Easing.Linear.easeInOut);
			} else {
				offensiveBar.alphaTo(0.5f, 0.15f, Easing.Linear.easeInOut, 0.25f);
			}
		}
	}
	
	public void HighlightOffensiveIcon(bool val) {
		if(offensiveIconHighlight != (offensiveIconHighlight = val)) {
			if(offensiveIconHighlight) {
				offensiveAbilityBox.alphaTo(0.25f, 0.5f, Easing.Linear.easeInOut);
			} else {
				offensiveAbilityBox.alphaTo(0.5f, 0.15f, Easing.Linear.easeInOut, 0.25f);
			}
		}
	}
	
	/// <summary>
	/// Each status setter shows or hides one icon and repacks its group: buff setters repack buffs,
	/// debuff setters repack debuffs.
	/// </summary>
	public void SetStatus_MoveSpeedPowerup(bool enabled) {
		statusMoveSpeedPowerupIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_ThrowSpeedPowerup(bool enabled) {
		statusThrowSpeedPowerupIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_DamagePowerup(bool enabled) {
		statusDamagePowerupIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_EndurancePowerup(bool enabled) {
		statusEndurancePowerupIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_Immortal(bool enabled) {
		statusImmortalIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_Jam(bool enabled) {
		statusJamIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_Shrink(bool enabled) {
		statusShrinkIcon.hidden = !enabled;
		RealignBuffIcons();
	}
	
	public void SetStatus_Stun(bool enabled) {
		statusStunIcon.hidden = !enabled;
		RealignDebuffIcons();
	}
	
	public void SetStatus_Frost(bool enabled) {
		statusFrostIcon.hidden = !enabled;
		RealignDebuffIcons();
	}
	
	public void SetStatus_Rewire(bool enabled) {
		statusRewireIcon.hidden = !enabled;
		RealignDebuffIcons();
	}
	
	public void SetStatus_Homing(bool enabled) {
		statusHomingBeaconIcon.hidden = !enabled;
		RealignDebuffIcons();
	}
	
	/// <summary>
	/// Visible buffs are laid out in a fixed order along the bottom of the panel from the team's
	/// own edge: slot k at 0.05 + 0.1k across and 0.1 up. Example: with only Damage and Shrink
	/// visible, Damage takes 0.05 and Shrink 0.15. Hidden icons are skipped and keep their old
	/// position.
	/// </summary>
	void RealignBuffIcons() {
		int length = 0;
		
		if(!statusMoveSpeedPowerupIcon.hidden) {
			if(playerScript.team == 0) {
				statusMoveSpeedPowerupIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusMoveSpeedPowerupIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusThrowSpeedPowerupIcon.hidden) {
			if(playerScript.team == 0) {
				statusThrowSpeedPowerupIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusThrowSpeedPowerupIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusDamagePowerupIcon.hidden) {
			if(playerScript.team == 0) {
				statusDamagePowerupIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusDamagePowerupIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusEndurancePowerupIcon.hidden) {
			if(playerScript.team == 0) {
				statusEndurancePowerupIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusEndurancePowerupIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusImmortalIcon.hidden) {
			if(playerScript.team == 0) {
				statusImmortalIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusImmortalIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusJamIcon.hidden) {
			if(playerScript.team == 0) {
				statusJamIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusJamIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusShrinkIcon.hidden) {
			if(playerScript.team == 0) {
				statusShrinkIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length));
			} else {
				statusShrinkIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			}
		}
	}
	
	/// <summary>
	/// Debuffs use the same slot rule from the opposite bottom corner, so buffs and debuffs fill
	/// from opposite sides.
	/// </summary>
	void RealignDebuffIcons() {
		int length = 0;
		
		if(!statusStunIcon.hidden) {
			if(playerScript.team == 0) {
				statusStunIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusStunIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusFrostIcon.hidden) {
			if(playerScript.team == 0) {
				statusFrostIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusFrostIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusRewireIcon.hidden) {
			if(playerScript.team == 0) {
				statusRewireIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length++));
			} else {
				statusRewireIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			}
		}
		
		if(!statusHomingBeaconIcon.hidden) {
			if(playerScript.team == 0) {
				statusHomingBeaconIcon.positionFromBottomRight(0.1f, 0.05f + (0.1f * length));
			} else {
				statusHomingBeaconIcon.positionFromBottomLeft(0.1f, 0.05f + (0.1f * length++));
			}
		}
	}
	
	#endregion
	
	#region Player Upgrade Control
	/// <summary>
	/// Shows every menu element, fades it to 0.5 alpha over 0.5 s and stops the player's movement
	/// until ExitPlayerUpgrades. No text is refreshed, so the menu reopens on the last cursor
	/// position.
	/// </summary>
	void EnterPlayerUpgrades() {
		inUpgrades = true;
		
		costBox.hidden = false;
		costBox.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		costText.hidden = false;
		costText.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		creditsBox.hidden = false;
		creditsBox.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		creditsText.hidden = false;
		creditsText.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		upgradeButtonText.hidden = false;
		upgradeButtonText.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		upgradeButton.hidden = false;
		upgradeButton.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		currentStatsBox.hidden = false;
		currentStatsBox.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		currentStatsText.hidden = false;
		currentStatsText.alphaTo(0.5f, 0.5f, Easing.Linear.easeInOut);
		
		playerScript.StopMovement();
	}
	
	void ExitPlayerUpgrades() {
		inUpgrades = false;
		
		// Each element fades to 0 over 0.5 s and is hidden in the fade's completion callback.
		costBox.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			costBox.hidden = true;
		};
		
		costText.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			costText.hidden = true;
		};
		
		creditsBox.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			creditsBox.hidden = true;
		};
		
		creditsText.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			creditsText.hidden = true;
		};
		
		upgradeButtonText.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			upgradeButtonText.hidden = true;
		};
		
		upgradeButton.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			upgradeButton.hidden = true;
		};
		
		currentStatsBox.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			currentStatsBox.hidden = true;
		};
		
		currentStatsText.alphaTo(0.5f, 0f, Easing.Linear.easeInOut).onComplete = delegate() {
			currentStatsText.hidden = true;
		};
		
		// Movement resumes at once, and justLeftUpgrades makes InAMenu stay true for the rest of
		// this frame.
		playerScript.StartMovement();
		justLeftUpgrades = true;
	}
	#endregion
	
	/// <summary>
	/// creditsText exists only for human players with live upgrades, hence the null check; only the
	/// text changes, not its colour.
	/// </summary>
	public void SetCredits(int newVal) { 
		if(creditsText != null) {
			creditsText.text = "Credits: " + newVal;
		}
	}
	
	/// <summary>
	/// Wraps from ID_OFFENSIVE_ABILITY back to ID_DAMAGE, then refreshes the menu for the new stat.
	/// </summary>
	void MoveDown() {
		if(currentCursorTarget == ID_OFFENSIVE_ABILITY) {
			currentCursorTarget = ID_DAMAGE;
		} else {
			currentCursorTarget++;
		}
		
		UpdateUpgradesUI();
	}
	
	/// <summary>
	/// Wraps from ID_DAMAGE to ID_OFFENSIVE_ABILITY, then refreshes the menu for the new stat.
	/// </summary>
	void MoveUp() {
		if(currentCursorTarget == ID_DAMAGE) {
			currentCursorTarget = ID_OFFENSIVE_ABILITY;
		} else {
			currentCursorTarget--;
		}
		
		UpdateUpgradesUI();
	}
	
	/// <summary>
	/// Buys one level of the upgrade under the cursor. Nothing happens when points are below the
	/// cost or the count is at its maximum; otherwise the label flashes red for 0.2 s, the cost
	/// comes out of points and the count rises by one.
	/// </summary>
	void Forward() {
		bool insideRange = true;
		bool maxedOut = false;
		int upgradeToImprove = currentCursorTarget;
		
		if(upgradeToImprove >= ID_DAMAGE && upgradeToImprove <= ID_OFFENSIVE_ABILITY) {
			if(GameStats.instance.points[playerScript.playerID] < GameStats.instance.GetStatUpgradeCost(upgradeToImprove) ||
				GameStats.instance.playerUpgrades[playerScript.playerIndex, upgradeToImprove] >= GameStats.instance.GetStatMaxUpgrades(upgradeToImprove)) {
				maxedOut = true;										//No notification, but you will not be able to upgrade this.
			} else {
				StartCoroutine(BlinkColor(upgradeButtonText, UpgradesUI.STAT_COLORS[upgradeToImprove], Color.red));
				// The cost is read before the count rises, so the price paid matches the one that
				// was checked.
				GameStats.instance.points[playerScript.playerID] -= GameStats.instance.GetStatUpgradeCost(upgradeToImprove);
				GameStats.instance.playerUpgrades[playerScript.playerIndex, upgradeToImprove]++;
				
				// The first five IDs are numeric stats that gain GetStatUpgradeAmount per level;
				// the two abilities keep their ability number in playerStats instead, and their
				// shown value is a cooldown.
				if(upgradeToImprove == ID_DAMAGE || upgradeToImprove == ID_THROW_SPEED || upgradeToImprove == ID_SPRINT || upgradeToImprove == ID_MOVE_SPEED || upgradeToImprove == ID_HEALTH) {
					//Point based Upgrades.
					//First make sure to add the value to the stats before calling GetStatValue.
					GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove] += GameStats.instance.GetStatUpgradeAmount(upgradeToImprove);
					currentStatsText.text = "" + GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove];
				} else if(upgradeToImprove == ID_DEFENSIVE_ABILITY) {
					// Shown cooldown is the chosen ability's base cooldown minus its per-level
					// reduction times the level count. Example: base 10, reduction 1.5 and 2
					// levels show 7.
					currentStatsText.text = "" + (UpgradesUI.DEFENSIVE_ABILITY_COOLDOWNS[GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove]] - UpgradesUI.DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove]] * GameStats.instance.playerUpgrades[playerScript.playerIndex, upgradeToImprove]);
				} else if(upgradeToImprove == ID_OFFENSIVE_ABILITY) {
					currentStatsText.text = "" + (UpgradesUI.OFFENSIVE_ABILITY_COOLDOWNS[GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove]] - UpgradesUI.OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[GameStats.instance.playerStats[playerScript.playerIndex, upgradeToImprove]] * GameStats.instance.playerUpgrades[playerScript.playerIndex, upgradeToImprove]);
				}
				
				creditsText.text = "Credits: " + GameStats.instance.points[playerScript.playerID];
				
				// After a purchase the cost reads "MAXED" at the limit; otherwise it turns red if
				// the next level is no longer affordable.
				if(GameStats.instance.playerUpgrades[playerScript.playerIndex, upgradeToImprove] >= GameStats.instance.GetStatMaxUpgrades(upgradeToImprove)) {
					costText.text = "MAXED";
				} else if(GameStats.instance.points[playerScript.playerID] < GameStats.instance.GetStatUpgradeCost(upgradeToImprove)) {
					costText.color = Color.red;
				}
			}
		} else {
			insideRange = false;
		}
	}
	
	/// <summary>
	/// Refreshes the menu for the cursor's stat: value, credits colour, cost or "MAXED", label
	/// colour and name. The two ability cases overwrite the value with the same cooldown formula
	/// Forward uses.
	/// </summary>
	void UpdateUpgradesUI() {
		currentStatsText.text = "" + GameStats.instance.GetStatValue(playerScript.playerID, currentCursorTarget);
		if(GameStats.instance.GetUpgradeValue(playerScript.playerID, currentCursorTarget) >= GameStats.instance.GetStatMaxUpgrades(currentCursorTarget) ||
			GameStats.instance.points[playerScript.playerID] >= GameStats.instance.GetStatUpgradeCost(currentCursorTarget)) {
			creditsText.color = new Color(0, 0.5f, 0);				//Dark green.
		} else {
			creditsText.color = Color.red;
		}
		
		costText.text = (GameStats.instance.GetUpgradeValue(playerScript.playerID, currentCursorTarget) >= GameStats.instance.GetStatMaxUpgrades(currentCursorTarget))? "MAXED" : "Cost: " + GameStats.instance.GetStatUpgradeCost(currentCursorTarget);
		// Label colour comes from UpgradesUI.STAT_COLORS for the cursor, the colour Forward's
		// blink returns to.
		upgradeButtonText.color = UpgradesUI.STAT_COLORS[currentCursorTarget];
		
		switch(currentCursorTarget) {
			case ID_DAMAGE: {
				upgradeButtonText.text = "Damage";
				break;
			}
			
			case ID_THROW_SPEED: {
				upgradeButtonText.text = "Throw Speed";
				break;
			}
			
			case ID_SPRINT: {
				upgradeButtonText.text = "Sprint";
				break;
			}
			
			case ID_MOVE_SPEED: {
				upgradeButtonText.text = "Move Speed";
				break;
			}
			
			case ID_HEALTH: {
				upgradeButtonText.text = "Health";
				break;
			}
			
			case ID_DEFENSIVE_ABILITY: {
				upgradeButtonText.text = "Defensive Ability";
				currentStatsText.text = "" + (UpgradesUI.DEFENSIVE_ABILITY_COOLDOWNS[GameStats.instance.GetStatValue(playerScript.playerID, currentCursorTarget)] - UpgradesUI.DEFENSIVE_ABILITY_COOLDOWN_REDUCTION[GameStats.instance.playerStats[playerScript.playerIndex, currentCursorTarget]] * GameStats.instance.playerUpgrades[playerScript.playerIndex, currentCursorTarget]);
				break;
			}
			
			case ID_OFFENSIVE_ABILITY: {
				upgradeButtonText.text = "Offensive Ability";
				currentStatsText.text = "" + (UpgradesUI.OFFENSIVE_ABILITY_COOLDOWNS[GameStats.instance.GetStatValue(playerScript.playerID, currentCursorTarget)] - UpgradesUI.OFFENSIVE_ABILITY_COOLDOWN_REDUCTION[GameStats.instance.playerStats[playerScript.playerIndex, currentCursorTarget]] * GameStats.instance.playerUpgrades[playerScript.playerIndex, currentCursorTarget]);
				break;
			}
		}
	}
	
	/// <summary>
	/// Overload that captures obj's current colour as the one to restore.
	/// </summary>
	IEnumerator BlinkColor(UIObject obj, Color targetColor) {
		return BlinkColor(obj, obj.color, targetColor);
	}
	
	/// <summary>
	/// Sets targetColor, waits 0.2 s of scaled time, then restores startColor.
	/// </summary>
	IEnumerator BlinkColor(UIObject obj, Color startColor, Color targetColor) {
		obj.color = targetColor;
		
		yield return new WaitForSeconds(0.2f);
		
		obj.color = startColor;
	}
	
	/// <summary>
	/// Steps the defensive bar in one of three modes. A drain comes first: the bar empties over the
	/// drain duration, then everything resets to 0 and particles stop. Otherwise an active silence
	/// pauses recharge and counts down unless perpetual; when it ends the gate hides and a
	/// completed cooldown is highlighted. Otherwise the cooldown counts up to its target and
	/// highlights when it gets there.
	/// </summary>
	void DefensiveCooldown() {
		if(drainingDefensiveBar) {
			defensiveCooldown -= Time.deltaTime;
			if(defensiveCooldown > 0) {
				// Example: a 4 s drain shows 0.75 after 1 s.
				defensiveBar.value = defensiveCooldown / defensiveCooldownTarget;
			} else {
				defensiveBar.value = 0;
				defensiveCooldown = 0;
				defensiveCooldownTarget = 0;
				drainingDefensiveBar = false;
				defensiveBarParticleHandler.rp.on = false;
			}
			
			// Keeps the emitter at the bar's end as its width shrinks.
			defensiveBarParticleHandler.rp.positionOffset = new Vector3( defensiveBar.width, -defensiveBar.height * 0.5f, -5f);
		} else {
			if(defensiveSilence > 0) {
				if(!perpetualDefensiveSilence) {
					defensiveSilence -= Time.deltaTime;
					if(defensiveSilence <= 0) {
						defensiveAbilityBars.hidden = true;
						// Also true when no cooldown is running, since both values are 0 after a
						// drain or refresh.
						if(defensiveCooldown >= defensiveCooldownTarget) {
							HighlightDefensive(true);
						}
					}
				}
			} else {
				if(defensiveCooldown < defensiveCooldownTarget) {
					// Adds and compares in one step; overshoot is clamped to the target before
					// highlighting. Example: a 4 s target shows 0.25 after 1 s.
					if((defensiveCooldown += Time.deltaTime) > defensiveCooldownTarget) {
						defensiveCooldown = defensiveCooldownTarget;
						HighlightDefensive(true);
					}
					
					defensiveBar.value = defensiveCooldown / defensiveCooldownTarget;
				}
			}
		}
	}
	
	/// <summary>
	/// Same three modes as DefensiveCooldown, applied to the offensive bar, gate and particles.
	/// </summary>
	void OffensiveCooldown() {
		if(drainingOffensiveBar) {
			offensiveCooldown -= Time.deltaTime;
			if(offensiveCooldown > 0) {
				offensiveBar.value = offensiveCooldown / offensiveCooldownTarget;
			} else {
				offensiveBar.value = 0;
				offensiveCooldown = 0;
				offensiveCooldownTarget = 0;
				drainingOffensiveBar = false;
				offensiveBarParticleHandler.rp.on = false;
			}
			
			offensiveBarParticleHandler.rp.positionOffset = new Vector3( offensiveBar.width, -offensiveBar.height * 0.5f, -5f);
		} else {
			if(offensiveSilence > 0) {
				if(!perpetualOffensiveSilence) {
					offensiveSilence -= Time.deltaTime;
					if(offensiveSilence <= 0) {
						offensiveAbilityBars.hidden = true;
						if(offensiveCooldown >= offensiveCooldownTarget) {
							HighlightOffensive(true);
						}
					}
				}
			} else {
				if(offensiveCooldown < offensiveCooldownTarget) {
					if((offensiveCooldown += Time.deltaTime) > offensiveCooldownTarget) {
						offensiveCooldown = offensiveCooldownTarget;
						HighlightOffensive(true);
					}
					
					offensiveBar.value = offensiveCooldown / offensiveCooldownTarget;
				}
			}
		}
	}
	
	/// <summary>
	/// Moves shownHealth toward health at two nodes' worth per second of the current tier (2
	/// health/s in red, 20 in blue, 200 in green) without overshooting. A tier crossing takes one
	/// frame: it clears the old tier, fills the new one and parks shownHealth at 12 or 120, and
	/// movement resumes from there next frame.
	/// </summary>
	void UpdateHealth() {
		if(shownHealth != health) {
			if(shownHealth > health) {
				float healthDelta = Time.deltaTime * -2f * ((healthType == HealthType.Green)? 100 : (healthType == HealthType.Blue)? 10 : 1);
				
				// Clamps the step so shownHealth lands exactly on health.
				if(shownHealth + healthDelta < health) {
					healthDelta = health - shownHealth;
				}
				
				// Down across 12: every blue node empties and all 12 red nodes fill, which is
				// exactly 12 health in red.
				if(shownHealth + healthDelta <= 12 && healthType == HealthType.Blue) {
					healthType = HealthType.Red;
					
					for(int i = 0; i < blueHealthBars.Length; i++) {
						blueHealthBars[i].value = 0;
					}
					
					for(int i = 0; i < redHealthBars.Length; i++) {
						redHealthBars[i].value = 1;
					}
					
					shownHealth = 12;
					return;
				} else if(shownHealth + healthDelta <= 120 && healthType == HealthType.Green) {
					healthType = HealthType.Blue;
					
					for(int i = 0; i < greenHealthBars.Length; i++) {
						greenHealthBars[i].value = 0;
					}
					
					for(int i = 0; i < blueHealthBars.Length; i++) {
						blueHealthBars[i].value = 1;
					}
					
					shownHealth = 120;
					return;
				}
				
				if(healthType == HealthType.Red) {
					//Beginning or Shrinking of HealthType Screen Width Correction
					if((int)shownHealth > (int)(shownHealth + healthDelta) && shownHealth != (int)shownHealth) {
						redHealthBars[(int)shownHealth].value = 0;
					}
					
					shownHealth += healthDelta;
					redHealthBars[(int)(shownHealth / 1)].value = (shownHealth / 1) - Mathf.FloorToInt(shownHealth / 1);
				} else if(healthType == HealthType.Blue) {
					//Beginning or Shrinking of HealthType Screen Width Correction
					if((int)(shownHealth / 10) > (int)((shownHealth + healthDelta) / 10) && (shownHealth / 10) != (int)(shownHealth / 10)) {
						blueHealthBars[(int)(shownHealth / 10)].value = 0;
					}
					
					shownHealth += healthDelta;
					blueHealthBars[(int)(shownHealth / 10)].value = (shownHealth / 10) - Mathf.FloorToInt(shownHealth / 10);
				} else if(healthType == HealthType.Green) {
					//Beginning or Shrinking of HealthType Screen Width Correction
					if((int)(shownHealth / 100) > (int)((shownHealth + healthDelta) / 100) && (shownHealth / 100) != (int)(shownHealth / 100)) {
						greenHealthBars[(int)(shownHealth / 100)].value = 0;
					}
					
					shownHealth += healthDelta;
					greenHealthBars[(int)(shownHealth / 100)].value = (shownHealth / 100) - Mathf.FloorToInt(shownHealth / 100);
				}
			} else {
				float healthDelta = Time.deltaTime * 2f * ((healthType == HealthType.Green)? 100 : (healthType == HealthType.Blue)? 10 : 1);
				
				if(shownHealth + healthDelta > health) {
					healthDelta = health - shownHealth;
				}
				
				// Up across 12: red empties, blue node 0 fills and node 1 shows 0.2, since 12 is
				// one full 10 plus 2 of the next.
				if(shownHealth + healthDelta > 12f && healthType == HealthType.Red) {
					healthType = HealthType.Blue;
					
					for(int i = 0; i < redHealthBars.Length; i++) {
						redHealthBars[i].value = 0;
					}
					
					blueHealthBars[0].value = 1;
					blueHealthBars[1].value = 0.2f;
					
					shownHealth = 12;
					return;
				} else if(shownHealth + healthDelta > 120f && healthType == HealthType.Blue) {
					healthType = HealthType.Green;
					
					for(int i = 0; i < blueHealthBars.Length; i++) {
						blueHealthBars[i].value = 0;
					}
					
					greenHealthBars[0].value = 1;
					greenHealthBars[1].value = 0.2f;
					
					shownHealth = 120;
					return;
				}
				
				if(healthType == HealthType.Red) {
					//Compensate for Screen Width Size Inconsistency
					if((int)shownHealth < (int)(shownHealth + healthDelta) && shownHealth != (int)shownHealth) {
						redHealthBars[(int)shownHealth].value = 1;
					}
					
					shownHealth += healthDelta;
					// Skipped at exact whole values; this also keeps a full bar from indexing past
					// the array, since with 12 red nodes shownHealth 12 would point at node 12.
					if(shownHealth / 1 != (int)(shownHealth / 1)) {
						redHealthBars[(int)(shownHealth / 1)].value = (shownHealth / 1) - Mathf.FloorToInt(shownHealth / 1);
					}
				} else if(healthType == HealthType.Blue) {
					//Compensate for Screen Width Size Inconsistency
					if((int)(shownHealth / 10) < (int)((shownHealth + healthDelta) / 10) && shownHealth / 10 != (int)(shownHealth / 10)) {
						blueHealthBars[(int)(shownHealth / 10)].value = 1;
					}
					
					shownHealth += healthDelta;
					if(shownHealth / 10 != (int)(shownHealth / 10)) {
						blueHealthBars[(int)(shownHealth / 10)].value = (shownHealth / 10) - Mathf.FloorToInt(shownHealth / 10);
					}
				} else if(healthType == HealthType.Green) {
					//Compensate for Screen Width Size Inconsistency
					if((int)(shownHealth / 100) < (int)((shownHealth + healthDelta) / 100) && shownHealth / 100 != (int)(shownHealth / 100)) {
						greenHealthBars[(int)(shownHealth / 100)].value = 1;
					}
					
					shownHealth += healthDelta;
					if(shownHealth / 100 != (int)(shownHealth / 100)) {
						greenHealthBars[(int)(shownHealth / 100)].value = (shownHealth / 100) - Mathf.FloorToInt(shownHealth / 100);
					}
				}
			}
		}
	}
	
	#region Ability Control
	/// <summary>
	/// Starts a recharge of duration seconds from an empty bar, stopping any drain and its
	/// particles and removing the highlight.
	/// </summary>
	public void ActivateDefensiveCooldown(float duration) {
		defensiveBarParticleHandler.rp.on = false;
		HighlightDefensive(false);
		drainingDefensiveBar = false;
		defensiveBar.value = 0;
		defensiveCooldown = 0;
		defensiveCooldownTarget = duration;
	}
	
	/// <summary>
	/// Fills the bar at once and highlights it; a target of 0 leaves the recharge branch idle.
	/// </summary>
	public void RefreshDefensiveCooldown() {
		HighlightDefensive(true);
		defensiveBar.value = 1;
		defensiveCooldown = 0;
		defensiveCooldownTarget = 0;
	}
	
	/// <summary>
	/// Starts draining over the full duration with particles on; DefensiveCooldown leaves
	/// everything at 0 when it ends.
	/// </summary>
	public void DrainDefensiveBar(float duration) {
		defensiveBarParticleHandler.rp.on = true;
		drainingDefensiveBar = true;
		defensiveCooldown = duration;
		defensiveCooldownTarget = duration;
	}
	
	/// <summary>
	/// Replaces any running silence with this duration instead of adding to it, shows the gate and
	/// removes the highlight.
	/// </summary>
	public void RegisterDefensiveSilence(float duration) {
		defensiveSilence = duration;
		defensiveAbilityBars.hidden = false;
		HighlightDefensive(false);
	}
	
	/// <summary>
	/// Ensures the silence timer is above 0 so DefensiveCooldown enters the silence branch, where a
	/// perpetual silence does not count down. After DisablePerpetualDefensiveSilence the remainder,
	/// at least 0.01 s, runs out normally and hides the gate.
	/// </summary>
	public void EnablePerpetualDefensiveSilence() {
		perpetualDefensiveSilence = true;
		if(defensiveSilence < 0) {
			defensiveSilence = 0.01f;
		} else {
			defensiveSilence += 0.01f;
		}
		
		defensiveAbilityBars.hidden = false;
		HighlightDefensive(false);
	}
	
	public void DisablePerpetualDefensiveSilence() {
		perpetualDefensiveSilence = false;
	}
	
	/// <summary>
	/// Ignored while a flash is running, so flashes never overlap.
	/// </summary>
	public void FlashDefensiveSilence() {
		if(!flashingDefensiveSilence) {
			StartCoroutine(InternalFlashDefensiveSilence());
		}
	}
	
	/// <summary>
	/// Six toggles 0.3 s apart, 1.8 s in all; an even count leaves the red X as it was before.
	/// </summary>
	IEnumerator InternalFlashDefensiveSilence() {
		flashingDefensiveSilence = true;
		
		for(int i = 0; i < 6; i++) {
			defensiveAbilityRedX.hidden = !defensiveAbilityRedX.hidden;
			yield return new WaitForSeconds(0.3f);		//Duplicate Code.
		}
		
		flashingDefensiveSilence = false;
	}
	
	/// <summary>
	/// Offensive counterparts of the defensive cooldown, drain, silence and flash methods, with the
	/// same rules.
	/// </summary>
	public void ActivateOffensiveCooldown(float duration) {
		offensiveBarParticleHandler.rp.on = false;
		HighlightOffensive(false);
		drainingOffensiveBar = false;
		offensiveBar.value = 0;
		offensiveCooldown = 0;
		offensiveCooldownTarget = duration;
	}
	
	public void RefreshOffensiveCooldown() {
		HighlightOffensive(true);
		offensiveBar.value = 1;
		offensiveCooldown = 0;
		offensiveCooldownTarget = 0;
	}
	
	public void DrainOffensiveBar(float duration) {
		offensiveBarParticleHandler.rp.on = true;
		drainingOffensiveBar = true;
		offensiveCooldown = duration;
		offensiveCooldownTarget = duration;
	}
	
	public void RegisterOffensiveSilence(float duration) {
		offensiveSilence = duration;
		offensiveAbilityBars.hidden = false;
		HighlightOffensive(false);
	}
	
	public void EnablePerpetualOffensiveSilence() {
		perpetualOffensiveSilence = true;
		if(offensiveSilence < 0) {
			offensiveSilence = 0.01f;
		} else {
			offensiveSilence += 0.01f;
		}
		
		offensiveAbilityBars.hidden = false;
		HighlightOffensive(false);
	}
	
	public void DisablePerpetualOffensiveSilence() {
		perpetualOffensiveSilence = false;
	}
	
	public void FlashOffensiveSilence() {
		if(!flashingOffensiveSilence) {
			StartCoroutine(InternalFlashOffensiveSilence());
		}
	}
	
	IEnumerator InternalFlashOffensiveSilence() {
		flashingOffensiveSilence = true;
		
		for(int i = 0; i < 6; i++) {
			offensiveAbilityRedX.hidden = !offensiveAbilityRedX.hidden;
			yield return new WaitForSeconds(0.3f);		//Duplicate Code.
		}
		
		flashingOffensiveSilence = false;
	}
	#endregion
	
	#region Simple Test Functions
	/// <summary>
	/// These change only the target health, and UpdateHealth animates toward it; LoseHealth clamps
	/// at 0 and GainHealth at playerScript.maxHealth, while SetHealth takes any value.
	/// </summary>
	public void LoseHealth(float amount) {
		if((health -= amount) < 0) {
			health = 0;
		}
	}
	
	public void GainHealth(float amount) {
		if((health += amount) > playerScript.maxHealth) {
			health = playerScript.maxHealth;
		}
	}
	
	public void SetHealth(float amount) {
		health = amount;
	}
	
	public void ResetHealth() {
		health = playerScript.maxHealth;
	}
	#endregion
	
	#region Killable Interface
	/// <summary>
	/// On death it hides every status icon, counts a death, refreshes the kills text and fades the
	/// background to a fifth of its tint over 1 s; on revival it returns to the normal tint over
	/// 0.2 s. Example: a channel of 0 goes from 0.75 to 0.15.
	/// </summary>
	void AliveState(bool alive) {
		if(!alive) {
			statusMoveSpeedPowerupIcon.hidden = true;
			statusThrowSpeedPowerupIcon.hidden = true;
			statusDamagePowerupIcon.hidden = true;
			statusEndurancePowerupIcon.hidden = true;
			statusImmortalIcon.hidden = true;
			statusJamIcon.hidden = true;
			statusShrinkIcon.hidden = true;
			statusStunIcon.hidden = true;
			statusFrostIcon.hidden = true;
			statusRewireIcon.hidden = true;
			statusHomingBeaconIcon.hidden = true;
			
			numDeaths++;
			UpdateKD();
			
			background.colorTo( 1f , new Color((playerScript.playerColor.r + 3) / 4 * 0.2f, (playerScript.playerColor.g + 3) / 4 * 0.2f, (playerScript.playerColor.b + 3) / 4 * 0.2f) , Easing.Linear.easeInOut);
		} else {
			background.colorTo( 0.2f , new Color((playerScript.playerColor.r + 3) / 4, (playerScript.playerColor.g + 3) / 4, (playerScript.playerColor.b + 3) / 4) , Easing.Linear.easeInOut);
		}
	}
	#endregion
}
