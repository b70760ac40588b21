/*
 * Holds the fixed data and the widget handles for a controller-driven main menu. That data covers
 * the limits for every advanced game option, the stats and ability names of ten default hero
 * classes, all help and description text, and the integer ids that name buttons, menu states,
 * per-player states, screen regions and stats. The class is a Unity MonoBehaviour and, through the
 * static OuyaSDK import, declares the product-list, purchase and receipt listener interfaces, so
 * store results handed to those interfaces arrive on this same menu object. Widgets are mostly
 * kept as a UIButton paired with a UITextInstance, and per-player widgets sit in four-slot arrays.
 * Ids are plain ints compared by value, and several constants share a number, which matters
 * wherever two of them would meet in one switch.
 */
using UnityEngine;
using static OuyaSDK;

public partial class MainMenuUI : MonoBehaviour, IGetProductsListener, IPurchaseListener, IGetReceiptsListener
{
    #region Constants
    #region consts
    private const string TEXT_SIZE_CONST = "TPgq"; //np :D

    /// <summary>
    /// Both class counts are 10, which equals the length of every CLASS_ array below, the second
    /// dimension of classIcon and the size of botClassSelectionBox. A C# const is implicitly
    /// static, so this public one can be read as MainMenuUI.NUM_CLASSES without an instance. Adding
    /// a hero means raising these counts together with every array that is sized by hand.
    /// </summary>
    public const int NUM_CLASSES = 10;
    private const int TOTAL_CLASSES = 10;
    /// <summary>
    /// Bot limit of four, the same count as the four slots in botClassBoxIcon.
    /// </summary>
    private const int MAX_BOTS = 4;

    #region boundaries
    #region advanced options
    #region basic variables
    /// <summary>
    /// Each MIN_/MAX_ pair sets the lower and upper limit of one advanced option. All of them are
    /// floats, even the limits for whole counts such as powerup spawns and upgrade maximums, so any
    /// comparison against them happens in float arithmetic.
    /// </summary>
    private const float MIN_MOVE_SPEED_MULTIPLIER = .1f;
    private const float MAX_MOVE_SPEED_MULTIPLIER = 3f;

    /// <summary>
    /// The move, throw and sprint multipliers share the same 0.1 to 3 range. Their floor is above
    /// zero, so none of these three can switch movement or throwing off entirely.
    /// </summary>
    private const float MIN_THROW_SPEED_MULTIPLIER = .1f;
    private const float MAX_THROW_SPEED_MULTIPLIER = 3f;

    private const float MIN_SPRINT_SPEED_MULTIPLIER = .1f;
    private const float MAX_SPRINT_SPEED_MULTIPLIER = 3f;

    /// <summary>
    /// The regen multiplier may go to 0. Under the formula quoted in
    /// DESCRIPTION_ADVANCED_SPRINT_REGEN_MULTIPLIER, the result .03+(.05*stat) is multiplied by
    /// this value, so 0 yields no sprint regeneration for any sprint stat.
    /// </summary>
    private const float MIN_SPRINT_REGEN_MULTIPLIER = 0;
    private const float MAX_SPRINT_REGEN_MULTIPLIER = 10f;

    /// <summary>
    /// The respawn delay never drops below one second, while the respawn shield may be zero,
    /// meaning no immunity after respawning.
    /// </summary>
    private const float MIN_RESPAWN_DELAY = 1f;
    private const float MAX_RESPAWN_DELAY = 30f;

    private const float MIN_RESPAWN_SHIELD_DURATION = 0f;
    private const float MAX_RESPAWN_SHIELD_DURATION = 30f;

    /// <summary>
    /// Spawn interval is in seconds according to its description text: at the minimum of 2, a spawn
    /// attempt would fall every 2 seconds, and at 300, every five minutes.
    /// </summary>
    private const float MIN_POWERUP_SPAWN_INTERVAL = 2f;
    private const float MAX_POWERUP_SPAWN_INTERVAL = 300f;

    /// <summary>
    /// Spawn count per interval runs from 0 to 4. A value of 0 means no powerup tries to spawn at
    /// all.
    /// </summary>
    private const float MIN_POWERUP_SPAWNS = 0f;
    private const float MAX_POWERUP_SPAWNS = 4f;

    /// <summary>
    /// Force multiplier may be 0, which the description text says removes the physics push from
    /// hits.
    /// </summary>
    private const float MIN_FORCE_MULTIPLIER = 0;
    private const float MAX_FORCE_MULTIPLIER = 5f;

    /// <summary>
    /// The hit and kill credit limits are both 0 to 20. The kill description says a kill pays hit
    /// plus kill credits, so at both maximums a killing hit is worth 20 + 20 = 40 credits.
    /// </summary>
    private const float MIN_HIT_CREDIT = 0;
    private const float MAX_HIT_CREDIT = 20f;

    private const float MIN_KILL_CREDIT = 0;
    private const float MAX_KILL_CREDIT = 20f;
    #endregion
    #region heroes
    /// <summary>
    /// Frostball slow is a speed multiplier from 0 to 1. Per its description, 1 leaves speed
    /// unchanged and 0 stops movement, so values above 1 are kept out.
    /// </summary>
    private const float MIN_FROSTBALL_SLOW_AMOUNT = 0f;
    private const float MAX_FROSTBALL_SLOW_AMOUNT = 1f;

    private const float MIN_FROSTBALL_SLOW_DURATION = 1f;
    private const float MAX_FROSTBALL_SLOW_DURATION = 60f;

    /// <summary>
    /// Deathball multiplier starts at 1, so it can be set equal to normal damage but never below
    /// it. The how-to-play text describes 300%, which sits inside the 1 to 10 range.
    /// </summary>
    private const float MIN_DEATHBALL_DAMAGE_MULTIPLIER = 1f;
    private const float MAX_DEATHBALL_DAMAGE_MULTIPLIER = 10f;
    #endregion
    #region powerups
    /// <summary>
    /// Throw speed powerup potency goes up to 60, while move speed potency stops at 10. Both
    /// potencies are direct additions rather than multipliers, according to their description
    /// strings.
    /// </summary>
    private const float MIN_THROW_SPEED_POWERUP_DURATION = 1f;
    private const float MAX_THROW_SPEED_POWERUP_DURATION = 60f;

    private const float MIN_THROW_SPEED_POWERUP_POTENCY = 1f;
    private const float MAX_THROW_SPEED_POWERUP_POTENCY = 60f;

    private const float MIN_MOVE_SPEED_POWERUP_DURATION = 1f;
    private const float MAX_MOVE_SPEED_POWERUP_DURATION = 60f;

    private const float MIN_MOVE_SPEED_POWERUP_POTENCY = 1f;
    private const float MAX_MOVE_SPEED_POWERUP_POTENCY = 10f;

    private const float MIN_DAMAGE_DEALT_POWERUP_DURATION = 1f;
    private const float MAX_DAMAGE_DEALT_POWERUP_DURATION = 60f;

    /// <summary>
    /// The damage-dealt and damage-taken potencies are multipliers that may be 0. Per their
    /// descriptions, 0 means dealing no damage or taking no damage respectively.
    /// </summary>
    private const float MIN_DAMAGE_DEALT_POWERUP_POTENCY = 0f;
    private const float MAX_DAMAGE_DEALT_POWERUP_POTENCY = 10f;

    private const float MIN_DAMAGE_TAKEN_POWERUP_DURATION = 1f;
    private const float MAX_DAMAGE_TAKEN_POWERUP_DURATION = 60f;

    private const float MIN_DAMAGE_TAKEN_POWERUP_POTENCY = 0f;
    private const float MAX_DAMAGE_TAKEN_POWERUP_POTENCY = 10f;
    #endregion
    #region upgrades
    /// <summary>
    /// Every upgrade cost lies between 1 and 50 credits, so no upgrade can be made free.
    /// </summary>
    private const float MIN_DAMAGE_UPGRADE_COST = 1f;
    private const float MAX_DAMAGE_UPGRADE_COST = 50f;

    private const float MIN_THROW_SPEED_UPGRADE_COST = 1f;
    private const float MAX_THROW_SPEED_UPGRADE_COST = 50f;

    private const float MIN_SPRINT_UPGRADE_COST = 1f;
    private const float MAX_SPRINT_UPGRADE_COST = 50f;

    private const float MIN_MOVE_SPEED_UPGRADE_COST = 1f;
    private const float MAX_MOVE_SPEED_UPGRADE_COST = 50f;

    private const float MIN_HEALTH_UPGRADE_COST = 1f;
    private const float MAX_HEALTH_UPGRADE_COST = 50f;

    private const float MIN_OFFENSIVE_ABILITY_UPGRADE_COST = 1f;
    private const float MAX_OFFENSIVE_ABILITY_UPGRADE_COST = 50f;

    private const float MIN_DEFENSIVE_ABILITY_UPGRADE_COST = 1f;
    private const float MAX_DEFENSIVE_ABILITY_UPGRADE_COST = 50f;

    /// <summary>
    /// These are per-upgrade increments. Throw speed and sprint allow steps up to 30, while damage
    /// and move speed stop at 10 and health at 5.
    /// </summary>
    private const float MIN_DAMAGE_UPGRADE_AMOUNT = 1f;
    private const float MAX_DAMAGE_UPGRADE_AMOUNT = 10f;

    private const float MIN_THROW_SPEED_UPGRADE_AMOUNT = 1f;
    private const float MAX_THROW_SPEED_UPGRADE_AMOUNT = 30f;

    private const float MIN_SPRINT_UPGRADE_AMOUNT = 1f;
    private const float MAX_SPRINT_UPGRADE_AMOUNT = 30f;

    private const float MIN_MOVE_SPEED_UPGRADE_AMOUNT = 1f;
    private const float MAX_MOVE_SPEED_UPGRADE_AMOUNT = 10f;

    private const float MIN_HEALTH_UPGRADE_AMOUNT = 1f;
    private const float MAX_HEALTH_UPGRADE_AMOUNT = 5f;

