/*
 * Holds the settings and running statistics of a dodgeball match and drives its rounds. StartGame
 * fades in a blanket overlay, loads the arena, spawns human and bot controllers from the per-slot
 * stat tables and builds the round's scoreboard text. During play, other scripts report hits,
 * kills, deaths, throws, ability uses, powerups and zone time through the Credit methods, which
 * count only while inRound is true and may end the round by starting EndRound. EndRound waits
 * about three real seconds, then either loads the Upgrades scene or paints the end-of-match board
 * with per-stat leaders and the winning team. ReturnToGame, when called, lets bots buy upgrades
 * and starts the next round. UIs, stats, kills, hits and points are indexed by player ID, while
 * playerStats and botStats are indexed by slot.
 */
using UnityEngine;
using System.Collections;

public class GameStats : MonoBehaviour {
	
	/// <summary>
	/// Selects how a round is won: roundDuration is read as minutes for TIMED, as the kill lead
	/// needed for OVERPOWER and as minutes on each team's zone clock for ZONES, while STOCK ends
	/// when a team has no opponents with stock lives left.
	/// </summary>
	public enum RoundType
	{
		TIMED = 0,
		OVERPOWER = 1,
		STOCK = 2,
		ZONES = 3,
	}
	
	public enum AdvancedOptionsProfile
	{
		Default = 0,
		Custom = 1,
		Profile1 = 2,
		Profile2 = 3,
		Profile3 = 4,
		Profile4 = 5,
		Profile5 = 6
	}
	
	/// <summary>
	/// Set by StartGame, so it stays unset until a game has been started.
	/// </summary>
	public static GameStats instance;
	
	public static GameStats.AdvancedOptionsProfile currentProfile; 
	
	public bool liveUpgrades = true;
	
	public Board board;
	
	public GameObject FPCPrefab;
	
	/// <summary>
	/// Indexed by player ID (0 to 7), not by slot; filled while spawning, and a null entry means no
	/// one with that ID is in the match, which is why many loops skip nulls.
	/// </summary>
	public PlayerUI[] UIs = new PlayerUI[8];
	
	/// <summary>
	/// curRound counts finished rounds; EndRound increments it and compares it with numRounds to
	/// choose between the Upgrades scene and the end board.
	/// </summary>
	public int map, numPlayers, numRounds, curRound, roundDuration;
	
	public RoundType roundType;
	
	/// <summary>
	/// Tuning values are floats even where they are costs or counts; the getters round them with
	/// Mathf.RoundToInt, which sends halves to the even number, so a cost of 2.5 comes back as 2.
	/// </summary>
	public float 	moveSpeedMultiplier,
					throwSpeedMultiplier,
					sprintSpeedMultiplier,
					sprintRegenMultiplier,
					respawnDelay,
					respawnShieldDuration,
					powerupSpawnInterval,
					powerupSpawns,
					forceMultiplier,
					damageDealtPowerupDuration,
					damageDealtPowerupPotency,
					damageTakenPowerupDuration,
					damageTakenPowerupPotency,
					throwSpeedPowerupDuration,
					throwSpeedPowerupPotency,
					moveSpeedPowerupDuration,
					moveSpeedPowerupPotency,
					hitCredit, 
					killCredit,
					
					damageUpgradeCost,
					throwSpeedUpgradeCost,
					sprintUpgradeCost,
					moveSpeedUpgradeCost,
					healthUpgradeCost,
					offensiveAbilityUpgradeCost,
					defensiveAbilityUpgradeCost,
					
					frostballSlowMultiplier,
					frostballSlowDuration,
					deathballDamageMultiplier,
					
					damageUpgradeAmount,
					throwSpeedUpgradeAmount,
					sprintUpgradeAmount,
					moveSpeedUpgradeAmount,
					healthUpgradeAmount,
					
					damageMaxUpgrades,
					throwSpeedMaxUpgrades,
					sprintMaxUpgrades,
					moveSpeedMaxUpgrades,
					healthMaxUpgrades;
					
	/// <summary>
	/// When true, the end board scores the whole match (total kills or rounds won); when false, it
	/// scores only the last round.
	/// </summary>
	public bool cumulative;							
	
	/// <summary>
	/// Whole-match tally per player ID in rows 0 to 7; the end board takes the maximum of each
	/// column over all eight rows.
	/// </summary>
	private int[,] stats = new int[8,6];
	
	// Columns are points, kills, deaths, balls thrown, abilities used, powerups collected
	
	public int[,] playerStats, playerUpgrades;
	/// <summary>
	/// Slot-indexed: entry i describes the i-th human, whose player ID is playerID[i] and whose
	/// team is playerTeam[i]; ouyaPlayer[i] is passed to Player.SetStats when spawning.
	/// </summary>
	public int[] playerScreen, playerTeam, playerID, ouyaPlayer;
	public bool[] playerAutoLookAhead, playerLockonDirectionOverride;
	public Targeting.DistanceControlType[] targetDistanceControl;
	public Texture[] playerClassIcons;	// 0 = damage, 1 = throw speed, 2 = sprint, 3 = move speed, 4 = health, 5 & 6 = benefit/drawback
	
	public int numBots;
	
	/// <summary>
	/// Same layout as the human tables: columns 0 to 4 are the stat values passed to SetStats,
	/// columns 5 and 6 choose the defensive and offensive skill, and botUpgrades counts purchases
	/// per stat column.
	/// </summary>
	public int[,] botStats, botUpgrades; // [botNumber][statNumber]
	
	public int[] botTeam, botID;
	
	/// <summary>
	/// Indexed by player ID; points is the spendable credit total that hits and kills add to and
	/// bot upgrades subtract from.
	/// </summary>
	public int[] kills, hits, points;
	
	public UIText textFont;
	
