using UnityEngine;

/// <summary>
/// Everything the game saves, kept in PlayerPrefs.
/// </summary>
public static class PreferenceManager
{
	/// <summary>
	/// XP needed to pass a level grows by 100 a level: 100 XP for level 2, 200 more for level 3.
	/// </summary>
	const int XP_PER_LEVEL_STEP = 100;

	public static int getItemEquipped()
	{
		return PlayerPrefs.GetInt("ItemEquipped", 0);
	}

	public static void setItemEquipped(int item)
	{
		PlayerPrefs.SetInt("ItemEquipped", item);
	}

	/// <summary>
	/// The store's items are the player's weapons, so the equipped weapon is the equipped item.
	/// </summary>
	public static int getWeaponEquipped()
	{
		return getItemEquipped();
	}

	public static bool getitemBought(int item)
	{
		return PlayerPrefs.GetInt("ItemBought" + item, 0) == 1;
	}

	public static void setitemBought(int item)
	{
		PlayerPrefs.SetInt("ItemBought" + item, 1);
	}

	public static bool AdsRemoved
	{
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	public static bool HasRatedUs
	{
		get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}

	public static bool getNotificationStatus()
	{
		return PlayerPrefs.GetInt("Notifications", 1) == 1;
	}

	public static bool getMusicStatus()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}

	public static float getAirGunAttack(string key)
	{
		return PlayerPrefs.GetFloat(key, Constants.WeaponDamage.DEFAULT);
	}

	public static void setLevelUnlocked(int level)
	{
		PlayerPrefs.SetInt("LevelUnlocked" + level, 1);
	}

	public static int getXP()
	{
		return PlayerPrefs.GetInt("XP", 0);
	}

	public static int getXP_LEVEL()
	{
		int xpInLevel = 0, xpLevelNeeds = 0;
		return getXP_LEVEL(ref xpInLevel, ref xpLevelNeeds);
	}

	/// <summary>
	/// Returns the level for the saved XP, and the XP gained in it and needed to pass it. For
	/// example, 250 XP is level 2 with 150 of 200.
	/// </summary>
	public static int getXP_LEVEL(ref int xpInLevel, ref int xpLevelNeeds)
	{
		int level = 1;
		xpInLevel = getXP();
		xpLevelNeeds = XP_PER_LEVEL_STEP;
		while (xpInLevel >= xpLevelNeeds)
		{
			xpInLevel -= xpLevelNeeds;
			level++;
			xpLevelNeeds = level * XP_PER_LEVEL_STEP;
		}
		return level;
	}

	public static bool isFirstLaunch()
	{
		return PlayerPrefs.GetInt("FirstLaunch", 1) == 1;
	}

	public static void setFirstLaunch()
	{
		PlayerPrefs.SetInt("FirstLaunch", 0);
	}

	public static int getPlayerCoins()
	{
		return PlayerPrefs.GetInt("Coins", 0);
	}

	public static void decrementPlayerCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", getPlayerCoins() - coins);
	}

	public static int getPlayerCash()
	{
		return PlayerPrefs.GetInt("Cash", 0);
	}

	public static void setPlayerCash(int cash)
	{
		PlayerPrefs.SetInt("Cash", cash);
	}

	public static int getSuperMoveTutorial()
	{
		return PlayerPrefs.GetInt("SuperMoveTutorial", 0);
	}

	public static int getSurvLast()
	{
		return PlayerPrefs.GetInt("SurvivalLast", 0);
	}

	public static void setSurvLast(int kills)
	{
		PlayerPrefs.SetInt("SurvivalLast", kills);
	}

	public static int getSurvivalMax()
	{
		return PlayerPrefs.GetInt("SurvivalMax", 0);
	}

	public static void setSurvivalMax(int kills)
	{
		PlayerPrefs.SetInt("SurvivalMax", kills);
	}

	public static void setLevelStars(int level, int stars)
	{
		PlayerPrefs.SetInt("LevelStars" + level, stars);
	}

	/// <summary>
	/// The highest escape level reached; level 1 is open from the start.
	/// </summary>
	public static int getEscapeLevel()
	{
		return PlayerPrefs.GetInt("EscapeLevel", 1);
	}

	public static void setEscapeLevel(int level)
	{
		PlayerPrefs.SetInt("EscapeLevel", level);
	}

	public static int getRiotLevel()
	{
		return PlayerPrefs.GetInt("RiotLevel", 1);
	}

	public static void setRiotLevel(int level)
	{
		PlayerPrefs.SetInt("RiotLevel", level);
	}
}
