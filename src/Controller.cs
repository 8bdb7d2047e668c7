/*
 * Keeps game progress in KTPlayerPrefs under fixed keys: upgrade stats and prices, currency, kills
 * per enemy, adventure stars and unlocks, and several cycling counters. It also holds session
 * state in memory: game type, battle target and adventure number. Init seeds strength, speed and
 * stamina with their starting values and sets each upgrade price to 100, but only when the
 * first-run marker is missing. Upgrading a stat adds its step and doubles its price, and GetPoints
 * turns the stored stat back into a level from 1 to 10.
 */
using UnityEngine;
using TeamUtility.IO;

public static class Controller {

	public delegate void RewardsVideoDelegate();

	/// <summary>
	/// These key strings only need to stay fixed and distinct; changing one stops the code from
	/// reading progress saved under the old key.
	/// </summary>
	private static string strengthKey = "Sqwedas";
	private static string speedKey = "Spdddasdsadas";
	private static string staminaKey  = "St;sadlwpadoasp";
	private static string firstRunKey = "Frjasdksajdaskjkj";
	private static string killsKey = "Kkalsdklasdkasl";
	private static string currencyKey = "Mlksdlasksalklk";
	private static string totalCurrencyKey = "Tkasldasjdasj";
	private static string strengthUpgradePriceKey = "Spdasl;dsalksadkl";
	private static string speedUpgradePriceKey = "St;dsalksadkl";
	private static string staminaUpgradePriceKey = "Sm;dsalksadkl";
	private static string rainKey = "Rkawldsak";
	private static string playerAttackKey = "PAalsdkasldjsa";
	private static string dayTimeKey = "dKTlwadjkasjaskjd";
	private static string levelKey = "Llaskdladaslj";
	private static string combinationKey = "CKsakdlaslx;;;;";
	private static string gamePlayCountKey = "GPKaldlwl;llk";
	private static string rewardVideoKey = "RVKlasdpqwell;;l;l";

	public static bool isProVersion;
	public static bool canPlayStartingAd = true;

	/// <summary>
	/// The increase and starting values feed GetPoints. For strength, a stored 20 is level 1, and
	/// each upgrade of 6 adds one level.
	/// </summary>
	private static int strengthIncreaseValue = 6;
	private static int speedIncreaseValue = 2;
	private static int staminaIncreaseValue = 100;
	private static int strengthStartingValue = 20;
	private static int speedStartingValue = 30;
	private static int staminaStartingValue = 100;
	private static int upgradesStartingPrice = 100;


	public static int battleEnemyCount = 3;
	private static bool isInitialized;
	public static int adventureNumber;
	private static Constants.GameType gameType;
	private static Constants.EnemyType battleType;

	public static int maxAdventures = 12;

	public static bool shouldSwitchToUpgrades = false;

	public static int GetGamePlayCount()
	{
		return GetValue(gamePlayCountKey);
	}

	public static void UpdateGamePlayCount()
	{
		SetValue(gamePlayCountKey, GetGamePlayCount() + 1);
	}
	

	/// <summary>
	/// Cycles 0, 1, 2, then back to 0.
	/// </summary>
	public static void UpdateCombinationValue()
	{
		int val = GetCombinationValue();
		val += 1;
		if(val > 2)
		{
			val = 0;
		}
		SetValue(combinationKey, val);
	}

	public static int GetCombinationValue()
	{
		return GetValue(combinationKey);
	}

	public static void SetGameType(Constants.GameType type)
	{
		gameType = type;
	}

	public static Constants.GameType GetGameType()
	{
		return gameType;
	}

	public static void SetBattleType(Constants.EnemyType type)
	{
		battleType = type;
	}

	public static Constants.EnemyType GetBattleType()
	{
		return battleType;
	}

	public static int GetDayTimeValue()
	{
		return GetValue(dayTimeKey);
	}