	private UITextInstance timeText, redTeamText;
	/// <summary>
	/// Seconds left on red's zone clock in ZONES rounds; the team whose clock reaches zero wins.
	/// </summary>
	private float redTeamValue;
	private UITextInstance blueTeamText;
	private float blueTeamValue;
	
	private UIButton theRulesBox;
	private UITextInstance theRulesBoxText;
	
	private float timer;
	
	/// <summary>
	/// OVERPOWER kill counts per team; StartGame resets them to zero, ReturnToGame does not.
	/// </summary>
	private int redKills, blueKills;
	
	public bool inRound;
	
	/// <summary>
	/// Rounds won per team across the match, used for cumulative scoring in OVERPOWER, STOCK and
	/// ZONES.
	/// </summary>
	private int redTeamWins, blueTeamWins;
	
	/// <summary>
	/// Record which team won the latest round; the non-cumulative end board reads them.
	/// </summary>
	private bool redJustWon, blueJustWon;
	
	/// <summary>
	/// Full-screen overlay copied from the background texture object and kept across scene loads;
	/// it carries the fade-in, fade-out and slide transitions.
	/// </summary>
	private GameObject blanket;
	
	/// <summary>
	/// Set once by QuitToMainMenu so repeated requests start only one quit sequence.
	/// </summary>
	public bool quitting;
	
	/// <summary>
	/// Last Time.realtimeSinceStartup reading, which lets EndRound measure real time regardless of
	/// timeScale.
	/// </summary>
	private float realtimeTimer;
	
	// Public method for getting values while out of the game scene
	public int GetStatValue(int id, int stat)
	{
		for(int i = 0; i < numPlayers; i++)
		{
			if(playerID[i] == id)
			{
				return playerStats[i, stat];
			}
		}
		
		for(int i = 0; i < numBots; i++)
		{
			if(botID[i] == id)
			{
				return botStats[i, stat];
			}
		}
		
		return 0;
	}
	
