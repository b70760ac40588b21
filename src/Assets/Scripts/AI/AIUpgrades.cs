using UnityEngine;

/**
 * Given two sets of stats, one for the player and one for an opponent, an optimized
 * set of upgrades to the player will be returned. As such, this will most closely 
 * simulate a human mind's approach to optimizing the AI, as the AI's goal is
 * to be on equal terms as the player, or at max difficulty, to be stronger than the player.
 * 
 * First, the evaluation calculates all the possible upgrades to all players for each stat,
 * and computes the evaluation for each state (based on change in health, attack, etc... and
 * on the opponent). The maximum possible value is then stored for each health upgrade.
 *
 * Then, as total credits are limited, the best value upgrades are chosen to be evaluated
 * until credits can no longer buy these upgrades.
 * 
 * Upon accounting the finite credits and higher values with lower stat values, as well as
 * the diminishing returns of overupgrading, the AI generates a human-like play style.
 **/

public static class AIUpgrades 
{
	public struct PlayerPacket
	{
		public int damage, throwSpeed, sprint, moveSpeed, health;
		public int damageUpgrades, throwSpeedUpgrades, 
				   sprintUpgrades, moveSpeedUpgrades, healthUpgrades;
		public int credits;

		public PlayerPacket(int damage, int throwSpeed, int sprint, int moveSpeed, int health, 
							int damageUpgrades=0, int throwSpeedUpgrades=0, 
							int sprintUpgrades=0, int moveSpeedUpgrades=0, int healthUpgrades=0, 
							int credits=0)
		{
			this.damage = damage;
			this.throwSpeed = throwSpeed;
			this.sprint = sprint;
			this.moveSpeed = moveSpeed;
			this.health = health;
			this.damageUpgrades = damageUpgrades;
			this.throwSpeedUpgrades = throwSpeedUpgrades;
			this.sprintUpgrades = sprintUpgrades;
			this.moveSpeedUpgrades = moveSpeedUpgrades;
			this.healthUpgrades = healthUpgrades;
			this.credits = credits;
		}

		public int NumUpgrades(Stat stat)
		{
			switch (stat)
			{
			case Stat.Damage: return damageUpgrades;
			case Stat.ThrowSpeed: return throwSpeedUpgrades;
			case Stat.Sprint: return sprintUpgrades;
			case Stat.MoveSpeed: return moveSpeedUpgrades;
			case Stat.Health: return healthUpgrades;
			}

			return 0;
		}

		public int CurVal(Stat stat)
		{
			switch (stat)
			{
			case Stat.Damage: return damage;
			case Stat.ThrowSpeed: return throwSpeed;
			case Stat.Sprint: return sprint;
			case Stat.MoveSpeed: return moveSpeed;
			case Stat.Health: return health;
			}

			return 0;
		}
	}

	private struct Upgrade
	{
		public Stat stat;
		public float value;

		public Upgrade(Stat stat, float value)
		{
			this.stat = stat;
			this.value = value;
		}
	}

	private struct UpgradeList
	{
		public System.Collections.ArrayList list;// of Stats
		public float sumValue;

		public bool AddUpgrade(Upgrade upgrade)
		{
			if(list == null) list = new System.Collections.ArrayList();
			if(upgrade.stat == Stat.None) return false;
			list.Add(upgrade.stat);
			sumValue += upgrade.value;
			return true;
		}
	}
	
	public enum Stat
	{
		Damage = 0,
		ThrowSpeed = 1,
		Sprint = 2,
		MoveSpeed = 3,
		Health = 4,
		None = 5
	}

	public static Stat[] CalculateUpgrades(PlayerPacket player, PlayerPacket[] enemies)
	{
		// The second size is the largest number of upgrades any stat still has left, so each stat
		// gets one slot per remaining upgrade; a stat with fewer left is padded with Stat.None
		// slots.
		Upgrade[,] upgrades = new Upgrade[5,
			Mathf.Max(new int[]{
				GameStats.instance.GetStatMaxUpgrades((int)Stat.Damage) - player.damageUpgrades,
				GameStats.instance.GetStatMaxUpgrades((int)Stat.ThrowSpeed) - player.throwSpeedUpgrades,
				GameStats.instance.GetStatMaxUpgrades((int)Stat.Sprint) - player.sprintUpgrades,
				GameStats.instance.GetStatMaxUpgrades((int)Stat.MoveSpeed) - player.moveSpeedUpgrades,
				GameStats.instance.GetStatMaxUpgrades((int)Stat.Health) - player.healthUpgrades})];

		UpgradeList highestUpgrades = new UpgradeList();

		for(int i=0; i<upgrades.GetLength(0); i++)
		{
			int stat = player.CurVal((Stat)i);
			for(int j=0; j<upgrades.GetLength(1); j++)
			{
				// Slots past this stat's remaining upgrades get Stat.None with value 0, which is
				// never picked because a pick needs a value strictly above 0.
				if(j + player.NumUpgrades((Stat)i) >= GameStats.instance.GetStatMaxUpgrades(i))
				{
					upgrades[i,j] = new Upgrade(Stat.None, 0);
					continue;
				}
				// Slot j values the upgrade bought after j earlier ones. Example: stat 10, amount
				// 2, j = 3 gives 16.
				int upgradedStat = stat + j*GameStats.instance.GetStatUpgradeAmount(i);
				upgrades[i,j] = EvaluateUpgrade((Stat)i, upgradedStat, enemies);
			}
		}

		int[] curNumUpgrades = new int[5];

		// Ends once StillAvailUpgrades returns Stat.None, meaning no affordable slot has a
		// positive value. AddUpgrade creates the list before rejecting None, so the result is an
		// empty array, never null, when nothing is bought.
		while(highestUpgrades.AddUpgrade(StillAvailUpgrades(ref curNumUpgrades, ref player, upgrades))){}

		return highestUpgrades.list.ToArray(typeof(Stat)) as Stat[];
	}