	/// <summary>
	/// Cycles 0 to 3, then back to 0.
	/// </summary>
	public static void SetDayTimeValue()
	{
		int timeVal = GetDayTimeValue();
		timeVal += 1;
		if(timeVal > 3)
		{
			timeVal = 0;
		}
		SetValue(dayTimeKey, timeVal);
	}

	public static int GetPlayerAttackType()
	{
		return GetValue(playerAttackKey);
	}

	/// <summary>
	/// Toggles between 0 and 1.
	/// </summary>
	public static void SetPlayerAttackType()
	{
		int val = 0;
		if(GetValue(playerAttackKey) == 0)
		{
			val = 1;
		}
		SetValue(playerAttackKey, val);
	}

	public static int GetRainCount()
	{
		return GetValue(rainKey);
	}

	public static void SetRainCount()
	{
		SetValue(rainKey, GetValue(rainKey) + 1);
	}

	public static int GetRewardVideoValue()
	{
		return GetValue(rewardVideoKey);
	}

	/// <summary>
	/// Steps 0, 100, 200, 400, 600, 800, 1000, then stays at 1000, since only values below 1000
	/// grow.
	/// </summary>
	public static void UpdateRewardVideoValue()
	{
		int val = GetRewardVideoValue();
		if(val == 0)
		{
			val = 100;
		} else if(val == 100){
			val = 200;
		} else if(val < 1000) {
			val = val + 200;
		}
		SetValue(rewardVideoKey, val);
	}

	public static int GetStrengthUpgradePrice()
	{
		return GetValue(strengthUpgradePriceKey);
	}

	public static int GetSpeedUpgradePrice()
	{
		return GetValue(speedUpgradePriceKey);
	}

	public static int GetStaminaUpgradePrice()
	{
		return GetValue(staminaUpgradePriceKey);
	}

	public static int GetStrengthPoints()
	{
		return GetPoints(GetStrength(), strengthIncreaseValue, strengthStartingValue);
	}

	public static int GetSpeedPoints()
	{
		return GetPoints(GetSpeed(), speedIncreaseValue, speedStartingValue);
	}

	public static int GetStaminaPoints()
	{
		return GetPoints(GetStamina(), staminaIncreaseValue, staminaStartingValue);
	}

	public static void UpdateStrength()
	{
		SetStrength(strengthIncreaseValue + GetStrength());
		UpdateStrengthUpgradePrice();
	}

	public static void UpdateSpeed()
	{
		SetSpeed(speedIncreaseValue + GetSpeed());
		UpdateSpeedUpgradePrice();
	}

	public static void UpdateStamina()
	{
		SetStamina(staminaIncreaseValue + GetStamina());
		UpdateStaminaUpgradePrice();
	}

	public static void UpdateKills(int type, int units)
	{
		// int.GetHashCode returns the int itself, so type 9 appends "99" after the base key and
		// the base key's string hash.
		string typeKey = killsKey + killsKey.GetHashCode() + type + type.GetHashCode();
		SetValue(typeKey, units + GetValue(typeKey));
	}

	/// <summary>
	/// Stars and the unlock marker share one key per level. A stored -1 means unlocked with no
	/// stars yet, and this call overwrites it.
	/// </summary>
	public static void SetAventureStars(int level, int stars)
	{
		string levelKeyString = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
		SetValue(levelKeyString, stars);
	}

	public static void UnlockAdventure(int level)
	{
		// The check keeps a level that already has stars from being reset to -1.
		if(!IsAdventureUnlocked(level))
		{
			string levelKeyString = levelKey + levelKey.GetHashCode() +level + level.GetHashCode();
			SetValue(levelKeyString, -1);
		}
	}

