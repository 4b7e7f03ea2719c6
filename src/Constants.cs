/*
 * Holds the game's shared static state: tag and scene name strings, level and shop settings,
 * per-run counters, and flags that other scripts read and write directly. A few helpers work on
 * that state. reset clears one run's counters here and in LMC, getLevelKP and getLevelCash weight
 * the kill counters into points and cash, and GetWeaponInfo searches the cached server weapon
 * list. Other helpers find the tagged HUD, store or sound container in the scene, count a TextMesh
 * between two numbers, wrap text to a line length and measure a 2D direction angle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using SampleClassLibrary.BO.Server;
using UnityEngine;

public class Constants
{


    public  static int GAME_MODE_ID = 0;

    public static bool isAttackStart = false;

    public const string PACKAGE_NAME = "com.example.escapehighschool";

    /**
	 * Android Tags start
	 */
	/** Tag mentioned on player */
	public const string T_PLAYER = "Player";
	/** Tag mentioned on enemy */
	public const string T_ENEMY = "enemy";
	/** Tag mentioned on enemy dead */
	public const string T_ENEMY_DEAD = "dead";
	/** Tag mentioned on Spawn Manager */
	public const string T_SPAWNMANAGER = "SpawnManager";
	/** Tag mentioned on store */
	public const string T_STORE = "Store";
	/** Tag mentioned on hud */
	public const string T_HUD = "Hud";
	/**
	 * Android Tags end
	 */
	/** Name mentioned on Air Strike */
	public const string N_A_EXPLOSION = "A_Explosion";
	/** Name mentioned on Mine */
	public const string N_MINE = "Mine";
	/** Name mentioned on exit trigger */
	public const string N_EXITTRIGGER = "ExitTrigger";

	/** Default damage with air strike upgrade 0 */
	public const int AIR_STRIKE_BASE_DAMAGE = 30;

	/** damage added for every upgrade */
	public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;

	public static float AIRSTRIKE_DAMAGE;

	public static float MINE_DAMAGE;

	public static bool StoreFromMenu = false;

	public static bool LevelSwitchFromMenu = false;

	/** Cash reward to XP reward factor */
	public const float CASH_REWARD_TO_XP = 0.005f;

	public static int lastSurvKilled;
	public static int cashcollected;

	public static  bool isFirstGameLaunch = true;
	public static bool IsFromCinematics = false;

	public static bool IsGamePause = false;

	public static bool StandingOnTiles = false;

	/**
	 * Sounds Defination
	 */

	public const string Sound_AutoReload = "AutoReload";
	public const string Sound_AutoShot = "AutoShot";
	public const string Sound_DragonAlerted = "DragonAlerted";
	public const string Sound_DragonClaw = "DragonClaw";
	public const string Sound_DragonDie = "DragonDie";
	public const string Sound_DragonFire = "DragonFire";
	public const string Sound_DragonIdle = "DragonIdle";
	public const string Sound_DragonScream = "DragonScream";
	public const string Sound_DragonScreamFlying = "DragonScreamFlying";
	public const string Sound_SniperReload = "SniperReload";
	public const string Sound_SniperShot = "SniperShot";
	public const string Sound_GameplayBG = "GameplayBG";
	public const string Sound_GameplayBGDragon = "GameplayBGDragon";
	public const string Sound_Gun = "Gun";

	public const int DIRECTION_FRONT = 0;
	public const int DIRECTION_BACK = 1;
	public const int DIRECTION_LEFT = 2;
	public const int DIRECTION_RIGHT = 3;

	public const int LEVELS_IN_BUILD = 15;
	public const int LEVELS_IN_HardMode = 8;
	public const int TOTAL_LEVEL_POSITIONS = 8;
	public const int TOTAL_GUNS = 24;
	public const int NOT_FOUND = 404;

	public static int randum_number_sword = 0;

	/// <summary>
	/// Explicit values 0 to 5 keep each scene's number fixed even if the members are reordered.
	/// </summary>
	public enum Android_Scene
	{
		SPLASH = 0x0,
		MENU = 0x1,
		LOADING = 0x2,
		STORE = 0x3,
		GAMEPLAY = 0x4,
		LEVELFAILCOMPLETE = 0x5
	}

	public static bool IsSpecialHunt = false;

	public static Android_Scene Current_Scene = Android_Scene.SPLASH;

	public static CAMERA_ANGLE SelectedCamAngle = CAMERA_ANGLE.DEFAULT;

	public static bool AttackEnabled = true;

	/// <summary>
	/// ESCAPE by default, which Return_Game_Mode maps to the Escape: label.
	/// </summary>
	public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;

	public enum CAMERA_ANGLE
	{
		DEFAULT, //0
		FORWARD, //1
		BACKWARD, //2
		LEFT_RIGHT, //3
		RIGHT_LEFT //4
	}

	public enum GAME_MODE
	{
		ESCAPE, //0
		RIOT, //1
		SURVIVAL //2
	}


	/// <summary>
	/// Only ESCAPE and RIOT are tested; any other value, including SURVIVAL, yields the survival
	/// label.
	/// </summary>
	public static string Return_Game_Mode()
	{
		if (SelectedGameMode == GAME_MODE.ESCAPE)
		{
			return "Escape:";   
		}
		else if (SelectedGameMode == GAME_MODE.RIOT)
		{
			return "Riot:";
		}
		else
		{
			return "Survival:";
		}
	}

	/// <summary>
	/// Only the soldier, rocket, copter, copCar and tank kill counters are zeroed here; the
	/// classic, plane, drone and bomber counters, HeadShots and the dragon counts keep their values
	/// across a reset.
	/// </summary>
	public static void reset()
	{
		isGameOver = false;
		// The chained assignment sets all five counters to zero in one statement.
		kill_count_soldier = kill_count_rocket = kill_count_copter = kill_count_copCar = kill_count_tank = 0;
		// The LMC escape count, unit count and gameplay-over flag are part of the run state, so
		// they are reset together with the counters above.
		LMC.g_enemiesEscaped = 0;
		LMC.totalEnemyUnitsInScene = 0;
		LMC.gameplayOver = false;
		killBonus = 0;
		currentCash = currentCoin = 0;
		stageBonus = 0;
	}

	/// <summary>
	/// Weights each kill counter with the same 1, 2, 4, 10 and 20 values as LMC.kpArray; for
	/// example 3 soldiers and 1 tank give 3 + 20 = 23 points.
	/// </summary>
	public static int getLevelKP()
	{
		return kill_count_soldier * 1 + kill_count_rocket * 2 + kill_count_copCar * 4 + kill_count_copter * 10 + kill_count_tank * 20;
	}

	/// <summary>
	/// Same counters with cash weights; 3 soldiers and 1 tank give 3 × 10 + 365 = 395.
	/// </summary>
	public static int getLevelCash()
	{
		return kill_count_soldier * 10 + kill_count_rocket * 15 + kill_count_copCar * 65 + kill_count_copter * 125 + kill_count_tank * 365;
	}

	public static bool GuardKeyLevel;

	public static bool KeyEquipped;

	public static bool WeaponEquippedLevel;

	public static bool CCTVFirstLevel;

	public static bool FirstLaserLevel;

	public static int totalEnemies;

	public static bool isTutorialSpawningPaused;

	public static int levelKillPoints;



	static NewStoreScript store;

	/// <summary>
	/// When the store field is null, this looks up the object tagged T_STORE and returns its
	/// NewStoreScript; the chain throws if no such object is in the scene.
	/// </summary>
	public static NewStoreScript getStore()
	{
		if (store == null)
		{
			return GameObject.FindGameObjectWithTag(T_STORE).GetComponent<NewStoreScript>();
		}
		return store;
	}
	static HudScript hud;

	/// <summary>
	/// Same lookup pattern as getStore, for the object tagged T_HUD and its HudScript.
	/// </summary>
	public static HudScript getHud()
	{
		if (hud == null)
		{
			return GameObject.FindGameObjectWithTag(T_HUD).GetComponent<HudScript>();
		}
		return hud;
	}

	/// <summary>
	/// Finds the object tagged SoundContainer and returns the AudioSource on its direct child named
	/// id; a missing container or child makes the chain throw.
	/// </summary>
	public static AudioSource getAudioFromContainer(string id)
	{
		return GameObject.FindGameObjectWithTag("SoundContainer").transform.FindChild(id).GetComponent<AudioSource>();
	}

	/// <summary>
	/// The coroutine runs on the given MonoBehaviour, so it stops if that behaviour's object is
	/// destroyed or deactivated before the count ends.
	/// </summary>
	public static void AnimateText(MonoBehaviour mono, TextMesh txt, float from, float to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
	}

	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
	{
		// Speed is in units per second, so counting from 0 to 100 over 2 seconds moves 50 per
		// second; when from equals to, neither loop runs and only the final assignment happens.
		float speed = (to - from) / time;
		if (speed > 0)
		{
			while (from < to)
			{
				from += speed * Time.deltaTime;
				yield return null;
				// The int cast truncates toward zero, so 49.9 shows as 49 and -0.5 as 0.
				txt.text = "" + ((int)from);
			}
		}
		else
		{
			while (from > to)
			{
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = "" + ((int)from);
			}
		}
		// Each loop ends on the first step that reaches or passes to, and this line then writes
		// the exact target in the same resume, so an overshooting step is replaced at once.
		txt.text = "" + ((int)to);
	}

	/// <summary>
	/// Linear search of the cached server list that returns the first entry with a matching id; it
	/// returns null when the cache is unset or no entry matches.
	/// </summary>
	public static WeaponInfo GetWeaponInfo(int id)
	{
		if (CachedServerData_Weapons == null)
		{
			return null;
		}
		for (int i = 0; i < CachedServerData_Weapons.Count; i++)
		{
			if (CachedServerData_Weapons[i].id == id)
			{
				return CachedServerData_Weapons[i];
			}
		}
		return null;
	}

	public static int getPlayerXp()
	{
		return PreferenceManager.getXP();
	}

	/// <summary>
	/// wraps the input into lines no longer than lineLength
	/// </summary>
	public static string ResolveTextSize(string input, int lineLength)
	{
		// Words are split on single spaces, so runs of spaces yield empty words that still add a
		// space each; a null input throws here.
		string[] words = input.Split(' ');
		string result = string.Empty;
		string line = string.Empty;
		foreach (string word in words)
		{
			// On the first pass, line begins empty, so the candidate starts with a space; that
			// leading space counts toward lineLength and is stripped by the final Substring.
			string candidate = line + " " + word;
			// A word that alone exceeds lineLength still gets its own line, since this check only
			// decides where to break. Example with "aa bb cc" and 5: " aa" fits, " aa bb" is 6 so
			// " aa\n" is stored, then "bb cc" is 5 and fits, giving "aa\nbb cc".
			if (candidate.Length > lineLength)
			{
				result = result + line + "\n";
				line = word;
			}
			else
			{
				line = candidate;
			}
		}
		result += line;
		// Drops the first character, which is the leading space or, when the first word already
		// overflowed, the leading newline; an empty input ends as an empty string.
		return result.Substring(1, result.Length - 1);
	}

	public static int NoOfKeys ;
	public static int NoOfTimeBombs;
	public static int NoOfGasCylinders;
	public static bool firsttimedoorunlocked = false;
	public static bool isGernadeLevel = false;
	public static bool TimeBombUsed = false;
	public static bool isGasCylinderLevel = false;

	public static bool CinematicHasPlayed = false;
	/**Holds if cinematics onNext was ever clicked */
	public static bool OnNextPressed = false;

	public static int HeadShots, WingShots;

	public static string Level_Message = "Dummy Message";

	public static int Level_XP;

	public static int level = 0;

	public static string INAPP_CURRENCY = "USD";

	public static int Selected_Level = 1,
		Special_Selected_Level = 0;

	public static bool CurrentLevelRequiresSniper = true;

	public static bool FromNextOrMenu = false;

	public static bool initalReached = false;

	public static bool DoorOpened = false;

	public static bool ComputerRoomReached = false, ComputerRoomLevel;

	public static bool CardEquiped = false;

	public static bool PushButtonPressed, PullButtonPressed;

	public static int finalroom = 0;

	public static string Password = "1234";

	public static bool isGameOver = false;

	public static bool InDoorCollider;

	public static bool DoorCollider;

	public static bool isComingFromTutorial = false, isBackButtonDisabled = false;

	public static bool isComingFromGameplay = false;

	public static int enemieskilledinSession = 0;

	/// <summary>
	/// The values 1, 6 and 12 match SC.P_LEVEL_1 to 3 and the STATCONSTANTS.LV_POWER thresholds.
	/// </summary>
	public static int LV_AIRSTRIKE_1 = 1, LV_AIRSTRIKE_2 = 6, LV_AIRSTRIKE_3 = 12;

    public static int CurrentGun = 3;

	public static int totalSpawn = 0;

	public static int currentCash = 0;

	public static int currentCoin = 0;

	public static string GunAttack1 = "AirGunAttack1",
		GunAttack2 = "AirGunAttack2",
		GunAttack3 = "AirGunAttack3",
		GunAttack4 = "AirGunAttack4";

	public static string currentSelectedGunAttack = "AirGunAttack1";

	public static string GunRate1 = "AirGunRate1",
		GunRate2 = "AirGunRate2",
		GunRate3 = "AirGunRate3",
		GunRate4 = "AirGunRate4";

	public static string currentSelectedGunRate = "AirGunRate1";

	public static bool IsFirstTime = true;

	public static bool shouldRotateCamera = false;

	public static bool CashSelected = false;

	public static bool isGotHit = false;

	public static bool isAmazonBuild = false;

    public static bool BeginPressed = false;


    public static bool ZoomPressed = false;

	public static bool ZoomControllerPressed = false;

	public static bool PlayerHasFired = false;

	public static bool isFirstFire = true;

	public static int StarsEarned = 0;


	//dragon level 1 variables

	public static bool FlyingDragonAttackStart = false;

	public static bool FireDragonAttackStart = false;


	public static bool isDeadByBite = false;
    public static int KIll_count_dragons;
	public static int Total_Dragons;

	public static int kill_count_soldier = 0;
	public static int kill_count_rocket = 0;
	public static int kill_count_tank = 0;
	public static int kill_count_copter = 0;
	public static int kill_count_copCar = 0;
	public static int kill_count_classic1 = 0;
	public static int kill_count_classic2 = 0;
	public static int kill_count_planeMg = 0;
	public static int kill_count_planeRocket = 0;
	public static int kill_count_drone = 0;
	public static int kill_count_bomberMirage = 0;

	public static int Bullet_Fired = 0;
	public static int CashReward = 0;

	public static int stageBonus = 0;

	public static int killBonus = 0;

    #region survival

    public static int RATEUS_COUNTER;
	public static int SHOW_RATEUS_VALUE = 3;
    
    #endregion


    #region magic number

	public const int ENERGY_REFILL_COST = 10;

	public const int HEALTH_REFILL_COST = 10;
    
	public static float TIME_PER_KILL = 20.0f;

    #endregion



    public const int SG_1 = 8,
		SG_2 = 9,
		SG_3 = 10,
		SG_4 = 11,
		SG_5 = 20,
		SG_6 = 21,
		SG_7 = 22,
		SG_8 = 23;

	//--------------------------- Inapp Purchases --------------------------------

	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

	//---------------------------- Escape High School ---------------------------------
    
	public static string GangName = string.Empty;

    /// <summary>
    /// Cached gang from server and weapons info
    /// </summary>
    public static gangBO CachedServerData_GangBO = null;
    /// <summary>
    /// Null until assigned; GetWeaponInfo treats null as no data and returns null.
    /// </summary>
    public static List<WeaponInfo> CachedServerData_Weapons = null;

    public static int CURRENT_EPISODE  = 1;

    /**\
     * level up when earned xp for second time on
     * level 1
     */
    public static bool ShouldShowLevelUp = false;

	/// <summary>
	/// discount on weapons for promos
	/// </summary>
	public static WeaponInfo discountedWeaponInfo = null;

    /**
    * this holds whether to give back based
    * on keypress
    */
    public static bool IsBackAllowed;
    public const int WEAPON_PURCHASE_CURRENCY_CASH = 1;
    public const int WEAPON_PURCHASE_CURRENCY_GOLD = 2;

    public static bool shouldShowUpgradeSuggestion = false;

    public static int UpgradeSuggestionType = 0;

    public const int ExpTriggerLevelForPromo = 2130;

    /// <summary>
    /// inapp shown for the first time in the game
    /// </summary>
    public static bool hasPlayedWithPromo;

    /// <summary>
    /// player gets to chose if he wants to retry the game with promo tank
    /// </summary>
    public static bool retryWithPromoTank;

    public static bool PlayerWasHeavilyDamaged;

    public static int EnemiesThatTookMoreThanTwoHits;

    public static float DailyTimer = -2;

    public static float WeeklyTimer = -2;

	public static float MonthlyTimer = -2;

	public static bool ColorChangedVariable = true;



	/// <summary>
	/// Shared by every Civilian: OnTriggerEnter sets it on touching a TANK3D_TAG_TEMP object, and
	/// each family_death check clears it unless that check ends the run.
	/// </summary>
	public static bool family_die = false;


	/// <summary>
	/// Reads always return false and assigned values are discarded.
	/// </summary>
	public static bool shouldShowPromoWeapon
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	/// <summary>
	/// number of times file cut that has to be implemented
	/// </summary>
    public static int FileCutRemains = 3;

    public static string IAPEventFlowString = String.Empty;

	/// <summary>
	/// Returns the Atan2 angle in radians, from -π to π, of the vector from startVect to destVect,
	/// measured from the positive x axis; dest (0, 1) from start (0, 0) gives π/2.
	/// </summary>
	public static float getAngle(Vector2 destVect, Vector2 startVect) // direction angle between start and dest
	{
		float x = destVect.x - startVect.x;
		float y = destVect.y - startVect.y;
		float angle = Mathf.Atan2(y, x);

		return angle;
	}

	public static class LevelNames
	{
		public const string GamePlayScene = "School escape";
	}

	/// <summary>
	/// SceneName.Gameplay holds the same scene name string as LevelNames.GamePlayScene.
	/// </summary>
	public static class SceneName
	{
		public const string Loading = "LoadingScene";
		public const string Menu = "Menu";
		public const string Gameplay = "School escape";
		public const string ServerHandShake = "ServerLogin";
        public const string CineMatics = "castle medival_Cinematics";
	}

	public static class WeaponDamage
	{
		public const float DEFAULT = 5.0f;
	}

	public static class StoreItem
	{
		public const int Item1 = 1;
		public const int Item2 = 2;
		public const int Item3 = 3;
		public const int Item4 = 4;
		public const int Item5 = 5;
		public const int Item6 = 6;
		public const int Item7 = 7;
		public const int Item8 = 8;
	}

	public enum Medals
	{
		BRONZE, SILVER, GOLD
	}

	public static class TAGS
	{
		public const string T_CAMERA_HOLDER = "cameraholder";
	}

	public enum Bullet_Pattern
	{
		STRAIGHT, FOLLOW
	}
	//Tank Tags

	public static string TANK3D_TAG_FAMILY = "Family";

	/// <summary>
	/// Door is matched by Civilian.OnTriggerEnter and OnTriggerExit to toggle the civilian's
	/// kinematic state; these tag strings are static fields, not const, so they can be reassigned
	/// at run time.
	/// </summary>
	public static string TANK3D_TAG_PLAYER = "PlayerTank",
		TAG_PLAYER_POSITION = "PlayerPosition",
		TANK3D_TAG_ENEMY = "EnemyTank",
		Kill_BONUS_MANAGER = "KillBonusManager",
		TANK3D_TAG_AIRATTACK = "AirAttack",
		TANK3D_TAG_SAM = "Submarine",
		TANK3D_TAG_ENEMY_WEAPON = "EnemyWeapon",
		TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint", Door = "Door";

	//Hammer
	public static string TANK3D_TAG_HAMMER = "Hammer";
	//Hammer_Prop
	public static string TANK3D_TAG_HAMMER_Prop = "HammerProp";

	//Wrench
	public static string TANK3D_TAG_Wrench = "Wrench";
	//Wrench_Prop
	public static string TANK3D_TAG_Wrench_Prop = "WrenchProp";

	//FileCut
	public static string TANK3D_TAG_File_Prop = "FileProp";


	//Bat
	public static string TANK3D_TAG_Bat_Prop = "Bat";

	//File
	public static string TANK3D_TAG_File = "File";


	public static string TANK3D_TAG_ROD = "Rod";

	/// <summary>
	/// Civilian raises family_die when it enters a trigger whose object carries this tag.
	/// </summary>
	public static string TANK3D_TAG_TEMP = "Temp_test";
}