	/// <summary>
	/// Greedy step: takes the best next slot among affordable stats, advances that stat and deducts
	/// its cost from the packet copy made by CalculateUpgrades. Ties keep the lower stat index.
	/// </summary>
	private static Upgrade StillAvailUpgrades(ref int[] curNumUpgrades, ref PlayerPacket player, Upgrade[,] upgrades)
	{
		Upgrade maxStat = new Upgrade(Stat.None, 0);

		for(int i=0; i<5; i++)
		{
			if(upgrades.GetLength(1) <= curNumUpgrades[i]) continue;
			if(upgrades[i,curNumUpgrades[i]].value > maxStat.value
				&& player.credits >= GameStats.instance.GetStatUpgradeCost(i))
				maxStat = upgrades[i,curNumUpgrades[i]];
		}

		if(maxStat.stat != Stat.None) 
		{
			curNumUpgrades[(int)maxStat.stat]++;
			player.credits -= GameStats.instance.GetStatUpgradeCost((int)maxStat.stat);
		}

		return maxStat;
	}

	/// <summary>
	/// Value is weight × amount / cost times, for each enemy, how much the upgrade improves the
	/// stat. With no enemies the product stays 1.
	/// </summary>
	private static Upgrade EvaluateUpgrade(Stat stat, float curStat, PlayerPacket[] enemies)
	{
		float eval = 1;
		float normalizer = (GetStatEvalNormalizer(stat)*GameStats.instance.GetStatUpgradeAmount((int)stat))
						 / GameStats.instance.GetStatUpgradeCost((int)stat);

		switch (stat)
		{
		case Stat.Damage:
			for(int i=0; i<enemies.Length; i++)
			{
				// Example: enemy health 10, damage 3 to 4 gives 4 hits then 3, a ratio of 4/3;
				// weight 5, amount 1, cost 2 gives 2.5 × 4/3 ≈ 3.3.
				float hitsToKill = Mathf.CeilToInt(enemies[i].health / curStat);
				float hitsToKillPlus = Mathf.CeilToInt(enemies[i].health / (curStat + GameStats.instance.GetStatUpgradeAmount((int)stat)));
				eval *= hitsToKill / hitsToKillPlus;
			}
			return new Upgrade(stat, normalizer*eval);
		case Stat.ThrowSpeed:
			for(int i=0; i<enemies.Length; i++)
			{
				// Enemy moveSpeed cancels, so the ratio is (curStat + amount) / curStat.
				float duration = (10f / curStat)*enemies[i].moveSpeed;
				float durationPlus = (10f / (curStat + GameStats.instance.GetStatUpgradeAmount((int)stat)))*enemies[i].moveSpeed;
				eval *= duration / durationPlus;
			}
			return new Upgrade(stat, normalizer*eval);
		case Stat.Sprint:
			// Insufficient information, not considered.
			return new Upgrade(stat, 0);
		case Stat.MoveSpeed:
			for(int i=0; i<enemies.Length; i++)
			{
				// Enemy throwSpeed cancels here too, giving (curStat + amount) / curStat.
				float duration = (10f / enemies[i].throwSpeed)*curStat;
				float durationPlus = (10f / enemies[i].throwSpeed)*(curStat + GameStats.instance.GetStatUpgradeAmount((int)stat));
				eval *= durationPlus / duration;
			}
			return new Upgrade(stat, normalizer*eval);
		case Stat.Health:
			for(int i=0; i<enemies.Length; i++)
			{
				float hitsToDie = Mathf.CeilToInt(curStat / enemies[i].damage);
				float hitsToDiePlus = Mathf.CeilToInt((curStat + GameStats.instance.GetStatUpgradeAmount((int)stat)) / enemies[i].damage);
				eval *= hitsToDiePlus / hitsToDie;
			}
			return new Upgrade(stat, normalizer*eval);
		}

		return new Upgrade(stat, 0);
	}

	private static float GetStatEvalNormalizer(Stat stat)
	{
		switch (stat)
		{
			case Stat.Damage: 		return 5;
			case Stat.ThrowSpeed:	return 0.8f;
			case Stat.Sprint:		return 2;
			case Stat.MoveSpeed:	return 3;
			case Stat.Health:		return 2;
		}

		return 0;
	}
}