    /// <summary>
    /// Upgrade maximums may be 0, which leaves that stat with no purchasable upgrades.
    /// </summary>
    private const float MIN_DAMAGE_MAX_UPGRADES = 0f;
    private const float MAX_DAMAGE_MAX_UPGRADES = 50f;

    private const float MIN_THROW_SPEED_MAX_UPGRADES = 0f;
    private const float MAX_THROW_SPEED_MAX_UPGRADES = 50f;

    private const float MIN_SPRINT_MAX_UPGRADES = 0f;
    private const float MAX_SPRINT_MAX_UPGRADES = 50f;

    private const float MIN_MOVE_SPEED_MAX_UPGRADES = 0f;
    private const float MAX_MOVE_SPEED_MAX_UPGRADES = 50f;

    private const float MIN_HEALTH_MAX_UPGRADES = 0f;
    private const float MAX_HEALTH_MAX_UPGRADES = 50f;
    #endregion
    #endregion

    #region default classes
    #region class 0 Tank
    /// <summary>
    /// Default stats for hero class 0. Across all ten classes, throw speed sits between 15 and 25
    /// while damage, sprint, move speed and health stay between 1 and 6, so the five stats are not
    /// on one scale.
    /// </summary>
    private const int CLASS_DAMAGE_0 = 2;
    private const int CLASS_THROW_SPEED_0 = 20;
    private const int CLASS_SPRINT_0 = 3;
    private const int CLASS_MOVE_SPEED_0 = 4;
    private const int CLASS_HEALTH_0 = 3;
    /// <summary>
    /// Abilities are stored as display names rather than ids, so these strings are exactly what the
    /// class data carries for each hero's two abilities.
    /// </summary>
    private const string CLASS_DEFENSIVE_ABILITY_0 = "Refresh";
    private const string CLASS_OFFENSIVE_ABILITY_0 = "Triple Shot";
    #endregion
    #region class 1 Glass Cannon
    private const int CLASS_DAMAGE_1 = 3;
    private const int CLASS_THROW_SPEED_1 = 20;
    private const int CLASS_SPRINT_1 = 1;
    private const int CLASS_MOVE_SPEED_1 = 3;
    private const int CLASS_HEALTH_1 = 4;
    private const string CLASS_DEFENSIVE_ABILITY_1 = "Shrink";
    private const string CLASS_OFFENSIVE_ABILITY_1 = "Cloak";
    #endregion
    #region class 2 Sniper
    private const int CLASS_DAMAGE_2 = 1;
    private const int CLASS_THROW_SPEED_2 = 25;
    private const int CLASS_SPRINT_2 = 3;
    private const int CLASS_MOVE_SPEED_2 = 5;
    private const int CLASS_HEALTH_2 = 2;
    private const string CLASS_DEFENSIVE_ABILITY_2 = "Catch";
    private const string CLASS_OFFENSIVE_ABILITY_2 = "Coup de Grace";
    #endregion
    #region class 3 Speedster
    private const int CLASS_DAMAGE_3 = 2;
    private const int CLASS_THROW_SPEED_3 = 15;
    private const int CLASS_SPRINT_3 = 6;
    private const int CLASS_MOVE_SPEED_3 = 4;
    private const int CLASS_HEALTH_3 = 2;
    private const string CLASS_DEFENSIVE_ABILITY_3 = "Sidestep";
    private const string CLASS_OFFENSIVE_ABILITY_3 = "Homing Beacon";
    #endregion
    #region class 4 Sprayer
    private const int CLASS_DAMAGE_4 = 3;
    private const int CLASS_THROW_SPEED_4 = 25;
    private const int CLASS_SPRINT_4 = 2;
    private const int CLASS_MOVE_SPEED_4 = 3;
    private const int CLASS_HEALTH_4 = 1;
    private const string CLASS_DEFENSIVE_ABILITY_4 = "Recall";
    private const string CLASS_OFFENSIVE_ABILITY_4 = "Power Throw";
    #endregion
    #region class 5 Heavy
    private const int CLASS_DAMAGE_5 = 3;
    private const int CLASS_THROW_SPEED_5 = 20;
    private const int CLASS_SPRINT_5 = 1;
    private const int CLASS_MOVE_SPEED_5 = 5;
    private const int CLASS_HEALTH_5 = 1;
    private const string CLASS_DEFENSIVE_ABILITY_5 = "Jam";
    private const string CLASS_OFFENSIVE_ABILITY_5 = "EMP";
    #endregion
    #region class 6 Tank'n'Spank
    private const int CLASS_DAMAGE_6 = 3;
    private const int CLASS_THROW_SPEED_6 = 15;
    private const int CLASS_SPRINT_6 = 2;
    private const int CLASS_MOVE_SPEED_6 = 3;
    private const int CLASS_HEALTH_6 = 5;
    private const string CLASS_DEFENSIVE_ABILITY_6 = "Immortal";
    private const string CLASS_OFFENSIVE_ABILITY_6 = "Stun Missile";
    #endregion
    #region class 7 Sharpshooter
    private const int CLASS_DAMAGE_7 = 2;
    private const int CLASS_THROW_SPEED_7 = 25;
    private const int CLASS_SPRINT_7 = 1;
    private const int CLASS_MOVE_SPEED_7 = 4;
    private const int CLASS_HEALTH_7 = 3;
    private const string CLASS_DEFENSIVE_ABILITY_7 = "Relocate";
    private const string CLASS_OFFENSIVE_ABILITY_7 = "Nova";
    #endregion
    #region class 8 The Water Boy
    private const int CLASS_DAMAGE_8 = 2;
    private const int CLASS_THROW_SPEED_8 = 20;
    private const int CLASS_SPRINT_8 = 4;
    private const int CLASS_MOVE_SPEED_8 = 4;
    private const int CLASS_HEALTH_8 = 2;
    private const string CLASS_DEFENSIVE_ABILITY_8 = "Reflect";
    private const string CLASS_OFFENSIVE_ABILITY_8 = "Rewire";
    #endregion
    #region class 9 Jafar
    private const int CLASS_DAMAGE_9 = 3;
    private const int CLASS_THROW_SPEED_9 = 20;
    private const int CLASS_SPRINT_9 = 1;
    private const int CLASS_MOVE_SPEED_9 = 3;
    private const int CLASS_HEALTH_9 = 4;
    private const string CLASS_DEFENSIVE_ABILITY_9 = "Purge";
    private const string CLASS_OFFENSIVE_ABILITY_9 = "Hookshot";
    #endregion
    #region class arrays
    /// <summary>
    /// Seven parallel tables indexed by class number 0 to 9: entry i of each array belongs to class
    /// i. The constants are copied into instance fields (not static), so each menu instance gets
    /// its own arrays. A new class needs an entry at the same index in all seven arrays.
    /// </summary>
    private int[] CLASS_DAMAGE = new int[] { CLASS_DAMAGE_0, CLASS_DAMAGE_1, CLASS_DAMAGE_2, CLASS_DAMAGE_3, CLASS_DAMAGE_4, CLASS_DAMAGE_5, CLASS_DAMAGE_6, CLASS_DAMAGE_7, CLASS_DAMAGE_8, CLASS_DAMAGE_9 };
    private int[] CLASS_THROW_SPEED = new int[] { CLASS_THROW_SPEED_0, CLASS_THROW_SPEED_1, CLASS_THROW_SPEED_2, CLASS_THROW_SPEED_3, CLASS_THROW_SPEED_4, CLASS_THROW_SPEED_5, CLASS_THROW_SPEED_6, CLASS_THROW_SPEED_7, CLASS_THROW_SPEED_8, CLASS_THROW_SPEED_9 };
    private int[] CLASS_SPRINT = new int[] { CLASS_SPRINT_0, CLASS_SPRINT_1, CLASS_SPRINT_2, CLASS_SPRINT_3, CLASS_SPRINT_4, CLASS_SPRINT_5, CLASS_SPRINT_6, CLASS_SPRINT_7, CLASS_SPRINT_8, CLASS_SPRINT_9 };
    private int[] CLASS_MOVE_SPEED = new int[] { CLASS_MOVE_SPEED_0, CLASS_MOVE_SPEED_1, CLASS_MOVE_SPEED_2, CLASS_MOVE_SPEED_3, CLASS_MOVE_SPEED_4, CLASS_MOVE_SPEED_5, CLASS_MOVE_SPEED_6, CLASS_MOVE_SPEED_7, CLASS_MOVE_SPEED_8, CLASS_MOVE_SPEED_9 };
    private int[] CLASS_HEALTH = new int[] { CLASS_HEALTH_0, CLASS_HEALTH_1, CLASS_HEALTH_2, CLASS_HEALTH_3, CLASS_HEALTH_4, CLASS_HEALTH_5, CLASS_HEALTH_6, CLASS_HEALTH_7, CLASS_HEALTH_8, CLASS_HEALTH_9 };
    /// <summary>
    /// The ability tables follow the same index order as the numeric tables above. For example,
    /// index 6 gives "Immortal" as the defensive ability and "Stun Missile" as the offensive one,
    /// alongside health 5.
    /// </summary>
    private string[] CLASS_DEFENSIVE_ABILITY = new string[] { CLASS_DEFENSIVE_ABILITY_0, CLASS_DEFENSIVE_ABILITY_1, CLASS_DEFENSIVE_ABILITY_2, CLASS_DEFENSIVE_ABILITY_3, CLASS_DEFENSIVE_ABILITY_4, CLASS_DEFENSIVE_ABILITY_5, CLASS_DEFENSIVE_ABILITY_6, CLASS_DEFENSIVE_ABILITY_7, CLASS_DEFENSIVE_ABILITY_8, CLASS_DEFENSIVE_ABILITY_9 };
    private string[] CLASS_OFFENSIVE_ABILITY = new string[] { CLASS_OFFENSIVE_ABILITY_0, CLASS_OFFENSIVE_ABILITY_1, CLASS_OFFENSIVE_ABILITY_2, CLASS_OFFENSIVE_ABILITY_3, CLASS_OFFENSIVE_ABILITY_4, CLASS_OFFENSIVE_ABILITY_5, CLASS_OFFENSIVE_ABILITY_6, CLASS_OFFENSIVE_ABILITY_7, CLASS_OFFENSIVE_ABILITY_8, CLASS_OFFENSIVE_ABILITY_9 };
    #endregion
    #endregion
    #endregion

