/*
 * Collects enemy tuning constants, enemy type codes and the per-run globals for enemy counts and
 * game-over state, with calculateKp turning a level's enemy counts into kill points. SC holds
 * store price and stat-step constants. Constants.reset zeroes g_enemiesEscaped and
 * totalEnemyUnitsInScene and clears gameplayOver.
 */
using UnityEngine;

public class LMC
{
	public const float TIME_INTERVAL_CONSTANT = 0.01f;

	public const float LEVEL_TOTAL_TIME = 60.0f;


	public enum SoldierAnim
	{
		Running, Fire, Die
	}

	public const int ENEMY_INTERVAL_MIN = 300;

	public const int ENEMY_INTERVAL_MAX = 550;

	public const float LEVEL_COMPLETION_DELAY = 0.5f;


	public const int BASE_ENEMY_UNITS_T1 = 26;
	public const float BASE_HEALTH_ENEMY_T1 = 10.0f;
	public const int SQUAD_BASE_SIZE_T1 = 5;

	public const int BASE_ENEMY_UNITS_T2 = 5;
	public const float BASE_HEALTH_ENEMY_T2 = 100.0f;
	public const int SQUAD_BASE_SIZE_T2 = 1;
	public const int BASE_LEVEL_ENEMY_T2 = 5;

	public const int BASE_ENEMY_UNITS_T3 = 2;
	public const float BASE_HEALTH_ENEMY_T3 = 80.0f;
	public const int SQUAD_BASE_SIZE_T3 = 2;
	public const int BASE_LEVEL_ENEMY_T3 = 10;

	public const int BASE_ENEMY_UNITS_T4 = 1;
	public const float BASE_HEALTH_ENEMY_T4 = 200.0f;
	public const int SQUAD_BASE_SIZE_T4 = 2;
	public const int BASE_LEVEL_ENEMY_T4 = 15;

	public const int ENEMY_UNIT_ROTATION = 5;
	public const int ENEMY_COMPLETE_CYCLE = 100;
	public const int ENEMY_SQUAD_CYCLE = 20;
	public const float RANDOM_SPACE = 1000.0f;

	public const float BASE_HEALTH_ENEMY_BOSS = 400.0f;

	public const int SOLDIER = 0;
	public const int ROCKET = 1;
	public const int HUMV = 2;
	public const int COPTER = 3;
	public const int TANK = 4;
	public const int SQUAD = -1;
	public const int BOSS = 4;

	public const int E1_CLASSIC_MG = 0;
	public const int E2_CLASSIC_ROCKET = 1;
	public const int E3_PLANE_MG = 2;
	public const int E4_PLANE_ROCKET = 3;
	public const int E5_DRONE = 4;
	public const int E6_BOMBER = 5;
	public const int E7_COPTER = 6;
	public const int E8_CRUISER = 7;

	public const int MAX_ENEMY_IN_SCENE = 12;

	public enum EnemyClass
	{
		Cop, Gangster
	}

	public enum EnemyType
	{
		Infantry, Vehicle, Air
	}

	public static int g_enemyUnitsRemaining;

	public static int g_enemiesEscaped = 0;

	public static int g_killPoint = 0;

	/// <summary>
	/// readonly fixes the array reference but not its elements, which can still be written; the
	/// weights match those in Constants.getLevelKP.
	/// </summary>
	public static readonly int[] kpArray = {1,2,4,10,20};

	public static LevelData currentLevelData;

	/// <summary>
	/// Multiplies each enemyCount entry by the kpArray weight at the same index and sums them, so
	/// {3, 0, 0, 0, 1} gives 3 + 20 = 23. An enemyCount longer than five entries throws
	/// IndexOutOfRangeException at the sixth, and a null lvlData or enemyCount throws
	/// NullReferenceException.
	/// </summary>
	public static int calculateKp(LevelData lvlData)
	{
		int kp = 0;
		for(int i = 0; i < lvlData.enemyCount.Length; i++)
		{
			kp += lvlData.enemyCount[i] * kpArray[i];
		}

		return kp;
	}

	/// <summary>
	/// The number of enemy units present in the scene at any moment
	/// </summary>
	public static int totalEnemyUnitsInScene;

	/// <summary>
	/// The gameover such that enemy units stop spawning
	/// </summary>
	public static bool gameplayOver = false;

	public static bool isPoliceMode = true;
	public static bool isTestMode = false;
}

public class SC
{
	public const int INITIAL_HEALTH = 100;
	public const int HEALTH_STEP = 10;
	public const int HEALTH_BASE_COST = 700;
	public const int HEALTH_STEP_COST = 700;

	public const int INITIAL_POWER = 100;
	public const int POWER_STEP = 20;
	public const int POWER_BASE_COST = 10;
	public const int POWER_STEP_COST = 10;

	public const int BASE_PRICE_AIRSTRIKE = 7;
	public const int BASE_PRICE_MINE = 9;
	public const int BASE_PRICE_INVUL = 11;

	public const int PRICE_STEPPING_POWER_PRIMARY = 2;
	public const int PRICE_STEPPING_POWER_INTERMEDIATE = 3;
	public const int PRICE_STEPPING_POWER_ADVANCED = 4;

	/// <summary>
	/// The 1, 6 and 12 thresholds equal Constants.LV_AIRSTRIKE_1 to 3 and the
	/// STATCONSTANTS.LV_POWER values.
	/// </summary>
	public const int P_LEVEL_1 = 1, P_LEVEL_2 = 6, P_LEVEL_3 = 12;
	public const int SPECIAL_POWER_STEP = 1;
}