	/// <summary>
	/// Level 1 is always unlocked. Any other level counts as unlocked when its stored value is
	/// nonzero, which covers both the -1 marker and earned stars.
	/// </summary>
	public static bool IsAdventureUnlocked(int level)
	{
		string levelKeyString = levelKey + levelKey.GetHashCode() + level + level.GetHashCode();
		int val = GetValue(levelKeyString);
		if(val != 0 || level == 1){
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Returns -1 for a level that is unlocked but not yet scored, and 0 for a locked level.
	/// </summary>
	public static int GetLevelStars(int level)
	{
		string levelKeyString = levelKey + levelKey.GetHashCode() +level + level.GetHashCode();
		return GetValue(levelKeyString);
	}

	/// <summary>
	/// Negative units spend currency; only positive amounts add to the lifetime total.
	/// </summary>
	public static void UpdateCurrency(int units)
	{
		SetValue(currencyKey, units + GetCurrency());
		if(units > 0 )
		{
			SetValue(totalCurrencyKey, units + GetTotalCurrency());
		}
	}

	public static int GetTotalKills()
	{
		int val = 0;
		// Covers enemy kinds 1 through 9; kEnemyNone is skipped.
		for(int i = (int)Constants.EnemyType.kEnemySnake; i <= (int)Constants.EnemyType.kEnemyRooster; i++){
			val += GetKills(i);
		}
		return val;
	}

	public static int GetCurrency()
	{
		return GetValue(currencyKey);
	}

	public static int GetTotalCurrency()
	{
		return GetValue(totalCurrencyKey);
	}

	public static int GetKills(int type)
	{
		string typeKey = killsKey + killsKey.GetHashCode() + type + type.GetHashCode();
		return GetValue(typeKey);
	}

	private static bool IsFirstRun()
	{
		// Any non-empty stored string means this is not the first run. The marker is written here,
		// so a second call returns false.
		string val = KTPlayerPrefs.GetString(firstRunKey);
		if(val == null || val.Equals(string.Empty))
		{
			KTPlayerPrefs.SetString(firstRunKey, "asdlsdkasdsa");
			return true;
		} else {
			return false;
		}
	}

	private static void UpdateStrengthUpgradePrice()
	{
		DoubleAmount(strengthUpgradePriceKey, GetStrengthUpgradePrice());
	}

	private static void UpdateSpeedUpgradePrice()
	{
		DoubleAmount(speedUpgradePriceKey, GetSpeedUpgradePrice());
	}

	private static void UpdateStaminaUpgradePrice()
	{
		DoubleAmount(staminaUpgradePriceKey, GetStaminaUpgradePrice());
	}

	/// <summary>
	/// Integer division drops partial steps: speed 33 with start 30 and step 2 gives 3 / 2 + 1 = 2.
	/// Results above 10 are capped at 10.
	/// </summary>
	private static int GetPoints(int currentValue, int increaseValue, int startingValue)
	{
		int val = (currentValue - startingValue) / increaseValue + 1;
		if(val > 10)
		{
			val = 10;
		}
		return val;
	}

	/// <summary>
	/// A price of 0, as when nothing is stored yet, becomes the starting price of 100; any other
	/// price doubles, so 100 becomes 200, then 400.
	/// </summary>
	private static void DoubleAmount(string key, int val)
	{
		if(val == 0)
		{
			SetValue(key, upgradesStartingPrice);
		} else {
			SetValue(key, val * 2);
		}
	}

	private static void SetStrength(int units)
	{
		SetValue(strengthKey, units);
	}

	private static void SetSpeed(int units)
	{
		SetValue(speedKey, units);
	}

	private static void SetStamina(int units)
	{
		SetValue(staminaKey, units);
	}

	private static void SetValue(string key, int val)
	{
		KTPlayerPrefs.SetInt(key, val);
	}

	private static int GetValue(string key)
	{
		return KTPlayerPrefs.GetInt(key);
	}

	public static void Init()
	{
		// The flag makes repeated calls harmless, and ad setup runs before the first-run seeding.
		if(!isInitialized)
		{
			isInitialized = true;
			AdManager.Init();
			if(IsFirstRun())
			{
				// On first run this moves the reward value from 0 to 100, and the price updates
				// below take each price from 0 to 100.
				UpdateRewardVideoValue();
				SetStrength(strengthStartingValue);
				SetSpeed(speedStartingValue);
				SetStamina(staminaStartingValue);
				UpdateSpeedUpgradePrice();
				UpdateStrengthUpgradePrice();
				UpdateStaminaUpgradePrice();
			}
			
		}
	}

	/// <summary>
	/// Game length comes straight from the stored stamina value.
	/// </summary>
	public static int GetGameTime()
	{
		return GetStamina();
	}

	public static int GetStrength()
	{
		return GetValue(strengthKey);
	}

	public static int GetSpeed()
	{
		return GetValue(speedKey);
	}

	public static int GetStamina()
	{
		return GetValue(staminaKey);
	}

	public static Constants.AdventuresData GetAdventuresData()
	{
		string heading = string.Empty;
		string description = string.Empty;
		int[] killCount = new int[1];
		int bonusValue = 0;
		int extraCount = 0;
		Constants.EnemyType[] targetType = new Constants.EnemyType[1];
		Constants.ExtraType extraType = Constants.ExtraType.kExtraNone;
		// Numbers outside 1 to 12 leave empty strings, a kill count of 0 and kEnemyNone as the
		// target.
		switch(adventureNumber)
		{
		case 1:
			heading = "The Hunt Begins";
			description = "Kill 2 Roosters";
			killCount[0] = 2;
			bonusValue = 200;
			targetType[0] = Constants.EnemyType.kEnemyRooster;
			break;
		case 2:
			heading = "Scorpion Hunt";
			description = "Kill 2 Scorpions";
			killCount[0] = 2;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyScorpion;
			break;
		case 3:
			heading = "Rabbit Hunt";
			description = "Kill 2 Rabbits";
			killCount[0] = 2;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemyRabbit;
			break;
		case 4:
			heading = "Find your Mate";
			description = "Find a Snake";
			killCount[0] = 1;
			bonusValue = 400;
			targetType[0] = Constants.EnemyType.kEnemySnake;
			// Only adventure 4 sets an extra type; extraCount stays 0 for every adventure.
			extraType = Constants.ExtraType.kExtraSnakeMate;
			break;
		case 5:
			heading = "Fox";
			description = "Kill 2 Fox";
			killCount[0] = 2;
			bonusValue = 600;
			targetType[0] = Constants.EnemyType.kEnemyFox;
			break;
		case 6:
			heading = "3 Roosters";
			description = "Kill 3 Roosters";
			killCount[0] = 3;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyRooster;
			break;
		case 7:
			heading = "Snake";
			description = "Kill 1 Snake";
			killCount[0] = 1;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemySnake;
			break;
		case 8:
			heading = "Spider Hunter";
			description = "Kill 3 Spiders";
			killCount[0] = 3;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemySpider;
			break;
		case 9:
			heading = "Scorpion Takedown";
			description = "Kill 2 Scorpions";
			killCount[0] = 2;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyScorpion;
			break;
		case 10:
			heading = "Warthog Takedown";
			description = "Kill 2 Warthogs";
			killCount[0] = 2;
			bonusValue = 800;
			targetType[0] = Constants.EnemyType.kEnemyWarthog;
			break;
		case 11:
			heading = "Dominance";
			description = "Kill 2 Snakes";
			killCount[0] = 2;
			bonusValue = 0;
			targetType[0] = Constants.EnemyType.kEnemySnake;
			break;
		case 12:
			heading = "Kill a Cheetah";
			description = "Kill a Cheetah";
			killCount[0] = 1;
			bonusValue = 0;
			targetType[0] = Constants.EnemyType.kEnemyCheetah;
			break;
		}
		return new Constants.AdventuresData(heading, description, killCount, bonusValue, targetType, extraType, extraCount);
	}

}