    #region description text
    /// <summary>
    /// The help, credit and description strings carry hard-coded \n breaks, so their line layout is
    /// fixed in the text itself. Lengthening a sentence means re-breaking it by hand.
    /// </summary>
    private const string OVERSCAN_DESCRIPTION = "Use [LT],[LB],[RB],[RT] to slide the overscan.";
    private const string SOUND_AND_MUSIC_CREDITS = "Mostly taken form freesound.org with the exception\nof one of the main menu themes, which was composed\nby a friend. The in-game songs are all from\nKit-T at kittunes.example - \'Starburst Dreams\',\n\'Sun Spark\', and \'The Owl Named Orion\'.";
    /// <summary>
    /// Rules text for the first how-to-play page. Its length also sizes
    /// HTP_THE_RULES_COLOR_FREQUENCY further down.
    /// </summary>
    private const string HTP_THE_RULES = "+ Find and throw Dodgeballs at your opponents to kill\n   them. You may only carry one dodgeball at a time.\n+ You can lockon to an enemy target by pressing\n   the right joystick button [R3]. Your Target Indicator\n   must be close to an enemy for it to lockon.\n+ Earn Credits by landing hits on your opponents.\n+ Use Credits to upgrade your hero after each round.\nFind dodgeballs scattered throughout the map, and\nsimply pick them up by running into them. Different\ndodgeballs have different effects~";
    private const string PURCHASE_DESCRIPTION = "Feel free to pay how ever\nmuch you feel this game is\nworth - every option will\nunlock the entire game.";

    /// <summary>
    /// Toast messages naming the free-version limits: two players, the first five classes, no
    /// advanced-option edits, two bots, and the first map only.
    /// </summary>
    private const string TOAST_TOO_MANY_PLAYERS = "You may only have up to 2\nplayers in the free version\nof this game.";
    private const string TOAST_WRONG_CLASS = "You may only choose one of\nthe first 5 classes in the\nfree version of this game.";
    private const string TOAST_ADVANCED_OPTIONS = "Advanced options cannot be\nmodified in the free version\nof this game.";
    private const string TOAST_TOO_MANY_BOTS = "You may only have up to 2\nbots in the free version of\nthis game.";
    private const string TOAST_WRONG_MAP = "You may only select the\nfirst map in the free version\nof this game.";
    #endregion

    #region how to play constants
    private const string HTP_DODGEBALL_DESCRIPTION = "Dodgeball - I lied :( This ball doesn't have any special effects >.<";
    private const string HTP_FROSTBALL_DESCRIPTION = "Frostball - Slows your target by 40% for 7s";
    private const string HTP_DEATHBALL_DESCRIPTION = "Deathball - 300% damage";

    private const string HTP_YOUR_HERO = "There are 10 different heroes to choose from, each\nwith their own offensive and defensive ability, as\nwell as an initial assortment of these five stats~";
    private const string HTP_DAMAGE_DESCRIPTION = "Damage - Measured against Health points";
    private const string HTP_THROW_SPEED_DESCRIPTION = "Throw Speed - Measured against Move Speed";
    private const string HTP_SPRINT_DESCRIPTION = "Sprint - Measured in seconds (that you can sprint for)";
    private const string HTP_MOVE_SPEED_DESCRIPTION = "Move Speed - Measured against Throw Speed";
    private const string HTP_HEALTH_DESCRIPTION = "Health - Measured against Damage taken";

    private const string HTP_YOUR_HERO2 = "Every so often, Powerups will spawn~";
    private const string HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION = "Damage Powerup - Deal more damage for a few seconds";
    private const string HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION = "Endurance Powerup - Take less damage for a few seconds";
    private const string HTP_THROW_SPEED_POWERUP_DESCRIPTION = "Throw Speed Powerup - Increases Throw Speed for a few seconds";
    private const string HTP_MOVE_SPEED_POWERUP_DESCRIPTION = "Move Speed Powerup - Increases Move Speed for a few seconds";

