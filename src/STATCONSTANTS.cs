/// <summary>
/// Holds fixed store, upgrade and bonus numbers plus per-gun stat tables laid out as parallel
/// arrays indexed by gun. The engine, barrel, armor, damage and reload tables all have 25 entries.
/// The four rate tables have four entries, matching TOTAL_GUNS. The price, currency-type and name
/// arrays have eight entries each, so entry i of each lines up with entry i of the others.
/// </summary>
public class STATCONSTANTS
{
	/**This holds the cost of refilling power*/
	public const int POWER_REFILL_PRICE = 1;
	/**This holds the cost of refilling health*/
	public const int HEALTH_REFILL_PRICE = 1;
	/**This holds the maximum power*/
	public const float MAX_POWER = 100f;
	/**This holds the maximum health*/
	public const float MAX_HEALTH = 100f;
	/**This holds primary power limits*/
	public const int PRIMARY_POWER = 33;
	/**This holds intermediate power limits*/
	public const int INTERMEDIATE_POWER = 66;
	/**This holds advanced power limits*/
	public const int ADVANCED_POWER = 99;

	/// <summary>
	/// These LV_POWER values 1, 6 and 12 repeat SC.P_LEVEL_1 to 3.
	/// </summary>
	public const int LV_POWER_PRIMARY = 1, LV_POWER_INTERMEDIATE = 6, LV_POWER_ADVANCED = 12;

	public const int MINES_LV1_DAMAGE = 12,
		MINES_LV2_DAMAGE = 18,
		MINES_LV3_DAMAGE = 24;

	public const int BONUS_COPTER_MIN = 17,
		BONUS_COPTER_MAX = 20,
		BONUS_SOLDIER_MIN = 5,
		BONUS_SOLDIER_MAX = 7,
		BONUS_TANK_MIN = 10,
		BONUS_TANK_MAX = 16,
		BONUS_COMANDER_MIN = 8,
		BONUS_COMANDER_MAX = 12;

	public const int BONUS_LEVEL_COMPLETION = 2;
	public const int BONUS_GOOD_HEALTH = 2;
	public const int BONUS_BOSS_LEVEL = 4;

	public const int MIN_LIMIT = 500,
		MAX_LIMIT = 700;
	public const float DIVIDER = 1000f;

	public const int TOTAL_GUNS = 4;

    /// <summary>
    /// These three arrays are plain static, not readonly, so both the references and their entries
    /// can be replaced at run time.
    /// </summary>
    public static int[] gunCashGoldPrice = new int[] { 0, 270, 983, 1165, 50, 100, 300, 600 };
    /// <summary>
    /// Every entry is 1, the value of Constants.WEAPON_PURCHASE_CURRENCY_CASH.
    /// </summary>
    public static int[] gunPurchasePriceType = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };

	public static string[] gunNames = new string[] { "", "", "", "", "", "", "", "" };

	public const int BASE_GRENADE_GUN_RATE = 10,
						BASE_RELOAD_MULTIPLIER = 100;

	/// <summary>
	/// Rate multipliers rise by 0.75 per step, from 1 to 3.25, one for each entry of
	/// GunRateBasePrice and GunRatePriceStep.
	/// </summary>
	public static readonly float[] GunRateUpgrade = {1, 1.75f, 2.5f, 3.25f};
	public static readonly float[] GunRateBasePrice = {600, 800, 1200, 1400};
	public static readonly float[] GunRatePriceStep = {310, 420, 535, 680};

	public static readonly int[] GunLevelStep = {1,2,3,4};

	public static readonly float[] GunMinReloadTime = {1, 1, 1, 1};
	public static readonly float[] GunMaxReloadTime = {5, 5, 5, 5};

	/// <summary>
	/// readonly only fixes the array reference; elements of these tables can still be changed.
	/// </summary>
	public static readonly float[] GunMaxEngine = {15.0f,20f,33f,45f,18f,20f,22f,40f,6f,16f,120f,14f,12f,14f,16f,26f,18f, 20f, 22f,40f,6f,16f, 120f, 14f,14f };
	public static readonly float[] GunMinBarrel = {2.45f,1.75f,1.225f,0.56f,1.1f,1.1f,1.5f,1.4f,1.2f,1.2f,1.5f,1.2f,4,6,14,14,1.1f, 1.1f, 1.5f,1.4f,1.2f,1.2f,1.5f,1.2f,1.2f };

	public static readonly float[] GunMaxBarrel = {3.5f, 2.8f,2.1f,1.575f,1.8f,2f,2.8f,3.5f,4f,4.2f,4.2f,4.5f,24,26,30,32,1.8f, 2f, 2.8f,3.5f,4, 4.2f, 4.2f, 4.5f, 4.5f };

	public static readonly int[] GunMinArmor = {65,143,208,286,3,3,15,22,3,3,5,1,10,20,70,75,3, 3, 15,22,3,3,5,1,1 };
	public static readonly int[] GunMaxArmor = {165,234,442,533,12,18,30,50,17,19,25,18,87,90,90,92,12, 18, 30,50,17,19,25,18,18 };

	public static readonly float[] GunMinEngine = {6, 13, 20, 28, 15, 15, 30,15,50,50,50,50,5,8,5,8,30,15,30,15,50,50,50,50,30 };
	public static readonly int[] GunMinDamage = {45,117,195,442,5,7,10,14,15,22,35,51,150,150,275,300,20,30,30, 56, 76, 110,161,242,60 };
	public static readonly float[] GunReloadTime = {1f,0.5f,1f,0.5f,3,3,2,3,2,2,2,2,1,0.5f,1,0.5f,2,3,2,2,2,2,2,2,60 };
	public static readonly int[] GunMaxDamage = {161,248,622,1288,37,62,74,105,360,570,38,620,124,151,399,711, 37, 62, 74, 105, 360,570,38,620,620 };

	/// <summary>
	/// Holds ten zeros, since new int[10] fills with 0; it has the same length as
	/// gunUpgradeWaitGems.
	/// </summary>
	public static readonly int[] gunUpgradeWaitTime = new int [10] ;

	public static readonly int[] gunUpgradeWaitGems = {0, 0, 0, 0, 0, 1, 2, 3, 4, 8};

	public enum TANK_UPGRADES
	{
		TURRET,
		BARREL,
		ARMOR,
		ENGINE
	}

}