	// public method for getting values while out of the game scene
	public int GetUpgradeValue(int id, int stat)
	{
		for(int i = 0; i < numPlayers; i++)
		{
			if(playerID[i] == id)
			{
				return playerUpgrades[i, stat];
			}
		}
		
		for(int i = 0; i < numBots; i++)
		{
			if(botID[i] == id)
			{
				return botUpgrades[i, stat];
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Runs the TIMED countdown at the fixed step; other round types, or the time before the timer
	/// text exists, do nothing here.
	/// </summary>
	void FixedUpdate () {
		if(roundType == RoundType.TIMED && timeText != null)
		{
			if(inRound)
			{
				// The timer is decremented inside the comparison, and the text is rebuilt only
				// when the whole-second part changes; e.g. 60.01 minus 0.02 gives 59.99, so 60
				// differs from 59 and the label becomes 0:59.
				if((int)timer != (int)(timer -= Time.fixedDeltaTime))
				{
					timeText.text = (int)timer/60 + ":" + ((int)timer%60).ToString("00");
				}
			}
				
			// EndRound clears inRound before its first yield, so this starts it once per round
			// even though FixedUpdate keeps running.
			if(inRound && timer <= 0)
			{
				StartCoroutine(EndRound());
			}
		}
	}
	
	/// <summary>
	/// Maps a stat index to its price: 0 to 4 are damage, throw speed, sprint, move speed and
	/// health, 5 is the defensive ability and 6 the offensive one, 7 and 8 cost a fixed 4, and
	/// anything else costs 0.
	/// </summary>
	public int GetStatUpgradeCost(int statID)
	{
		switch(statID)
		{
		case 0:
			return Mathf.RoundToInt(damageUpgradeCost);
		case 1:
			return Mathf.RoundToInt(throwSpeedUpgradeCost);
		case 2:
			return Mathf.RoundToInt(sprintUpgradeCost);
		case 3:
			return Mathf.RoundToInt(moveSpeedUpgradeCost);
		case 4:
			return Mathf.RoundToInt(healthUpgradeCost);
		case 5:
			return Mathf.RoundToInt(defensiveAbilityUpgradeCost);
		case 6:
			return Mathf.RoundToInt(offensiveAbilityUpgradeCost);
		case 7:
			return 4;
		case 8:
			return 4;
		default:
			return 0;
		}
	}
	
	/// <summary>
	/// Only the five numeric stats have an increment; DoAIUpgrades adds this to the bot's stat
	/// column after each purchase.
	/// </summary>
	public int GetStatUpgradeAmount(int statID)
	{
		switch(statID)
		{
		case 0:
			return Mathf.RoundToInt(damageUpgradeAmount);
		case 1:
			return Mathf.RoundToInt(throwSpeedUpgradeAmount);
		case 2:
			return Mathf.RoundToInt(sprintUpgradeAmount);
		case 3:
			return Mathf.RoundToInt(moveSpeedUpgradeAmount);
		case 4:
			return Mathf.RoundToInt(healthUpgradeAmount);
		default:
			return 0; // Abilities have other math for determining a points value of the stat
		}
	}
	
	/// <summary>
	/// Abilities cap at two upgrades each, numeric stats use the tuned maxima, and unknown indexes
	/// return 0.
	/// </summary>
	public int GetStatMaxUpgrades(int statID)
	{
		switch(statID)
		{
		case 0: 
			return Mathf.RoundToInt(damageMaxUpgrades);
		case 1: 
			return Mathf.RoundToInt(throwSpeedMaxUpgrades);
		case 2: 
			return Mathf.RoundToInt(sprintMaxUpgrades);
		case 3: 
			return Mathf.RoundToInt(moveSpeedMaxUpgrades);
		case 4: 
			return Mathf.RoundToInt(healthMaxUpgrades);
		case 5:
			return 2;
		case 6:
			return 2;
		default:
			return 0;
		}
	}
	
	public void QuitToMainMenu()
	{
		if(!quitting)
		{
			quitting = true;
			StartCoroutine(QuittingToMainMenu());
		}
	}

	/// <summary>
	/// Fades the blanket's vertex alpha up in 0.02 steps, so 50 steps of about 0.02 s each, roughly
	/// one second; waiting on DateTime instead of WaitForSeconds keeps the fade moving even while
	/// timeScale is 0.
	/// </summary>
	private IEnumerator QuittingToMainMenu()
	{
		blanket.transform.position = new Vector3(blanket.transform.localScale.x*0.5f, -blanket.transform.localScale.y*0.5f, blanket.transform.position.z);
		
		MeshFilter meshFilter = blanket.GetComponent<MeshFilter>();
		Color col = new Color(0f, 0.74509805f, 1f, 0f);
		Color[] vertColors = new Color[4];
		
		while(col.a < 1)
		{
			col.a += 0.02f;
			for(int i = 0; i < 4; i++)
			{
				vertColors[i] = col;
			}
			meshFilter.mesh.colors = vertColors;
			System.DateTime nextTime = System.DateTime.Now.AddSeconds(0.02);
			while(System.DateTime.Now < nextTime)
			{
				yield return null;
			}
		}
		
		// timeScale carries across scene loads, so it is restored before the menu loads.
		Time.timeScale = 1f;
		
		Application.LoadLevel("MainMenu");
		
		// This object and the blanket are destroyed only after loading finishes; the blanket was
		// marked DontDestroyOnLoad in StartGame, so the load alone would not remove it.
		while(Application.isLoadingLevel)
		{
			yield return null;
		}
		
		Destroy(gameObject);
	
		Destroy(blanket);
	}
	
	public void LoadUpgradesScene()
	{
		StartCoroutine(StartUpgradesEnumerator());
	}
	
	/// <summary>
	/// The UpgradesUI lookup has to wait until loading ends, because the UI object only exists in
	/// the new scene; this object is then handed to it.
	/// </summary>
	private IEnumerator StartUpgradesEnumerator()
	{
		Application.LoadLevel("Upgrades");
		
		while(Application.isLoadingLevel)
		{
			yield return null;
		}
		
		GameObject.Find("UI").GetComponent<UpgradesUI>().InitUpgradesUI(this);
	}
	
	/// <summary>
	/// Starts a new match: clears the round-win flags and kill counts, creates the persistent
	/// blanket 80 units lower on z than the background it copies, publishes instance and starts the
	/// load sequence.
	/// </summary>
	public void StartGame()
	{
		redJustWon = false;
		blueJustWon = false;
		
		blanket = Instantiate(GameObject.Find("Dodgeball Background Texture"))as GameObject;		
		blanket.name = "UIBlanket";
		blanket.transform.position -= new Vector3(0, 0, 80);
		DontDestroyOnLoad(blanket);
		
		redKills = 0;
		blueKills = 0;
		
		instance = this;
		
		StartCoroutine(StartGameEnumerator());
	}
	
	/// <summary>
	/// Begins each later round: bot upgrades are bought first, then the load sequence starts and
	/// the blanket is placed 40 units lower on z than the current scene's background.
	/// </summary>
	public void ReturnToGame()
	{
		DoAIUpgrades();
		StartCoroutine(StartGameEnumerator());
		blanket.transform.position = GameObject.Find("Dodgeball Background Texture").transform.position - new Vector3(0, 0, 40);
	}
	
	/// <summary>
	/// team 0 is red and any other value blue. Each call takes amount seconds from that team's
	/// clock and refreshes its m:ss label; at zero or below that team wins, e.g. 120 seconds at 0.5
	/// per call needs 240 calls. Ignored outside a round.
	/// </summary>
	public void CreditZoneTimer(int team, float amount)
	{
		if(!inRound)
		{
			return;
		}
		
		if(team == 0)
		{
			redTeamValue -= amount;
			redTeamText.text  = (int)redTeamValue/60 + ":" + ((int)redTeamValue%60).ToString("00");
			if(redTeamValue <= 0)
			{
				redJustWon = true;
				blueJustWon = false;
				redTeamWins++;
				StartCoroutine(EndRound());
			}
		}
		else 
		{
			blueTeamValue -= amount;
			blueTeamText.text  = (int)blueTeamValue/60 + ":" + ((int)blueTeamValue%60).ToString("00");
			if(blueTeamValue <= 0)
			{
				redJustWon = false;
				blueJustWon = true;
				blueTeamWins++;
				StartCoroutine(EndRound());
			}
		}
	}
	
	/// <summary>
	/// Adds the rounded hitCredit to the ID's match points and spendable points and counts the hit;
	/// the credit display is updated only with live upgrades on.
	/// </summary>
	public void CreditHit(int id)
	{	
		if(!inRound)
		{
			return;
		}
		
		stats[id, 0] += Mathf.RoundToInt(hitCredit);
		hits[id]++;
		points[id] += Mathf.RoundToInt(hitCredit);
		if(liveUpgrades)
		{
			UIs[id].SetCredits(points[id]);
		}
	}
	
	/// <summary>
	/// Column 2 of stats is deaths.
	/// </summary>
	public void CreditDeath(int id)
	{
		if(!inRound)
		{
			return;
		}
		stats[id, 2]++;
	}
	
	/// <summary>
	/// Column 3 of stats is balls thrown.
	/// </summary>
	public void CreditBallThrown(int id)
	{
		if(!inRound)
		{
			return;
		}
		
		stats[id, 3]++;
	}
	
	/// <summary>
	/// Column 4 of stats is abilities used.
	/// </summary>
	public void CreditAbilityUsed(int id)
	{
		if(!inRound)
		{
			return;
		}
		
		stats[id, 4]++;
	}
	
	/// <summary>
	/// Column 5 of stats is powerups collected.
	/// </summary>
	public void CreditPowerupTaken(int id)
	{
		if(!inRound)
		{
			return;
		}
		
		stats[id, 5]++;
	}
	
	/// <summary>
	/// Kill credit goes to both match points and spendable points; then OVERPOWER and STOCK check
	/// whether this kill ends the round, while TIMED and ZONES rounds are never ended here.
	/// </summary>
	public void CreditKill(int id)
	{
		if(!inRound)
		{
			return;
		}
		
		stats[id, 0] += Mathf.RoundToInt(killCredit);
		stats[id, 1]++;
		
		UIs[id].IncrementKills();
		
		kills[id]++;
		points[id] += Mathf.RoundToInt(killCredit);
		
		if(liveUpgrades)
		{
			UIs[id].SetCredits(points[id]);
		}
		
		if(roundType == RoundType.OVERPOWER)
		{
			// The killer's ID is looked up among humans and bots; even team numbers count for red
			// and odd ones for blue.
			for(int i = 0; i < playerID.Length; i++)
			{
				if(playerID[i] == id)
				{
					if(playerTeam[i] %2 == 0)
					{
						redKills++;
						redTeamText.text = redKills.ToString();
					}
					else
					{
						blueKills++;
						blueTeamText.text = blueKills.ToString();
					}
				}
			}
			for(int i = 0; i < botID.Length; i++)
			{
				if(botID[i] == id)
				{
					if(botTeam[i] %2 == 0)
					{
						redKills++;
						redTeamText.text = redKills.ToString();
					}
					else
					{
						blueKills++;
						blueTeamText.text = blueKills.ToString();
					}
				}
			}
			
			// The round ends once one side leads by roundDuration kills; e.g. with roundDuration
			// 5, red at 7 and blue at 2 ends it with red as the winner.
			if(Mathf.Abs(blueKills - redKills) >= roundDuration)
			{
				if(redKills > blueKills)
				{
					redJustWon = true;
					blueJustWon = false;
					redTeamWins++;
					
				}
				else
				{
					redJustWon = false;
					blueJustWon = true;
					blueTeamWins++;
				}
				StartCoroutine(EndRound());
			}
		}
		else if(roundType == RoundType.STOCK)
		{
			// The killer's team wins only when every spawned player on another team has no stock
			// lives left; one opponent with lives returns early. Here team 0 is red and anything
			// else blue.
			int team = UIs[id].playerScript.team;
			for(int i = 0; i < 8; i++)
			{
				if(UIs[i] != null && UIs[i].playerScript.team != team && UIs[i].playerScript.stockLives > 0)
				{
					return;
				}
			}
			if(team == 0)
			{
				redJustWon = true;
				blueJustWon = false;
				redTeamWins++;
			}
			else
			{
				redJustWon = false;
				blueJustWon = true;
				blueTeamWins++;
			}
			StartCoroutine(EndRound());
		}
	}
	
	/// <summary>
	/// Pushes the stored slot stats for this ID onto the live Player and passes column 4 to
	/// SetNewMaxHealth; nothing happens when upgrades are not live or the ID is in neither table.
	/// </summary>
	public void RequestNewStats(int id)
	{
		if(!liveUpgrades)
		{
			return;
		}
		
		for(int i = 0; i < numPlayers; i++)
		{
			if(playerID[i] == id)
			{
				UIs[id].playerScript.SetStats(playerStats[i, 0], playerStats[i, 1], playerStats[i, 2], playerStats[i, 3], playerStats[i, 4]);
				UIs[id].SetNewMaxHealth(playerStats[i, 4], true);
			}
		}
		for(int i = 0; i < numBots; i++)
		{
			if(botID[i] == id)
			{
				UIs[id].playerScript.SetStats(botStats[i, 0], botStats[i, 1], botStats[i, 2], botStats[i, 3], botStats[i, 4]);
				UIs[id].SetNewMaxHealth(botStats[i, 4], true);
			}
		}
	}
	
	/// <summary>
	/// Stops every spawned player and clears inRound before the first yield, so later Credit calls
	/// are ignored at once.
	/// </summary>
	private IEnumerator EndRound()
	{
		for(int i = 0; i < 8; i++)
		{
			if(UIs[i] != null)
			{
				UIs[i].playerScript.EndRound();
			}
		}
		inRound = false;
		
		SoundSourcer.instance.Finish();
		
		curRound++;
		
		realtimeTimer = Time.realtimeSinceStartup;
		
		// timePassed starts at 1 and loses real elapsed seconds divided by 3, so the pause lasts
		// about three real seconds whatever timeScale is.
		float timePassed = 1f;
		while(timePassed > 0)
		{
			timePassed -= (Time.realtimeSinceStartup - realtimeTimer)/3f;
			realtimeTimer = Time.realtimeSinceStartup;
			
			yield return 0;
		}
		
		Time.timeScale = 1f;
		
		// curRound was already incremented, so with numRounds 3 the third round's end paints the
		// board instead of loading Upgrades.
		if(curRound < numRounds)
		{
			LoadUpgradesScene();
		}
		else
		{
			PaintEndMatchBoard();
		}
	}
	
	/// <summary>
	/// Shows the end board: for each of the six stats columns it writes the highest value and its
	/// holder's label in that player's colour, cycling through tied holders, then works out team
	/// scores by round type.
	/// </summary>
	private void PaintEndMatchBoard()
	{
		inRound = false;
		
		board.gameObject.SetActive(true);
		
		SoundSourcer.instance.PlayDumbSound(SoundSourcer.instance.chainsClip);
		
		board.boardCamera.SetActive(true);
		
		TextMesh pMesh = null, vMesh = null;
		
		int i, j;
		
		for(i = 0; i < 6; i++)
		{
			switch(i)
			{
			case 0:
				pMesh = board.transform.Find("Most Points P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Points V").GetComponent<TextMesh>();
					break;
			case 1:
				pMesh = board.transform.Find("Most Kills P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Kills V").GetComponent<TextMesh>();
					break;
			case 2:
				pMesh = board.transform.Find("Most Deaths P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Deaths V").GetComponent<TextMesh>();
					break;
			case 3:
				pMesh = board.transform.Find("Most Balls Thrown P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Balls Thrown V").GetComponent<TextMesh>();
					break;
			case 4:
				pMesh = board.transform.Find("Most Abilities Used P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Abilities Used V").GetComponent<TextMesh>();
					break;
			case 5:
				pMesh = board.transform.Find("Most Powerups P").GetComponent<TextMesh>();
				vMesh = board.transform.Find("Most Powerups V").GetComponent<TextMesh>();
					break;
			}
			
			vMesh.text = Mathf.Max(stats[0, i], stats[1, i], stats[2, i], stats[3, i], stats[4, i], stats[5, i], stats[6, i], stats[7, i]).ToString();
			
			string[] winningNames = GetStatWinners(i);
			
			// A single leader is written directly; ties are shown one at a time by
			// AlternateValues.
			if(winningNames.Length == 1)
			{
				pMesh.text = winningNames[0];
				pMesh.renderer.material.color = GetPlayerColor(winningNames[0]);
			}
			else
			{
				Color[] winningColors = new Color[winningNames.Length];
				for(j = 0; j < winningNames.Length; j++)
				{
					winningColors[j] = GetPlayerColor(winningNames[j]);
				}
				StartCoroutine(AlternateValues(winningNames, winningColors, pMesh));
			}
		}
		
		vMesh = board.transform.Find("Winning Team V").GetComponent<TextMesh>();
		
		TextMesh score1 = board.transform.Find("Red Team Score").GetComponent<TextMesh>(), 
				 score2 = board.transform.Find("Blue Team Score").GetComponent<TextMesh>();
		
		// t1 is red and t2 blue. TIMED sums kills by team, whole-match from stats when cumulative
		// and otherwise from each UI's kill count; the other types use rounds won when cumulative,
		// or 100 to 0 from the last-round flags, which serve only for the comparison.
		int t1Score = 0, t2Score = 0;
		switch(roundType)
		{
		case RoundType.TIMED:
			for(int k = 0; k < 8; k++)
			{
				if(UIs[k] != null)
				{
					if(cumulative)
					{
						if(UIs[k].playerScript.team == 0)
						{
							t1Score += stats[k, 1];
						}
						else
						{
							t2Score += stats[k, 1];
						}
					}
					else
					{
						if(UIs[k].playerScript.team == 0)
						{
							t1Score += UIs[k].numKills;
						}
						else
						{
							t2Score += UIs[k].numKills;
						}
					}
					
				}
			}
			break;
		case RoundType.OVERPOWER:
			if(cumulative)
			{
				t1Score = redTeamWins;
				t2Score = blueTeamWins;
			}
			else
			{
				if(redJustWon)
				{
					t1Score = 100;
					t2Score = 0;
				}
				else if(blueJustWon)
				{
					t1Score = 0;
					t2Score = 100;
				}
			}
			break;
		case RoundType.STOCK:
			if(cumulative)
			{
				t1Score = redTeamWins;
				t2Score = blueTeamWins;
			}
			else
			{
				if(redJustWon)
				{
					t1Score = 100;
					t2Score = 0;
				}
				else if(blueJustWon)
				{
					t1Score = 0;
					t2Score = 100;
				}
			}
			break;
		case RoundType.ZONES:
			if(cumulative)
			{
				t1Score = redTeamWins;
				t2Score = blueTeamWins;
			}
			else
			{
				if(redJustWon)
				{
					t1Score = 100;
					t2Score = 0;
				}
				else if(blueJustWon)
				{
					t1Score = 0;
					t2Score = 100;
				}
			}
			break;
		}		
		
		// Equal scores leave the winner text and the Return highlight unset.
		if(t1Score > t2Score)
		{
			vMesh.text = "Red Team!";
			vMesh.renderer.material.color = Color.red;
			
			StartCoroutine(HighlightReturnToMenuMesh(Color.red));
		}
		else if(t2Score > t1Score)
		{
			vMesh.text = "Blue Team!";
			vMesh.renderer.material.color = Color.blue;
			
			StartCoroutine(HighlightReturnToMenuMesh(Color.blue));
		}
		
		// The 100 to 0 values are only markers, which is why only cumulative or TIMED scores are
		// printed.
		if(cumulative || roundType == RoundType.TIMED) // Otherwise they aren't valid
		{
			score1.text = t1Score.ToString();
			score1.renderer.material.color = Color.red;
			
			score2.text = t2Score.ToString();
			score2.renderer.material.color = Color.blue;
		}
	}
	
	/// <summary>
	/// Flashes the Return label between the team colour and white every 0.03 s of scaled time; the
	/// loop ends once the mesh is destroyed, since a destroyed Unity object compares equal to null.
	/// </summary>
	private IEnumerator HighlightReturnToMenuMesh(Color toColor)
	{
		TextMesh tMesh = board.transform.Find("Return").GetComponent<TextMesh>();
		bool swap = true;
		while(tMesh != null)
		{
			tMesh.renderer.material.color = swap ? toColor : Color.white;
			yield return new WaitForSeconds(0.03f);
			swap = !swap;
		}
	}
	
	/// <summary>
	/// Same team score rules as the cumulative end board for one team: summed whole-match kills for
	/// TIMED, rounds won otherwise.
	/// </summary>
	public int GetCumulativeScore(int team)
	{
		int score = 0;
		
		switch(roundType)
		{
		case RoundType.TIMED:
			for(int i = 0; i < 8; i++)
			{
				if(UIs[i] != null && UIs[i].playerScript.team == team)
				{
					score += stats[i, 1];
				}
			}
			break;
		case RoundType.OVERPOWER:
			score = (team == 0) ? redTeamWins : blueTeamWins;
			break;
		case RoundType.STOCK:
			score = (team == 0) ? redTeamWins : blueTeamWins;
			break;
		case RoundType.ZONES:
			score = (team == 0) ? redTeamWins : blueTeamWins;
			break;
		}
		
		return score;
	}
	
	/// <summary>
	/// Shows the tied names in turn, one per second, wrapping back to the first; it never ends by
	/// itself and runs until its object is gone or coroutines are stopped.
	/// </summary>
	private IEnumerator AlternateValues(string[] names, Color[] colors, TextMesh mesh)
	{
		int index = 0;
		mesh.text = names[index];
		mesh.renderer.material.color = colors[index];
		
		while(true)
		{
			yield return new WaitForSeconds(1f);
			
			if(++index >= names.Length)
			{
				index = 0;
			}
			
			mesh.text = names[index];
			mesh.renderer.material.color = colors[index];
		}
	}
	
	/// <summary>
	/// Labels each ID that matches the maximum and has a UI: humans as "[P" plus their 1-based
	/// slot, bots as "[B" plus theirs, e.g. bot slot 2 becomes "[B3]".
	/// </summary>
	private string[] GetStatWinners(int stat)
	{
		int max = Mathf.Max(stats[0, stat], stats[1, stat], stats[2, stat], stats[3, stat], stats[4, stat], stats[5, stat], stats[6, stat], stats[7, stat]);
		System.Collections.ArrayList winners = new System.Collections.ArrayList();
		
		for(int i = 0; i < 8; i++)
		{
			if(max == stats[i, stat] && UIs[i] != null)
			{
				for(int j = 0; j < playerID.Length; j++)
				{
					if(playerID[j] == i)
					{
						winners.Add("[P" + (j+1) + "]");
					}
				}
				for(int j = 0; j < botID.Length; j++)
				{
					if(botID[j] == i)
					{
						winners.Add("[B" + (j+1) + "]");
					}
				}
			}
		}
		
		return (string[])winners.ToArray(typeof(string));
	}
	
	/// <summary>
	/// Reverses the label: the single character after "[P" or "[B" is the 1-based slot, so "[B3]"
	/// gives botID[2].
	/// </summary>
	private int ExtractPlayerID(string name)
	{
		int ind = int.Parse(name.Substring(2, 1))-1;
		return (name.Contains("P")) ? playerID[ind] : botID[ind];
	}
	
	/// <summary>
	/// IDs 0 to 7 map to the eight player colours; anything else is black.
	/// </summary>
	private Color GetPlayerColor(string name)
	{
		int id = ExtractPlayerID(name);
		switch(id)
		{
		case 0:
			return Player.player1Color;
		case 1:
			return Player.player2Color;
		case 2:
			return Player.player3Color;
		case 3:
			return Player.player4Color;
		case 4:
			return Player.player5Color;
		case 5:
			return Player.player6Color;
		case 6:
			return Player.player7Color;
		case 7:
			return Player.player8Color;
		default:
			return Color.black;
		}
	}
	
	/// <summary>
	/// Unfreezes every spawned player: movement starts, alive is set and the ability components
	/// that were added disabled are switched on.
	/// </summary>
	public void ReleasePlayers()
	{
		for(int i = 0; i < UIs.Length; i++)
		{
			if(UIs[i] != null)
			{
				UIs[i].playerScript.StartMovement();
				UIs[i].playerScript.alive = true;
				UIs[i].GetComponent<DefensiveAbility>().enabled = true;
				UIs[i].GetComponent<OffensiveAbility>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Fades the blanket in over about a second of scaled time, clears the current menu screen,
	/// loads the arena, spawns everyone frozen and builds the round's text, then slides the blanket
	/// away.
	/// </summary>
	private IEnumerator StartGameEnumerator()
	{
		MeshFilter meshFilter = blanket.GetComponent<MeshFilter>();
		Color col = new Color(0f, 0.74509805f, 1f, 0f);
		Color[] vertColors = new Color[4];
		
		while(col.a < 1)
		{
			col.a += 0.02f;
			for(int i = 0; i < 4; i++)
			{
				vertColors[i] = col;
			}
			meshFilter.mesh.colors = vertColors;
			yield return new WaitForSeconds(0.02f);
		}
		
		if(Application.loadedLevelName == "MainMenu")
		{
			GameObject.Find("UI").GetComponent<MainMenuUI>().ClearScreen();
		}
		else if(Application.loadedLevelName == "Upgrades")
		{
			GameObject.Find("UI").GetComponent<UpgradesUI>().ClearScreen();
		}
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("Environment1");
		
		// inRound and the timer are set straight after the load request; roundDuration is in
		// minutes, e.g. 3 gives 180 seconds.
		inRound = true;
		if(roundType == RoundType.TIMED)
		{
			timer = roundDuration * 60;
		}
		
		FPCPrefab = Resources.Load("Player Controller")as GameObject;
		
		StartCoroutine(GameObject.Find("Loading Text").GetComponent<LoadingTextScript>().StartLoadingText());
		
		while(Application.isLoadingLevel)
		{
			yield return null;
		}
		
		textFont = new UIText("arial", "arial.png");
		GameObject.Find("Loading Text").GetComponent<LoadingTextScript>().RedrawText();
		
		// Insets all three cameras by half the overscan on each side, e.g. 0.1 gives a rect at
		// 0.05, 0.05 sized 0.9 by 0.9.
		float overscan = PlayerPrefs.GetFloat("Overscan", 0f);
		GameObject.Find("Main Camera").camera.rect = new Rect(overscan*0.5f, overscan*0.5f, 1f-overscan, 1f-overscan);
		GameObject.Find("UICamera").camera.rect = new Rect(overscan*0.5f, overscan*0.5f, 1f-overscan, 1f-overscan);
		board.boardCamera.camera.rect = new Rect(overscan*0.5f, overscan*0.5f, 1f-overscan, 1f-overscan);
		
		// The reason for this delay is to account for and wait out possible multithreaded level loading and separate Start() methods
		while(Time.timeScale == 0)
		{
			yield return null;
		}
		
		GameObject.Find("UICamera").camera.nearClipPlane = -100;
		
		// Each human gets a controller with its robot as child, the layer "Team" plus its team
		// number, and a facing toward the centre. IDs below 4 stand at x -12.5 and the rest at
		// 12.5, with z 12, 4, -4, -12 for ID mod 4 of 0 to 3; e.g. ID 5 spawns at (12.5, 0.2, 4).
		for(int i = 0; i < numPlayers; i++)
		{
			GameObject player = Instantiate(FPCPrefab, Vector3.zero, transform.rotation)as GameObject;
			GameObject robot = Instantiate(Resources.Load("Robots/Robot " + (playerID[i]+1))as GameObject)as GameObject;
			robot.name = "Robot";
			robot.transform.parent = player.transform;
			robot.transform.localEulerAngles = Vector3.zero;
			robot.transform.localPosition = Vector3.zero;
			
			player.name = "Player Controller " + playerID[i];
			player.layer = LayerMask.NameToLayer("Team" + playerTeam[i]);
			player.transform.position = new Vector3((playerID[i] < 4) ? -12.5f : 12.5f, .2f, 12 - (playerID[i]%4) * 8);
			
			Player p = player.GetComponent<Player>();
			
			p.SetStats(playerStats[i, 0], playerStats[i, 1], playerStats[i, 2], playerStats[i, 3], playerStats[i, 4], playerID[i], ouyaPlayer[i], i, playerTeam[i], false);
			
			// Keyed by ID so the Credit methods can reach this player by ID.
			UIs[playerID[i]] = player.GetComponent<PlayerUI>();

			player.transform.LookAt(new Vector3(0, player.transform.position.y, 0));
			
			AddDefensiveSkill(playerStats[i, 5], player);
			AddOffensiveSkill(playerStats[i, 6], player);
			
			AIDirector.instance.RegisterPlayer(p);
			
			// Players start stopped; ReleasePlayers starts them again.
			p.StopMovement();
		}
		
		// Bots spawn the same way, but pass their slot in the ouyaPlayer position, flag themselves
		// as bots and get an AI component before registering with AIDirector.
		for(int i = 0; i < numBots; i++)
		{
			GameObject player = Instantiate(FPCPrefab, Vector3.zero, transform.rotation)as GameObject;
			GameObject robot = Instantiate(Resources.Load("Robots/Robot " + (botID[i]+1))as GameObject)as GameObject;
			robot.name = "Robot";
			robot.transform.parent = player.transform;
			robot.transform.localEulerAngles = Vector3.zero;
			robot.transform.localPosition = Vector3.zero;
			
			player.name = "Player Controller " + botID[i];
			player.layer = LayerMask.NameToLayer("Team" + botTeam[i]);
			player.transform.position = new Vector3((botID[i] < 4) ? -12.5f : 12.5f, .2f, 12 - (botID[i]%4) * 8);
			
			Player p = player.GetComponent<Player>();
			
			p.SetStats(botStats[i, 0], botStats[i, 1], botStats[i, 2], botStats[i, 3], botStats[i, 4], botID[i], i, i, botTeam[i], true);
			
			UIs[botID[i]] = player.GetComponent<PlayerUI>();
			
			player.transform.LookAt(new Vector3(0, player.transform.position.y, 0));
			
			AddDefensiveSkill(botStats[i, 5], player);
			AddOffensiveSkill(botStats[i, 6], player);
			
			player.AddComponent<AI>();
										 
			AIDirector.instance.RegisterAI(p);
			
			p.StopMovement();
		}
		
		// AIDirector is initialised only after every human and bot is registered; the first balls
		// are spawned after that.
		AIDirector.instance.Init();
		DodgeballSpawner.instance.SpawnInitialBalls();
		
		// UI Text creation
		if(roundType == RoundType.TIMED)
		{
			timeText = textFont.addTextInstance((int)timer/60 + ":" + ((int)timer%60).ToString("00"), 0, 0, 1, 0);
			timeText.positionFromTop(0);
		}
		else if(roundType == RoundType.OVERPOWER)
		{
			redTeamText = textFont.addTextInstance("0", 0, 0, 1, 0, Color.red);
			redTeamText.positionFromTopLeft(0, .4f);
			blueTeamText = textFont.addTextInstance("0", 0, 0, 1, 0, Color.blue);
			blueTeamText.positionFromTopRight(0, .4f);
		}
		else if(roundType == RoundType.ZONES)
		{
			GameObject.Find("Environments").transform.Find("Red Team Zone").gameObject.SetActive(true);
			GameObject.Find("Environments").transform.Find("Blue Team Zone").gameObject.SetActive(true);
			
			redTeamValue = roundDuration * 60;
			redTeamText = textFont.addTextInstance((int)redTeamValue/60 + ":" + ((int)redTeamValue%60).ToString("00"), 0, 0, 1, 0, Color.red);
			redTeamText.positionFromTopLeft(0, .4f);
			blueTeamValue = roundDuration * 60;
			blueTeamText = textFont.addTextInstance((int)blueTeamValue/60 + ":" + ((int)blueTeamValue%60).ToString("00"), 0, 0, 1, 0, Color.blue);
			blueTeamText.positionFromTopRight(0, .4f);
		}
		
		SoundSourcer.instance.PlayDumbSound(SoundSourcer.instance.swipeClip);
		
		// Slides the blanket right by a tenth of the screen width every 0.02 s until half its x
		// passes the screen width.
		while(blanket.transform.position.x * 0.5f < Screen.width)
		{
			blanket.transform.position += new Vector3(Screen.width/10, 0, 0);
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	// This has to happen before normal, minum point values are allotted / player healths and ability charges are reset
	private void DoAIUpgrades()
	{
		// Splits everyone into team 0 and all other teams, builds a packet of stats, upgrade
		// counts and spendable points for each, then lets each bot choose upgrades; every chosen
		// stat adds one upgrade, adds its upgrade amount to that stat and takes its cost from the
		// bot's points.
		int myTeamCount = 0;
		int theirTeamCount = 0;
		
		for(int i = 0; i < numPlayers; i++)
		{
			if(playerTeam[i] == 0)
			{
				myTeamCount++;
			}
			else
			{
				theirTeamCount++;
			}
		}
		for(int i = 0; i < numBots; i++)
		{
			if(botTeam[i] == 0)
			{
				myTeamCount++;
			}
			else
			{
				theirTeamCount++;
			}
		}
		
		// Generate 2 dummy teams with stats + upgrades combined
		AIUpgrades.PlayerPacket[] myTeam = new AIUpgrades.PlayerPacket[myTeamCount];
		int myID = 0;
		AIUpgrades.PlayerPacket[] theirTeam = new AIUpgrades.PlayerPacket[theirTeamCount];
		int theirID = 0;
		
		AIUpgrades.PlayerPacket[] botPackets = new AIUpgrades.PlayerPacket[numBots];
		
		for(int i = 0; i < numPlayers; i++)
		{
			AIUpgrades.PlayerPacket p = new AIUpgrades.PlayerPacket(playerStats[i, 0], playerStats[i, 1], 
																	 playerStats[i, 2], playerStats[i, 3], 
																	 playerStats[i, 4], playerUpgrades[i, 0], 
																	 playerUpgrades[i, 1], playerUpgrades[i, 2], 
																	 playerUpgrades[i, 3], playerUpgrades[i, 4],
																	 points[playerID[i]]);
			if(playerTeam[i] == 0)
			{
				myTeam[myID++] = p;
			}
			else
			{
				theirTeam[theirID++] = p;
			}
		}
		for(int i = 0; i < numBots; i++)
		{
			AIUpgrades.PlayerPacket p = new AIUpgrades.PlayerPacket(botStats[i, 0], botStats[i, 1], 
																	 botStats[i, 2], botStats[i, 3], 
																	 botStats[i, 4], botUpgrades[i, 0], 
																	 botUpgrades[i, 1], botUpgrades[i, 2], 
																	 botUpgrades[i, 3], botUpgrades[i, 4],
																	 points[botID[i]]);
			if(botTeam[i] == 0)
			{
				myTeam[myID++] = p;
			}
			else
			{
				theirTeam[theirID++] = p;
			}
			
			botPackets[i] = p;
		}
		
		for(int i = 0; i < numBots; i++)
		{
			// Bots on team 0 are weighed against the other-team array, all other bots against team
			// 0.
			AIUpgrades.Stat[] upgrades = 
				AIUpgrades.CalculateUpgrades(botPackets[i], (botTeam[i] == 0) ? theirTeam : myTeam);
			
			for(int u = 0; u < upgrades.Length; u++)
			{
				botUpgrades[i, (int)upgrades[u]]++;
				botStats[i, (int)upgrades[u]] += GetStatUpgradeAmount((int)upgrades[u]);
				points[botID[i]] -= GetStatUpgradeCost((int)upgrades[u]);
			}
		}
	}
	
	/// <summary>
	/// Skill classes 0 to 9 add one offensive ability component, disabled until ReleasePlayers;
	/// other values add none.
	/// </summary>
	private void AddOffensiveSkill(int skillClass, GameObject player)
	{
		switch(skillClass)
		{
		case 0:
			player.AddComponent<TripleShot>().enabled = false;
			break;
		case 1:
			player.AddComponent<Cloak>().enabled = false;
			break;
		case 2:
			player.AddComponent<CoupDeGrace>().enabled = false;
			break;
		case 3:
			player.AddComponent<HomingBeacon>().enabled = false;
			break;
		case 4:
			player.AddComponent<PowerThrow>().enabled = false;
			break;
		case 5:
			player.AddComponent<EMP>().enabled = false;
			break;
		case 6:
			player.AddComponent<StunMissle>().enabled = false;
			break;
		case 7:
			player.AddComponent<Nova>().enabled = false;
			break;
		case 8:
			player.AddComponent<Rewire>().enabled = false;
			break;
		case 9:
			player.AddComponent<Hookshot>().enabled = false;
			break;
		}
	}

	/// <summary>
	/// Skill classes 0 to 9 add one defensive ability component, disabled until ReleasePlayers;
	/// other values add none.
	/// </summary>
	private void AddDefensiveSkill(int skillClass, GameObject player)
	{
		switch(skillClass)
		{
		case 0:
			player.AddComponent<Refresh>().enabled = false;
			break;
		case 1:
			player.AddComponent<Shrink>().enabled = false;
			break;
		case 2:
			player.AddComponent<Catch>().enabled = false;
			break;
		case 3:
			player.AddComponent<Sidestep>().enabled = false;
			break;
		case 4:
			player.AddComponent<Recall>().enabled = false;
			break;
		case 5:
			player.AddComponent<Jam>().enabled = false;
			break;
		case 6:
			player.AddComponent<Immortal>().enabled = false;
			break;
		case 7:
			player.AddComponent<Relocate>().enabled = false;
			break;
		case 8:
			player.AddComponent<Reflect>().enabled = false;
			break;
		case 9:
			player.AddComponent<Purge>().enabled = false;
			break;
		}
	}
}