    #region how to play colors
    /// <summary>
    /// Each how-to-play text has a Color array and a matching int array of equal length. Every pair
    /// here holds one colour, black, and one count equal to the full length of its text, so that
    /// single colour spans every character.
    /// </summary>
    private Color[] HTP_THE_RULES_COLOR = new Color[] { Color.black };
    /// <summary>
    /// The count is taken from the const string's Length when the field is initialised, so editing
    /// the text updates the count automatically. Adding a second colour, however, needs counts that
    /// still add up to the length.
    /// </summary>
    private int[] HTP_THE_RULES_COLOR_FREQUENCY = new int[] { HTP_THE_RULES.Length };
    private Color[] HTP_DODGEBALL_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_DODGEBALL_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_DODGEBALL_DESCRIPTION.Length };
    private Color[] HTP_FROSTBALL_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_FROSTBALL_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_FROSTBALL_DESCRIPTION.Length };
    private Color[] HTP_DEATHBALL_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_DEATHBALL_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_DEATHBALL_DESCRIPTION.Length };
    private Color[] HTP_YOUR_HERO_COLOR = new Color[] { Color.black };
    private int[] HTP_YOUR_HERO_COLOR_FREQUENCY = new int[] { HTP_YOUR_HERO.Length };
    private Color[] HTP_DAMAGE_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_DAMAGE_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_DAMAGE_DESCRIPTION.Length };
    private Color[] HTP_THROW_SPEED_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_THROW_SPEED_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_THROW_SPEED_DESCRIPTION.Length };
    private Color[] HTP_SPRINT_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_SPRINT_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_SPRINT_DESCRIPTION.Length };
    private Color[] HTP_MOVE_SPEED_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_MOVE_SPEED_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_MOVE_SPEED_DESCRIPTION.Length };
    private Color[] HTP_HEALTH_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_HEALTH_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_HEALTH_DESCRIPTION.Length };
    private Color[] HTP_YOUR_HERO2_COLOR = new Color[] { Color.black };
    private int[] HTP_YOUR_HERO2_COLOR_FREQUENCY = new int[] { HTP_YOUR_HERO2.Length };
    private Color[] HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_DAMAGE_DEALT_POWERUP_DESCRIPTION.Length };
    private Color[] HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_DAMAGE_TAKEN_POWERUP_DESCRIPTION.Length };
    private Color[] HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_THROW_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_THROW_SPEED_POWERUP_DESCRIPTION.Length };
    private Color[] HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR = new Color[] { Color.black };
    private int[] HTP_MOVE_SPEED_POWERUP_DESCRIPTION_COLOR_FREQUENCY = new int[] { HTP_MOVE_SPEED_POWERUP_DESCRIPTION.Length };
    #endregion
    #endregion

    #region controls constants
    /// <summary>
    /// Help text for the per-player control options. The three DC_ strings describe the absolute,
    /// side-relative and team-based modes for moving the target indicator with LB/RB.
    /// </summary>
    private const string CONTROLS_DESCRIPTION_AUTO_LOOKAHEAD = "Your character will automatically look in\nthe direction he is moving if no input is\ngiven from your right analog stick\n";
    private const string CONTROLS_DESCRIPTION_LOCKON_PULL = "When locked on to a target enemy, you\ncan \"pull\" your target indicator in the\ndirection of your right analog stick.\nThis could help you lead your target, or\noffset an ability useage.";
    private const string CONTROLS_DESCRIPTION_DC_ABSOLUTE = "When using LB/RB ::\n[LB] will pull the indicator closer.\n[RB] will push the indicator farther away\n";
    private const string CONTROLS_DESCRIPTION_DC_RELATIVE = "When using LB/RB ::\nIf the indicator is located on the left side\nof you, [LB] will push it away, and [RB]\nwill bring it closer.\nVice versa if the indicator is located on\nthe right side of you.";
    private const string CONTROLS_DESCRIPTION_DC_TEAM_BASED = "When using LB/RB ::\nWhen on the BLUE team ::\n[LB] will push the indicator farther away\n[RB] will pull the indicator closer.\nRefer to Absolute when on the RED team.";
    #endregion

    #region round type constants
    /// <summary>
    /// Rule descriptions for the four round types. DESCRIPTION_ROUND_TYPE_VALUE explains what the
    /// shared round value means under each type.
    /// </summary>
    private const string DESCRIPTION_ROUND_TYPE_TIMED = "Each round lasts for the\nspecified amount of time.";
    private const string DESCRIPTION_ROUND_TYPE_OVERPOWER = "Each round lasts until one team\nhas acquired the specified number\nof kills more than the other team.\n";
    private const string DESCRIPTION_ROUND_TYPE_STOCK = "Each player has a set number of\nlives. Lose them all and you're\nout for the rest of the round.\n";
    private const string DESCRIPTION_ROUND_TYPE_ZONES = "Two symetrical zones. Timer goes\nup for each person inside, but\nyou will be silenced, and unable\nto hold a ball while inside the zone.\n10s in zone counts as a hit (for points).\nStandard hit/kill points apply as well.";
    private const string DESCRIPTION_NUM_ROUNDS = "The number of rounds to be\nplayed.";
    /// <summary>
    /// A single round value is reused with four meanings: minutes for Timed, the overkill margin
    /// for Overpower, lives for Stock and zone time for Zones.
    /// </summary>
    private const string DESCRIPTION_ROUND_TYPE_VALUE = "How long each round will last.\nTimed: Duration in minutes\nOverpower: Number of Overkills\nStock: Lives each player has\nZones: Time each team must spend in zone";
    private const string DESCRIPTION_LIVE_UPGRADES = "Upgrades can be purchased\nmid-round. The upgrade effects\nwill not take place until your\nnext respawn.";
    private const string DESCRIPTION_CUMULATIVE = "The winning team is decided\nbased on performance over all\nrounds, not just the last.";
    #endregion

    #region description constants
    private const string DESCRIPTION_ADVANCED_OPTIONS = "Customize the game to your liking\nwith the ability to change almost\nany variable in the game!";

    #region advanced options constants
    /// <summary>
    /// One help string per advanced option, matched by name to an ID_ADVANCED_ constant and a
    /// MIN_/MAX_ pair.
    /// </summary>
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_MULTIPLIER = "A global Throw Speed multiplier.\n\nA value of 2 would mean everyone\nmoves 2x faster.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_MULTIPLIER = "A global Throw Speed multiplier.\n\nA value of 2 would mean everyone\nthrows 2x faster.\nThis effect applies to projectile-\nbased abilities as well.";
    private const string DESCRIPTION_ADVANCED_SPRINT_SPEED_MULTIPLIER = "A global Sprint Speed multiplier.\nNote that this is a modification on\nthe original sprint speed multiplier - \nthe default of which is 1.5x.\nIf set to 1, would cause sprinting to\nhave no effect on your speed ingame.";
    private const string DESCRIPTION_ADVANCED_SPRINT_REGEN_MULTIPLIER = "A global Sprint Regen multiplier.\nFormula for Sprint Regen:\n.03+(.05*curSprintStat)=sprintRegen\nThis multiplier is applied to the\nresult of that function.";
    private const string DESCRIPTION_ADVANCED_RESPAWN_DELAY = "The delay after you die before\nyou will respawn.";
    private const string DESCRIPTION_ADVANCED_RESPAWN_SHIELD_DURATION = "You receive total immunity upon\nrespawning for the designated amount\nof time.";
    private const string DESCRIPTION_ADVANCED_POWERUP_SPAWN_INTERVAL = "How often powerups will spawn\ndown the center axis of the map\nA value of 2 would mean powerups\nwould spawn every 2 seconds.\nPowerups cannot spawn if their spawn\npoint is blocked. (balls, players, powerups)";
    private const string DESCRIPTION_ADVANCED_POWERUP_SPAWNS = "How many powerups will attempt to spawn\nevery indicated Powerup Spawn Interval.";

    private const string DESCRIPTION_ADVANCED_FORCE_MULTIPLIER = "A global Physics Force multiplier.\nForce is applied when struck by a\ndodgeball or projectile ability, and\nincreases with a higher throw speed,\nwhile decreasing with a higher max health";

    private const string DESCRIPTION_ADVANCED_DAMAGE_DEALT_POWERUP_DURATION = "The duration of Damage Powerups,\nin seconds.";
    private const string DESCRIPTION_ADVANCED_DAMAGE_DEALT_POWERUP_POTENCY = "The damage multiplier applied\nfrom a Damage Powerup.\n2 would mean you deal 2x damage.\n0 would mean you deal 0 damage.";
    private const string DESCRIPTION_ADVANCED_DAMAGE_TAKEN_POWERUP_DURATION = "The duration of Endurance Powerups,\nin seconds.";
    private const string DESCRIPTION_ADVANCED_DAMAGE_TAKEN_POWERUP_POTENCY = "The incoming damage multiplier\napplied from an Endurance Powerup.\nA value of 0 would mean you take 0\nincoming damage.\nA value of 1 would mean you take full\nincoming damage.";
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_POWERUP_DURATION = "The duration of Move Speed Powerups,\nin seconds.";
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_POWERUP_POTENCY = "A direct Move Speed increase.\nNOT A MULTIPLIER.\n\nMove speed powerups ARE affected by\nthe global Move Speed Multiplier.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_POWERUP_DURATION = "The duration of Throw Speed Powerups,\nin seconds.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_POWERUP_POTENCY = "A direct Throw Speed increase gained\nafter acquiring a Throw Speed powerup.\nNOT A MULTIPLIER.\nIs affected by global Throw Speed Multiplier.";

    private const string DESCRIPTION_ADVANCED_HIT_CREDIT = "How many credits you receive\nupon hitting an opponent with\na dodgeball.";
    private const string DESCRIPTION_ADVANCED_KILL_CREDIT = "How many credits you receive\nupon killing an opponent.\nThis is in addition to the hit credits\nreceived from the killing HIT as well.\n(A kill is worth hit+kill credits).";

    private const string DESCRIPTION_ADVANCED_DAMAGE_UPGRADE_COST = "Credit cost to upgrade your\nDamage stat.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_UPGRADE_COST = "Credit cost to upgrade your\nThrow Speed stat.";
    private const string DESCRIPTION_ADVANCED_SPRINT_UPGRADE_COST = "Credit cost to upgrade your\nSprint stat.";
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_UPGRADE_COST = "Credit cost to upgrade your\nMove Speed stat.";
    private const string DESCRIPTION_ADVANCED_HEALTH_UPGRADE_COST = "Credit cost to upgrade your\nHealth stat.";
    private const string DESCRIPTION_ADVANCED_OFFENSIVE_ABILITY_UPGRADE_COST = "Credit cost to upgrade your\nOffensive Ability stat.";
    private const string DESCRIPTION_ADVANCED_DEFENSIVE_ABILITY_UPGRADE_COST = "Credit cost to upgrade your\nDefensive Ability stat.";
    private const string DESCRIPTION_ADVANCED_DAMAGE_UPGRADE_AMOUNT = "How much your Damage increases by for\neach Damage upgrade.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_UPGRADE_AMOUNT = "How much your Throw speed increases by\nfor each Throw Speed upgrade.";
    private const string DESCRIPTION_ADVANCED_SPRINT_UPGRADE_AMOUNT = "How much your Sprint increases by for\neach Sprint upgrade.";
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_UPGRADE_AMOUNT = "How much your Move Speed increases by\nfor each Move Speed upgrade.";
    private const string DESCRIPTION_ADVANCED_HEALTH_UPGRADE_AMOUNT = "How much your Health increases by for\neach Health upgrade.";
    private const string DESCRIPTION_ADVANCED_DAMAGE_MAX_UPGRADES = "Maximum number of Damage upgrades\nyou can purchase.";
    private const string DESCRIPTION_ADVANCED_THROW_SPEED_MAX_UPGRADES = "Maximum number of Throw Speed\nupgrades you can purchase.";
    private const string DESCRIPTION_ADVANCED_SPRINT_MAX_UPGRADES = "Maximum number of Sprint upgrades\nyou can purchase.";
    private const string DESCRIPTION_ADVANCED_MOVE_SPEED_MAX_UPGRADES = "Maximum number of Move Speed\nupgrades you can purchase.";
    private const string DESCRIPTION_ADVANCED_HEALTH_MAX_UPGRADES = "Maximum number of Health upgrades\nyou can purchase.";

    private const string DESCRIPTION_ADVANCED_FROSTBALL_SLOW_AMOUNT = "The Speed multiplier effect applied\nto the target of a Frostball. A value of\n1 would mean no speed change, while a\nvalue of 0 would effectively mean a stun\n(no movement).";
    private const string DESCRIPTION_ADVANCED_FROSTBALL_SLOW_DURATION = "How long the effects of a Frostball last for.";

    private const string DESCRIPTION_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER = "The multiplier a Deathball applies to the\ndamage it deals. A value of 3 means a\nDeathball will deal 3x damage.";

    /// <summary>
    /// Profile help text. It says loading does not save later changes and that mass default leaves
    /// saved profiles untouched until they are saved again.
    /// </summary>
    private const string DESCRIPTION_ADVANCED_LOAD_PROFILE = "Loads a previously saved list\nof settings.\nThis will NOT save any new changes\nafter the profile has been loaded -\nyou must resave for those changes to\nbe stored.";
    private const string DESCRIPTION_ADVANCED_SAVE_PROFILE = "Saves the current Advanced Settings\noptions to be used later.";
    private const string DESCRIPTION_ADVANCED_MASS_DEFAULT = "Reverts all Advacned Settings\noptions to their default values.\nThis will NOT change any of your\nsaved profile values unless you\nresave after a mass default.";
    private const string DESCRIPTION_ADVANCED_DISPLAYING_SETTINGS_STORED = "Displaying settings currently saved\nto this profile";
    #endregion

    private const string DESCRIPTION_ROUND_TYPE_NEXT = "Onward! To the team selection!";
    #endregion
    #endregion

    #region ids
    /// <summary>
    /// Sentinel id of -1. It lies outside every real button id, which run from 0 to 88.
    /// </summary>
    private const int ID_IGNORE = -1;

    #region choose players
    /// <summary>
    /// Player-count button ids start at 0, so the id is not the count itself. For 2, 3 and 4
    /// players the count equals id + 2 (ID_4PLAYER 2 gives 4), but ID_1PLAYER is 82 and does not
    /// follow that rule.
    /// </summary>
    private const int ID_2PLAYER = 0;
    private const int ID_3PLAYER = 1;
    private const int ID_4PLAYER = 2;
    private const int ID_CLAIM_SCREEN = 3;
    private const int ID_CLASS = 4;
    private const int ID_CONTROLS = 5;
    private const int ID_AUTO_LOOK_AHEAD = 6;
    private const int ID_LOCKON_DIRECTION_OVERRIDE = 7;
    private const int ID_TARGET_DISTANCE_CONTROL = 8;
    private const int ID_SLIDER_KNOB = 9;
    private const int ID_READY = 10;
    #endregion

    #region choose game mode
    /// <summary>
    /// Game-mode and team screen ids continue from 11 to 28 after the choose-players block.
    /// </summary>
    private const int ID_PICK_CLASS = 11;
    /// <summary>
    /// The round-type ids are 12, 13 and 14, with Zones at 81. They are not one contiguous run, so
    /// a simple 12 to 14 range test would leave Zones out.
    /// </summary>
    private const int ID_ROUND_TYPE_TIMED = 12;
    private const int ID_ROUND_TYPE_OVERPOWER = 13;
    private const int ID_ROUND_TYPE_STOCK = 14;
    private const int ID_NUM_ROUNDS = 15;
    private const int ID_ROUND_VALUE = 16;
    private const int ID_LIVE_UPGRADES = 17;
    private const int ID_CUMULATIVE = 18;
    private const int ID_ROUND_TYPE_NEXT = 19;
    private const int ID_HOW_TO_PLAY = 20;
    private const int ID_QUIT = 21;
    private const int ID_HOW_TO_PLAY_PAGE_BUTTON = 22;
    private const int ID_CLAIM_TEAM_SPOT = 23;
    private const int ID_REMOVE_BOT = 24;
    private const int ID_CHOOSE_BOT_CLASS = 25;
    private const int ID_BOT_CLASS_CHOSEN = 26;
    private const int ID_START_GAME = 27;
    private const int ID_ADVANCED_OPTIONS = 28;
    /// <summary>
    /// These aliases reuse the numbers of earlier ids: 15 and 16 for the two sliders, 17 and 18 for
    /// the two state buttons. Constants with equal values cannot both be case labels in one switch,
    /// since C# rejects duplicate case values.
    /// </summary>
    private const int ID_NUM_ROUNDS_SLIDER = 15;
    private const int ID_ROUND_TYPE_VALUE_SLIDER = 16;
    private const int ID_LIVE_UPGRADES_STATE_BUTTON = 17;
    private const int ID_CUMULATIVE_STATE_BUTTON = 18;
    /// <summary>
    /// ID_BEGIN is the same number, 19, as ID_ROUND_TYPE_NEXT, so code comparing against either
    /// matches the same widget.
    /// </summary>
    private const int ID_BEGIN = 19;
    /// <summary>
    /// ID_CLASS_SELECTION_BOX is 25, the same number as ID_CHOOSE_BOT_CLASS.
    /// </summary>
    private const int ID_CLASS_SELECTION_BOX = 25;
    #endregion

    #region advanced options ids
    #region basic
    /// <summary>
    /// Advanced-option ids run from 29 to 76. Most options have a matching MIN_/MAX_ pair, a
    /// DESCRIPTION_ADVANCED_ string and a Box/BoxText widget pair below.
    /// </summary>
    private const int ID_ADVANCED_MOVE_SPEED_MULTIPLIER = 29;
    private const int ID_ADVANCED_THROW_SPEED_MULTIPLIER = 30;
    private const int ID_ADVANCED_SPRINT_SPEED_MULTIPLIER = 31;
    private const int ID_ADVANCED_SPRINT_REGEN_MULTIPLIER = 32;
    private const int ID_ADVANCED_RESPAWN_DELAY = 34;
    private const int ID_ADVANCED_RESPAWN_SHIELD_DURATION = 35;
    private const int ID_ADVANCED_POWERUP_SPAWN_INTERVAL = 36;
    private const int ID_ADVANCED_POWERUP_SPAWNS = 37;
    private const int ID_ADVANCED_DAMAGE_DEALT_POWERUP_DURATION = 38;
    private const int ID_ADVANCED_DAMAGE_DEALT_POWERUP_POTENCY = 39;
    private const int ID_ADVANCED_DAMAGE_TAKEN_POWERUP_DURATION = 40;
    private const int ID_ADVANCED_DAMAGE_TAKEN_POWERUP_POTENCY = 41;
    private const int ID_ADVANCED_MOVE_SPEED_POWERUP_DURATION = 42;
    private const int ID_ADVANCED_MOVE_SPEED_POWERUP_POTENCY = 43;
    private const int ID_ADVANCED_THROW_SPEED_POWERUP_DURATION = 44;
    private const int ID_ADVANCED_THROW_SPEED_POWERUP_POTENCY = 45;
    /// <summary>
    /// The three profile action buttons take ids 46 to 48.
    /// </summary>
    private const int ID_ADVANCED_OPTIONS_LOAD_PROFILE = 46;
    private const int ID_ADVANCED_OPTIONS_SAVE_PROFILE = 47;
    private const int ID_ADVANCED_OPTIONS_MASS_DEFAULT = 48;
    /// <summary>
    /// The five profile slots are 49 to 53.
    /// </summary>
    private const int ID_ADVANCED_OPTIONS_PROFILE1 = 49;
    private const int ID_ADVANCED_OPTIONS_PROFILE2 = 50;
    private const int ID_ADVANCED_OPTIONS_PROFILE3 = 51;
    private const int ID_ADVANCED_OPTIONS_PROFILE4 = 52;
    private const int ID_ADVANCED_OPTIONS_PROFILE5 = 53;
    /// <summary>
    /// Underscored duplicates of the profile ids above, with the same values 49 to 53, so either
    /// spelling matches the same button.
    /// </summary>
    private const int ID_ADVANCED_OPTIONS_PROFILE_1 = 49;
    private const int ID_ADVANCED_OPTIONS_PROFILE_2 = 50;
    private const int ID_ADVANCED_OPTIONS_PROFILE_3 = 51;
    private const int ID_ADVANCED_OPTIONS_PROFILE_4 = 52;
    private const int ID_ADVANCED_OPTIONS_PROFILE_5 = 53;
    /// <summary>
    /// Upgrade-cost ids 54 to 60 follow the stat order damage, throw speed, sprint, move speed,
    /// health, then the offensive and defensive abilities.
    /// </summary>
    private const int ID_ADVANCED_DAMAGE_UPGRADE_COST = 54;
    private const int ID_ADVANCED_THROW_SPEED_UPGRADE_COST = 55;
    private const int ID_ADVANCED_SPRINT_UPGRADE_COST = 56;
    private const int ID_ADVANCED_MOVE_SPEED_UPGRADE_COST = 57;
    private const int ID_ADVANCED_HEALTH_UPGRADE_COST = 58;
    private const int ID_ADVANCED_OFFENSIVE_ABILITY_UPGRADE_COST = 59;
    private const int ID_ADVANCED_DEFENSIVE_ABILITY_UPGRADE_COST = 60;
    private const int ID_ADVANCED_DAMAGE_UPGRADE_AMOUNT = 61;
    private const int ID_ADVANCED_THROW_SPEED_UPGRADE_AMOUNT = 62;
    private const int ID_ADVANCED_SPRINT_UPGRADE_AMOUNT = 63;
    private const int ID_ADVANCED_MOVE_SPEED_UPGRADE_AMOUNT = 64;
    private const int ID_ADVANCED_HEALTH_UPGRADE_AMOUNT = 65;
    private const int ID_ADVANCED_DAMAGE_MAX_UPGRADES = 66;
    private const int ID_ADVANCED_THROW_SPEED_MAX_UPGRADES = 67;
    private const int ID_ADVANCED_SPRINT_MAX_UPGRADES = 68;
    private const int ID_ADVANCED_MOVE_SPEED_MAX_UPGRADES = 69;
    private const int ID_ADVANCED_HEALTH_MAX_UPGRADES = 70;
    private const int ID_ADVANCED_FORCE_MULTIPLIER = 71;
    private const int ID_ADVANCED_HIT_CREDIT = 72;
    private const int ID_ADVANCED_KILL_CREDIT = 73;
    private const int ID_ADVANCED_FROSTBALL_SLOW_AMOUNT = 74;
    private const int ID_ADVANCED_FROSTBALL_SLOW_DURATION = 75;
    private const int ID_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER = 76;
    #endregion
    #endregion

    /// <summary>
    /// Ids from 77 onward come after the advanced-option block, so the credits, map, continue,
    /// Zones and one-player buttons are numbered apart from their related groups.
    /// </summary>
    private const int ID_CREDITS = 77;

    /// <summary>
    /// The two map buttons are 78 and 79, one id per map widget, map1 and map2.
    /// </summary>
    private const int ID_MAP1 = 78;
    private const int ID_MAP2 = 79;
    private const int ID_CONTINUE = 80;
    private const int ID_ROUND_TYPE_ZONES = 81;

    private const int ID_1PLAYER = 82;

    #region overscan
    /// <summary>
    /// Overscan button id, paired with STATE_OVERSCAN and PLAYER_STATE_OVERSCAN.
    /// </summary>
    private const int ID_OVERSCAN = 83;
    #endregion

    #region Payments
    /// <summary>
    /// The purchase entry button is 84, and the four product buttons 85 to 88 pair with
    /// purchase2Button, purchase5Button, purchase10Button and purchase20Button.
    /// </summary>
    private const int ID_PURCHASE = 84;
    private const int ID_PURCHASE_2 = 85;
    private const int ID_PURCHASE_5 = 86;
    private const int ID_PURCHASE_10 = 87;
    private const int ID_PURCHASE_20 = 88;
    #endregion
    #endregion

    #region switch ids
    /// <summary>
    /// Each SWITCH_ constant equals the ID_ constant of the same control. For instance,
    /// SWITCH_SET_DAMAGE_UPGRADE_COST and ID_ADVANCED_DAMAGE_UPGRADE_COST are both 54, and
    /// SWITCH_NUMBER_OF_ROUNDS_SLIDE matches ID_NUM_ROUNDS at 15. Renumbering one set without the
    /// other makes them disagree.
    /// </summary>
    private const int SWITCH_NUMBER_OF_ROUNDS_SLIDE = 15;
    private const int SWITCH_ROUND_TYPE_VALUE_SLIDE = 16;
    private const int SWITCH_SET_RESPAWN_SHIELD_DURATION = 35;
    private const int SWITCH_SET_POWERUP_SPAWN_INTERVAL = 36;
    private const int SWITCH_SET_POWERUP_SPAWNS = 37;
    private const int SWITCH_SET_DAMAGE_DEALT_POWERUP_DURATION = 38;
    private const int SWITCH_SET_DAMAGE_DEALT_POWERUP_POTENCY = 39;
    private const int SWITCH_SET_DAMAGE_TAKEN_POWERUP_DURATION = 40;
    private const int SWITCH_SET_DAMAGE_TAKEN_POWERUP_POTENCY = 41;
    private const int SWITCH_SET_MOVE_SPEED_POWERUP_DURATION = 42;
    private const int SWITCH_SET_MOVE_SPEED_POWERUP_POTENCY = 43;
    private const int SWITCH_SET_THROW_SPEED_POWERUP_DURATION = 44;
    private const int SWITCH_SET_THROW_SPEED_POWERUP_POTENCY = 45;
    private const int SWITCH_SET_DAMAGE_UPGRADE_COST = 54;
    private const int SWITCH_SET_THROW_SPEED_UPGRADE_COST = 55;
    private const int SWITCH_SET_SPRINT_UPGRADE_COST = 56;
    private const int SWITCH_SET_MOVE_SPEED_UPGRADE_COST = 57;
    private const int SWITCH_SET_HEALTH_UPGRADE_COST = 58;
    private const int SWITCH_SET_OFFENSIVE_ABILITY_UPGRADE_COST = 59;
    private const int SWITCH_SET_DEFENSIVE_ABILITY_UPGRADE_COST = 60;
    private const int SWITCH_SET_DAMAGE_UPGRADE_AMOUNT = 61;
    private const int SWITCH_SET_THROW_SPEED_UPGRADE_AMOUNT = 62;
    private const int SWITCH_SET_SPRINT_UPGRADE_AMOUNT = 63;
    private const int SWITCH_SET_MOVE_SPEED_UPGRADE_AMOUNT = 64;
    private const int SWITCH_SET_HEALTH_UPGRADE_AMOUNT = 65;
    private const int SWITCH_SET_DAMAGE_MAX_UPGRADES = 66;
    private const int SWITCH_SET_THROW_SPEED_MAX_UPGRADES = 67;
    private const int SWITCH_SET_SPRINT_MAX_UPGRADES = 68;
    private const int SWITCH_SET_MOVE_SPEED_MAX_UPGRADES = 69;
    private const int SWITCH_SET_HEALTH_MAX_UPGRADES = 70;
    /// <summary>
    /// The force, credit and class-ability switches 71 to 76 mirror ID_ADVANCED_FORCE_MULTIPLIER
    /// through ID_ADVANCED_DEATHBALL_DAMAGE_MULTIPLIER.
    /// </summary>
    private const int SWITCH_FORCE_MULTIPLIER_SLIDE = 71;
    private const int SWITCH_HIT_CREDIT_SLIDE = 72;
    private const int SWITCH_KILL_CREDIT_SLIDE = 73;
    private const int SWITCH_FROSTBALL_SLOW_AMOUNT_SLIDE = 74;
    private const int SWITCH_FROSTBALL_SLOW_DURATION_SLIDE = 75;
    private const int SWITCH_DEATHBALL_DAMAGE_MULTIPLIER_SLIDE = 76;
    #endregion

    #region state ids
    /// <summary>
    /// Whole-menu screen states. -1 is set aside to mean input is ignored, and 0 to 10 each name
    /// one screen.
    /// </summary>
    private const int STATE_IGNORE_INPUT = -1;
    private const int STATE_CHOOSE_PLAYERS = 0;
    private const int STATE_HOW_TO_PLAY = 1;
    private const int STATE_PLAYER_OPTIONS = 2;
    private const int STATE_GAME_MODE = 3;
    private const int STATE_CHOOSE_TEAMS = 4;
    private const int STATE_ADVANCED_OPTIONS = 5;
    private const int STATE_ADD_BOTS = 6;
    private const int STATE_CREDITS = 7;
    private const int STATE_CHOOSE_MAP = 8;
    private const int STATE_OVERSCAN = 9;
    private const int STATE_PURCHASE = 10;

    /// <summary>
    /// Separate two-value menu state: -1 for dead and 0 for home.
    /// </summary>
    private const int MENU_STATE_DEAD = -1;
    private const int MENU_STATE_HOME = 0;
    #endregion

    #region player state ids
    /// <summary>
    /// Per-player states run from -1 to 20. They are distinct from the screen states above even
    /// though the numbers overlap; for example, 2 is PLAYER_STATE_CHOOSE_CLASS here but
    /// STATE_PLAYER_OPTIONS above.
    /// </summary>
    private const int PLAYER_STATE_IGNORE = -1;
    private const int PLAYER_STATE_CHOOSE_SCREEN = 0;
    private const int PLAYER_STATE_MAIN_SCREEN = 1;
    private const int PLAYER_STATE_CHOOSE_CLASS = 2;
    private const int PLAYER_STATE_CONTROLS = 3;
    private const int PLAYER_STATE_READY = 4;

    private const int PLAYER_STATE_CHOOSE_GAME_TYPE = 5;
    private const int PLAYER_STATE_CHOOSE_NUM_ROUNDS = 6;
    private const int PLAYER_STATE_CHOOSE_ROUND_TYPE_VALUE = 7;
    private const int PLAYER_STATE_CHOOSE_TEAM = 8;
    private const int PLAYER_STATE_ADD_BOTS = 9;
    private const int PLAYER_STATE_CHOOSE_BOT_CLASS = 10;

    private const int PLAYER_STATE_HOW_TO_PLAY = 11;

    private const int PLAYER_STATE_ADVANCED_OPTIONS = 12;

    /// <summary>
    /// A per-player state for holding a slider knob. It pairs with ID_SLIDER_KNOB and with the
    /// per-player playerSliding array.
    /// </summary>
    private const int PLAYER_STATE_SLIDER_KNOB = 13;

    /// <summary>
    /// The three profile states 14 to 16 cover the profile manager and its load and save sub-steps.
    /// </summary>
    private const int PLAYER_STATE_ADVANCED_OPTIONS_PROFILE_MANAGER = 14;
    private const int PLAYER_STATE_ADVANCED_OPTIONS_LOAD_PROFILE = 15;
    private const int PLAYER_STATE_ADVANCED_OPTIONS_SAVE_PROFILE = 16;

    private const int PLAYER_STATE_CREDITS = 17;

    private const int PLAYER_STATE_CHOOSE_MAP = 18;

    private const int PLAYER_STATE_OVERSCAN = 19;

    private const int PLAYER_STATE_PURCHASE = 20;

    #endregion

    #region screen ids
    /// <summary>
    /// Six screen regions: two halves (top, bottom) and four quadrants, numbered 0 to 5.
    /// </summary>
    private const int SCREEN_TOP = 0;
    private const int SCREEN_BOTTOM = 1;
    private const int SCREEN_TOP_LEFT = 2;
    private const int SCREEN_TOP_RIGHT = 3;
    private const int SCREEN_BOTTOM_LEFT = 4;
    private const int SCREEN_BOTTOM_RIGHT = 5;
    #endregion

    #region stat ids
    /// <summary>
    /// Stat ids 0 to 4 follow the same order as the CLASS_ stat arrays, and 5 and 6 add the two
    /// abilities. That gives seven ids, matching the seven slots of botClassStatsBoxText.
    /// </summary>
    private const int STAT_DAMAGE = 0;
    private const int STAT_THROW_SPEED = 1;
    private const int STAT_SPRINT = 2;
    private const int STAT_MOVE_SPEED = 3;
    private const int STAT_HEALTH = 4;
    private const int STAT_DEFENSIVE_ABILITY = 5;
    private const int STAT_OFFENSIVE_ABILITY = 6;
    #endregion

    #region animation times
    /// <summary>
    /// Animation durations in seconds: a selected widget animates over 0.5 s and an unselected one
    /// over 0.25 s.
    /// </summary>
    private const float ANIMATION_TIME_SELECTED = 0.5f;
    private const float ANIMATION_TIME_UNSELECTED = 0.25f;
    #endregion
    #endregion

	#region Variables
    /// <summary>
    /// Must stay const or static because it sizes the how-to-play arrays in field initialisers, and
    /// C# instance field initialisers cannot read other instance fields. All three page arrays get
    /// four slots.
    /// </summary>
    private const int numPages = 4;
    private float TEXT_SIZE_Y; //np :D

    private UISoundSourcer soundSourcer;
    private UIToolkit alphaToolkit;

    private GameObject uiCamera;
    private GameObject playerLayerCamera;

    /// <summary>
    /// One cursor object per player slot, four in all.
    /// </summary>
    private GameObject[] cursor = new GameObject[4];

    /// <summary>
    /// Current overscan amount, starting at 0; maxOverscan at 0.1 is its upper bound.
    /// </summary>
    private float currentOverscan;

    /// <summary>
    /// Public fields are serialised by Unity, so these materials and prefabs are set in the
    /// Inspector rather than in code.
    /// </summary>
    public Material redDodgeballMaterial;
    public Material greenDodgeballMaterial;
    public Material purpleDodgeballMaterial;
    public Material blueDodgeballMaterial;
    public GameObject dodgeballPrefab;
    public GameObject dodgeballBackgroundTexturePrefab;

    #region toast objects
    /// <summary>
    /// A single toast box and its text, shared by all the free-version TOAST_ messages.
    /// </summary>
    private UIButton toastBox;
    private UITextInstance toastBoxText;
    #endregion

    #region how to play button objects
    private UIButton howToPlayButton;
    private UITextInstance howToPlayButtonText;
    #endregion

    #region overscan objects
    private UIButton overscanButton;
    private UITextInstance overscanButtonText;

    private UITextInstance overscanDescriptionText;

    private float maxOverscan = 0.1f;
    #endregion

    #region credits page button objects
    private UIButton creditsButton;
    private UITextInstance creditsButtonText;
    #endregion

    #region purchase objects
    /// <summary>
    /// The purchase screen pairs each product button with its text, and the ID_PURCHASE_ constants
    /// 85 to 88 map to these four buttons in order.
    /// </summary>
    private UIButton purchaseButton;
    private UITextInstance purchaseButtonText;
    #region OUY products
    #region 2nd product
    private UIButton purchase2Button;
    private UITextInstance purchase2ButtonText;
    #endregion
    #region 3rd product
    private UIButton purchase5Button;
    private UITextInstance purchase5ButtonText;
    #endregion
    #region 4th product
    private UIButton purchase10Button;
    private UITextInstance purchase10ButtonText;
    #endregion
    #region 5th product
    private UIButton purchase20Button;
    private UITextInstance purchase20ButtonText;
    #endregion
    #endregion
    #region purchase description box
    private UIButton purchaseDescriptionBox;
    private UITextInstance purchaseDescriptionBoxText;
    #endregion
    #region purchase still connecting box
    /// <summary>
    /// A separate box with its own text, kept apart from the product buttons.
    /// </summary>
    private UIButton purchaseStillConnectingBox;
    private UITextInstance purchaseStillConnectingBoxText;
    #endregion
    #endregion

	#region choose players objects
    #region choose players objects
    private UIButton onePlayersButton;
    private UITextInstance onePlayersText;
    private UITextInstance onePlayersShadowText;

    private UIButton twoPlayersButton;
    private UITextInstance twoPlayersText;
    private UITextInstance twoPlayersShadowText;

    private UIButton threePlayersButton;
    private UITextInstance threePlayersText;
    private UITextInstance threePlayersShadowText;

    private UIButton fourPlayersButton;
    private UITextInstance fourPlayersText;
    private UITextInstance fourPlayersShadowText;

    /// <summary>
    /// Starts at 0 until a player-count button sets it.
    /// </summary>
    private UIButton numPlayersBox;
    private int numPlayers;
    #endregion
    #region how to play objects
    #region boxes
    private UIButton HTPDodgeballBox;
    private UIButton HTPYourHeroBox;
    private UIButton HTPPowerupsDescriptionBox;
    private UIButton HTPTheHUDBox;
    private UIButton HTPTheControlsBox;

    /// <summary>
    /// Page boxes and page-select buttons, one per how-to-play page, sized by numPages.
    /// </summary>
    private UIButton[] HTPPageBox = new UIButton[numPages];
    private UIButton[] howToPlayMenuPageButton = new UIButton[numPages];
    #endregion
    #region text
    private UITextInstance HTPDodgeballText;

    private UITextInstance HTPTheRulesText;
    private UITextInstance HTPDodgeballDescription;
    private UITextInstance HTPFrostballDescription;
    private UITextInstance HTPDeathballDescription;

    private UITextInstance HTPYourHeroBoxText;
    private UITextInstance HTPYourHeroText;
    private UITextInstance HTPDamageDescription;
    private UITextInstance HTPThrowSpeedDescription;
    private UITextInstance HTPSprintDescription;
    private UITextInstance HTPMoveSpeedDescription;
    private UITextInstance HTPHealthDescription;

    private UITextInstance HTPYourHeroText2;
    private UITextInstance HTPDamageDealtPowerupDescription;
    private UITextInstance HTPDamageTakenPowerupDescription;
    private UITextInstance HTPThrowSpeedPowerupDescription;
    private UITextInstance HTPMoveSpeedPowerupDescription;

    private UITextInstance HTPTheHUDBoxText;
    private UITextInstance HTPTheHUDDescription;

    private UITextInstance HTPTheControlsBoxText;

    /// <summary>
    /// Page-button labels, one per page, matching howToPlayMenuPageButton index for index.
    /// </summary>
    private UITextInstance[] howToPlayMenuPageButtonText = new UITextInstance[numPages];
    #endregion
    #endregion
    #region credits objects
    #region boxes
    private UIButton creditsPageBox;
    private UIButton createdByBox;
    private UIButton bririlixLogo;
    private UIButton unityLogo;
    private UIButton prime31Logo;
    private UIButton freesoundLogo;
    private UIButton soundAndMusicTitleBox;
    #endregion
    #region text
    private UITextInstance createdByBoxText;
    private UITextInstance soundAndMusicTitleBoxText;
    private UITextInstance soundAndMusicText;
    #endregion
    #endregion
    #endregion

	#region choose game mode objects
	#region standard objects
    #region claim screen
    /// <summary>
    /// Five claim nodes (top, bottom, left, right, center) alongside the two team boxes and two
    /// page dividers.
    /// </summary>
    private UIButton topClaimNodeButton;
    private UIButton bottomClaimNodeButton;
    private UIButton leftClaimNodeButton;
    private UIButton rightClaimNodeButton;

    private UIButton centerClaimNodeButton;

    private UIButton redTeamBox;
    private UITextInstance redTeamBoxText;

    private UIButton blueTeamBox;
    private UITextInstance blueTeamBoxText;

    private UIButton horizontalPageDivider;
    private UIButton verticalPageDivider;

    /// <summary>
    /// Four-slot arrays, one entry per player window, all indexed by the same player slot.
    /// </summary>
    private UIButton[] parentWindow = new UIButton[4];
    private UIButton[] claimScreenButton = new UIButton[4];
    private UITextInstance[] claimScreenText = new UITextInstance[4];
    private UITextInstance[] classText = new UITextInstance[4];
    private UITextInstance[] controlsText = new UITextInstance[4];
    private UITextInstance[] readyText = new UITextInstance[4];
    /// <summary>
    /// One icon per player slot and class, four by ten. The second index runs over the same class
    /// numbers as the CLASS_ arrays.
    /// </summary>
    private UIButton[,] classIcon = new UIButton[4, 10];
    private UITextInstance[] targetDistanceControlButtonText = new UITextInstance[4];
    private UITextInstance[] controlsDescriptionBoxText = new UITextInstance[4];

    /// <summary>
    /// Three star widgets per player slot for each of the five numeric stats.
    /// </summary>
    private UIButton[,] classDamageStars = new UIButton[4, 3];
    private UIButton[,] classThrowSpeedStars = new UIButton[4, 3];
    private UIButton[,] classSprintStars = new UIButton[4, 3];
    private UIButton[,] classMoveSpeedStars = new UIButton[4, 3];
    private UIButton[,] classHealthStars = new UIButton[4, 3];

    private UITextInstance[] classDamage = new UITextInstance[4];
    private UITextInstance[] classThrowSpeed = new UITextInstance[4];
    private UITextInstance[] classSprint = new UITextInstance[4];
    private UITextInstance[] classMoveSpeed = new UITextInstance[4];
    private UITextInstance[] classHealth = new UITextInstance[4];
    private UITextInstance[] classDefensiveAbility = new UITextInstance[4];
    private UITextInstance[] classOffensiveAbility = new UITextInstance[4];
    #endregion
    #region game type
    /// <summary>
    /// Starts at zero until set.
    /// </summary>
    private float parentWidth;
    private float parentHeight;

    /// <summary>
    /// Bot count starts at 0; MAX_BOTS sets the configured cap of four.
    /// </summary>
    private int numBots;

    /// <summary>
    /// Game setup defaults: 3 rounds, Timed round type and a round value of 3. Under Timed,
    /// DESCRIPTION_ROUND_TYPE_VALUE reads that value as 3 minutes.
    /// </summary>
    private int currentNumberOfRounds = 3;
    /// <summary>
    /// Holds one of the round-type ID_ constants (12, 13, 14 or 81), not a 0-based index.
    /// </summary>
    private int currentSelectedRoundType = ID_ROUND_TYPE_TIMED;
    private int currentSelectedRoundTypeValue = 3;
    /// <summary>
    /// One int per player slot, all 0 at start, for the slider-knob state.
    /// </summary>
    private int[] playerSliding = new int[4];

    private UIButton numberOfRoundsButton;
    private UITextInstance numberOfRoundsButtonText;
    private UIButton numberOfRoundsBox;
    private UITextInstance numberOfRoundsBoxText;

    private UIButton roundTypeBox;
    private UITextInstance roundTypeBoxText;

    private UIButton amountOfRoundTypeValueButton;
    private UITextInstance amountOfRoundTypeValueButtonText;
    private UIButton amountOfRoundTypeValueBox;
    private UITextInstance amountOfRoundTypeValueBoxText;

    private UIButton roundTypeButton_Timed;
    private UITextInstance roundTypeButtonText_Timed;
    private UIButton roundTypeButton_Overpower;
    private UITextInstance roundTypeButtonText_Overpower;
    private UIButton roundTypeButton_Stock;
    private UITextInstance roundTypeButtonText_Stock;
    private UIButton roundTypeButton_Zones;
    private UITextInstance roundTypeButtonText_Zones;
    private UIButton roundTypeDescriptionBox;
    private UITextInstance roundTypeDescriptionBoxText;

    private UIButton liveUpgradesButton;
    private UITextInstance liveUpgradesButtonText;
    /// <summary>
    /// Each toggle is a UIStateButton with a separate checkmark UIButton.
    /// </summary>
    private UIStateButton liveUpgradesStateButton;
    private UIButton liveUpgradesStateButtonCheckmark;


    private UIButton cumulativeButton;
    private UITextInstance cumulativeButtonText;
    private UIStateButton cumulativeStateButton;
    private UIButton cumulativeStateButtonCheckmark;


    private UIButton roundTypeNextButton;
    private UITextInstance roundTypeNextButtonText;

    private UIButton advancedOptionsButton;
    private UITextInstance advancedOptionsButtonText;
    #endregion
    #region advanced options
    /// <summary>
    /// Two GameObjects for the left and right control groups, plus one slider. The option boxes
    /// below are split into a first and second column.
    /// </summary>
    private GameObject leftAdvancedOptionsControls;
    private GameObject rightAdvancedOptionsControls;
    private UISlider advancedOptionsSlider;
    /// <summary>
    /// The advanced-options page counter starts at 1, not 0.
    /// </summary>
    private int advancedOptionsPage = 1;

    #region options
    #region 1st column
    #region basic
    #region move speed multiplier
    /// <summary>
    /// Every advanced option has a Box and BoxText pair. Names line up with the ID_ADVANCED_,
    /// MIN_/MAX_ and DESCRIPTION_ADVANCED_ constants for the same option.
    /// </summary>
    private UIButton moveSpeedMultiplierBox;
    private UITextInstance moveSpeedMultiplierBoxText;
    #endregion
    #region throw speed multiplier
    private UIButton throwSpeedMultiplierBox;
    private UITextInstance throwSpeedMultiplierBoxText;
    #endregion
    #region sprint speed multiplier
    private UIButton sprintSpeedMultiplierBox;
    private UITextInstance sprintSpeedMultiplierBoxText;
    #endregion
    #region sprint regen multiplier
    private UIButton sprintRegenMultiplierBox;
    private UITextInstance sprintRegenMultiplierBoxText;
    #endregion
    #region respawn delay
    private UIButton respawnDelayBox;
    private UITextInstance respawnDelayBoxText;
    #endregion
    #region respawn shield duration
    private UIButton respawnShieldDurationBox;
    private UITextInstance respawnShieldDurationBoxText;
    #endregion
    #region powerup spawn interval
    private UIButton powerupSpawnIntervalBox;
    private UITextInstance powerupSpawnIntervalBoxText;
    #endregion
    #region powerup spawns
    private UIButton powerupSpawnsBox;
    private UITextInstance powerupSpawnsBoxText;
    #endregion
    #region damage dealt powerup duration
    private UIButton damageDealtPowerupDurationBox;
    private UITextInstance damageDealtPowerupDurationBoxText;
    #endregion
    #region damage dealt powerup potency
    private UIButton damageDealtPowerupPotencyBox;
    private UITextInstance damageDealtPowerupPotencyBoxText;
    #endregion
    #region damage taken powerup duration
    private UIButton damageTakenPowerupDurationBox;
    private UITextInstance damageTakenPowerupDurationBoxText;
    #endregion
    #region damage taken powerup potency
    private UIButton damageTakenPowerupPotencyBox;
    private UITextInstance damageTakenPowerupPotencyBoxText;
    #endregion
    #region throw speed powerup duration
    private UIButton throwSpeedPowerupDurationBox;
    private UITextInstance throwSpeedPowerupDurationBoxText;
    #endregion
    #region throw speed powerup potency
    private UIButton throwSpeedPowerupPotencyBox;
    private UITextInstance throwSpeedPowerupPotencyBoxText;
    #endregion
    #region move speed powerup duration
    private UIButton moveSpeedPowerupDurationBox;
    private UITextInstance moveSpeedPowerupDurationBoxText;
    #endregion
    #region move speed powerup potency
    private UIButton moveSpeedPowerupPotencyBox;
    private UITextInstance moveSpeedPowerupPotencyBoxText;
    #endregion
    #region force multiplier
    private UIButton forceMultiplierBox;
    private UITextInstance forceMultiplierBoxText;
    #endregion
    #region hit/kill credit
    private UIButton hitCreditBox;
    private UITextInstance hitCreditBoxText;

    private UIButton killCreditBox;
    private UITextInstance killCreditBoxText;
    #endregion
    #endregion
    #region upgrades
    #region damage upgrade cost
    private UIButton damageUpgradeCostBox;
    private UITextInstance damageUpgradeCostBoxText;
    #endregion
    #region throw speed upgrade cost
    private UIButton throwSpeedUpgradeCostBox;
    private UITextInstance throwSpeedUpgradeCostBoxText;
    #endregion
    #region sprint upgrade cost
    private UIButton sprintUpgradeCostBox;
    private UITextInstance sprintUpgradeCostBoxText;
    #endregion
    #region move speed upgrade cost
    private UIButton moveSpeedUpgradeCostBox;
    private UITextInstance moveSpeedUpgradeCostBoxText;
    #endregion
    #region health upgrade cost
    private UIButton healthUpgradeCostBox;
    private UITextInstance healthUpgradeCostBoxText;
    #endregion
    #region offensive ability upgrade cost
    private UIButton offensiveAbilityUpgradeCostBox;
    private UITextInstance offensiveAbilityUpgradeCostBoxText;

    #endregion
    #region defensive ability upgrade cost
    private UIButton defensiveAbilityUpgradeCostBox;
    private UITextInstance defensiveAbilityUpgradeCostBoxText;
    #endregion
    #endregion
    #endregion
    #region 2nd column
    #region upgrades continued
    #region damage upgrade amount
    private UIButton damageUpgradeAmountBox;
    private UITextInstance damageUpgradeAmountBoxText;
    #endregion
    #region throw speed upgrade amount
    private UIButton throwSpeedUpgradeAmountBox;
    private UITextInstance throwSpeedUpgradeAmountBoxText;
    #endregion
    #region sprint upgrade amount
    private UIButton sprintUpgradeAmountBox;
    private UITextInstance sprintUpgradeAmountBoxText;
    #endregion
    #region move speed upgrade amount
    private UIButton moveSpeedUpgradeAmountBox;
    private UITextInstance moveSpeedUpgradeAmountBoxText;
    #endregion
    #region health upgrade amount
    private UIButton healthUpgradeAmountBox;
    private UITextInstance healthUpgradeAmountBoxText;
    #endregion
    #endregion
    #region class abilities
    #region frostball slow amount
    private UIButton frostballSlowAmountBox;
    private UITextInstance frostballSlowAmountBoxText;
    #endregion
    #region frostball slow duration
    private UIButton frostballSlowDurationBox;
    private UITextInstance frostballSlowDurationBoxText;
    #endregion
    #region deathball damage multiplier
    private UIButton deathballDamageMultiplierBox;
    private UITextInstance deathballDamageMultiplierBoxText;
    #endregion
    #endregion
    #region upgrade limits
    #region damage upgrade maximum
    private UIButton damageMaxUpgradesBox;
    private UITextInstance damageMaxUpgradesBoxText;

    #endregion
    #region throw speed upgrade maximum
    private UIButton throwSpeedMaxUpgradesBox;
    private UITextInstance throwSpeedMaxUpgradesBoxText;
    #endregion
    #region sprint upgrade maximum
    private UIButton sprintMaxUpgradesBox;
    private UITextInstance sprintMaxUpgradesBoxText;
    #endregion
    #region move speed upgrade maximum
    private UIButton moveSpeedMaxUpgradesBox;
    private UITextInstance moveSpeedMaxUpgradesBoxText;
    #endregion
    #region health upgrade maximum
    private UIButton healthMaxUpgradesBox;
    private UITextInstance healthMaxUpgradesBoxText;
    #endregion
    #endregion
    #endregion
    #endregion
    #region extra buttons
    #region load profile
    /// <summary>
    /// Load, save and mass-default buttons, matching ids 46, 47 and 48.
    /// </summary>
    private UIButton advancedOptionsLoadProfileButton;
    private UITextInstance advancedOptionsLoadProfileButtonText;
    #endregion
    #region save profile
    private UIButton advancedOptionsSaveProfileButton;
    private UITextInstance advancedOptionsSaveProfileButtonText;
    #endregion
    #region mass default
    private UIButton advancedOptionsMassDefaultButton;
    private UITextInstance advancedOptionsMassDefaultButtonText;
    #endregion
    #region profiles
    /// <summary>
    /// Five profile buttons matching ids 49 to 53 and the five PROFILE constants.
    /// </summary>
    private UIButton advancedOptionsProfile1Button;
    private UITextInstance advancedOptionsProfile1ButtonText;
    private UIButton advancedOptionsProfile2Button;
    private UITextInstance advancedOptionsProfile2ButtonText;
    private UIButton advancedOptionsProfile3Button;
    private UITextInstance advancedOptionsProfile3ButtonText;
    private UIButton advancedOptionsProfile4Button;
    private UITextInstance advancedOptionsProfile4ButtonText;
    private UIButton advancedOptionsProfile5Button;
    private UITextInstance advancedOptionsProfile5ButtonText;
    #endregion
    #endregion
    #endregion
    #region team selection
    private UIButton teamSelectionBox;
    private UITextInstance teamSelectionBoxText;

    /// <summary>
    /// The center node for player team selection.
    /// </summary>
    private UIButton playerTeamCenterNode;
    #endregion
    #region add bots
    /// <summary>
    /// One add-bot button per team, red and blue.
    /// </summary>
    private UIButton addRedTeamBotButton;
    private UITextInstance addRedTeamBotButtonText;
    private UIButton addBlueTeamBotButton;
    private UITextInstance addBlueTeamBotButtonText;

    /// <summary>
    /// Four bot class icons match MAX_BOTS, seven stat texts match the seven stat ids, and ten
    /// selection boxes match the ten classes. robotGameObjects holds eight.
    /// </summary>
    private UIButton[] botClassBoxIcon = new UIButton[4];
    private UITextInstance[] botClassStatsBoxText = new UITextInstance[7];
    private UIButton[] botClassSelectionBox = new UIButton[10];
    private UIButton[] botClassSelectionBoxIcon = new UIButton[10];
    private GameObject[] robotGameObjects = new GameObject[8];
    #endregion
    #region select maps
    private UIButton selectMapButton;
    private UITextInstance selectMapButtonText;

    private UIButton mapSelectionBox;
    private UITextInstance mapSelectionBoxText;

    private UIButton map1;
	private UIButton map2;

    /// <summary>
    /// Map index starts at 0. The TOAST_WRONG_MAP text limits the free version to the first map.
    /// </summary>
    private int whichMap;
    #endregion
    #endregion
    #endregion

	/// <summary>
	/// Starts false.
	/// </summary>
	private bool startingGame;
	
	/// <summary>
	/// Static, so every MainMenuUI instance shares one font reference, which lasts for the class's
	/// lifetime rather than any one object's.
	/// </summary>
	public static UIText textFont;
	#endregion
}
