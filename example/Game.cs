// The host's part of the game: it builds the scenes the scripts load by name, wired as the game's
// scenes are (blank placeholders for art and sound), and the level definitions the spawn manager
// loads from Resources. The example program and the tests build everything through here.
using System;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Shown and Hidden are the two local positions every Panel uses. Index 0 is Shown, at the
	/// parent's origin, and index 1 is Hidden, 2000 units above it on y. A panel's starting
	/// position and its tween targets always come from this one pair.
	/// </summary>
	static readonly Vector3 Shown = Vector3.zero, Hidden = new Vector3(0, 2000, 0);

	/// <summary>Resets the engine, then registers scenes and levels.</summary>
	public static void Start()
	{
		// The reset comes before any registration, so every scene builder and resource below is
		// registered on the state the reset leaves.
		Host.Reset();
		// The builders are passed as callbacks, not called here. BuildMenu, the Loading lambda and
		// BuildGameplay run only when the host loads a scene by that name, so each load builds a
		// fresh set of objects.
		Host.Scene(Constants.SceneName.Menu, BuildMenu);
		// The Loading scene is a single root object carrying SwitchScreenScript.
		Host.Scene(Constants.SceneName.Loading, () => Add<SwitchScreenScript>(Obj("Loading")));
		Host.Scene(Constants.SceneName.Gameplay, BuildGameplay);
		// Unlike the scenes, each level definition is built right away, as an argument. The loop
		// is inclusive and starts at 1, so with LEVELS_IN_BUILD = 3 it registers Lvl1, Lvl2 and
		// Lvl3 with the escape flag set. Start therefore builds LEVELS_IN_BUILD + 1 definition
		// objects up front.
		for (int level = 1; level <= Constants.LEVELS_IN_BUILD; level++)
			Host.Resource("LevelDetails_EscapePlan/Lvl" + level, LevelDefinition("Lvl" + level, level, true));
		// The survival level reuses the same layout, with level number 1 and the escape flag
		// cleared, under a separate resource folder.
		Host.Resource("LevelDetails/SurvivalLevel", LevelDefinition("SurvivalLevel", 1, false));
	}

	// ---- building blocks ----

	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		// Obj is the base of every builder here. A null parent leaves the object at the root, and
		// a null tag keeps the default tag.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		// Activation is set last, so an object asked for as inactive is still parented and tagged
		// first.
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// At sets the world position, not the local one. It returns the same object so calls can be
	/// nested, as in At(Obj("SafeArea"), 0, 0, 60).
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The TextMesh sits on a new child object. Passing false for active makes that child start
	/// inactive.
	/// </summary>
	static TextMesh Text(string name, GameObject parent, bool active = true)
	{
		return Add<TextMesh>(Obj(name, parent, null, active));
	}

	static AudioSource Sound(string name, GameObject parent = null, string tag = null)
	{
		return Add<AudioSource>(Obj(name, parent, tag));
	}

	/// <summary>A panel that slides between its shown (0) and hidden (1) positions.</summary>
	static AnimateTweenUsingPositionArray Panel(string name, GameObject parent, bool shown = false)
	{
		// Because the local position is set after parenting, a panel's starting place is always
		// relative to its parent, whatever the parent's world position.
		GameObject go = Obj(name, parent);
		go.transform.localPosition = shown ? Shown : Hidden;
		AnimateTweenUsingPositionArray panel = Add<AnimateTweenUsingPositionArray>(go);
		// The array order fixes the meaning of the indexes: MoveToPostion(0) tweens to Shown and
		// MoveToPostion(1) to Hidden. The start position matches index 0 when shown is true, and
		// index 1 otherwise.
		panel.positions = new Vector3[] { Shown, Hidden };
		return panel;
	}

	/// <summary>A button object whose child holds its collider.</summary>
	static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject button = Obj(name, parent, null, active);
		// The collider goes on a child named "Collider", not on the button object itself.
		Add<BoxCollider>(Obj("Collider", button));
		return button;
	}

	/// <summary>A pick-up or trap: a tagged object with a trigger collider.</summary>
	static GameObject Prop(string name, string tag, GameObject parent = null)
	{
		// With no parent, the object comes from Host.Asset under the given name. With a parent, it
		// is a plain new child. Either way it then gets the tag and a trigger collider.
		GameObject go = parent == null ? Host.Asset(name) : Obj(name, parent);
		go.tag = tag;
		Add<BoxCollider>(go).isTrigger = true;
		return go;
	}

	static GameObject[] Many(string name, GameObject parent, int count, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		// Names are numbered from 1: Many("Lock", p, 3) gives Lock1, Lock2 and Lock3. A count of 0
		// gives an empty array, and a negative count throws when the array is created.
		for (int i = 0; i < count; i++) all[i] = Obj(name + (i + 1), parent, null, active);
		return all;
	}

	// ---- Menu ----

	static void BuildMenu()
	{
		// The menu camera gets the MainCamera tag.
		Obj("Camera", null, "MainCamera").AddComponent<Camera>();
		Add<TapdaqManager>(Obj("TapdaqManager"));
		Add<FuelPushServiceHandler>(Obj("FuelServiceManager", null, "FuelServiceManager"));

		GameObject ui = Obj("MenuUI");
		// MainMenu sits on its own root object. Its fields are filled below with objects built
		// under MenuUI.
		MainMenu menu = Add<MainMenu>(Obj("MainMenu"));
		menu.waitingBG = Obj("WaitingBG", ui);
		menu.fadeOverlay = Add<CameraFade>(Obj("FadeOverlay", ui));
		menu.door = Obj("Door", ui);
		menu.anim = Add<Animator>(menu.door);

		menu.player = Obj("MenuPlayer", ui);
		menu.playerAnim = Add<Animator>(menu.player);
		// The menu player carries eight numbered weapon children, Weapon1 to Weapon8, plus a
		// NavMeshAgent and a DoorWalk child with EnterExitDoor.
		Controller3DExample1 menuPlayer = Add<Controller3DExample1>(menu.player);
		menuPlayer.weapons = Many("Weapon", menu.player, 8);
		menuPlayer.Agent = Add<NavMeshAgent>(menu.player);
		Add<EnterExitDoor>(Obj("DoorWalk", menu.player));

		menu.StorePrefab = Obj("Store", ui, Constants.T_STORE);
		NewStoreScript store = Add<NewStoreScript>(menu.StorePrefab);
		// The store's in-app panel starts inactive. There are eight locked marks, which start
		// active, and eight equipped marks, which start inactive.
		store.inAppPanel = Obj("InAppPanel", menu.StorePrefab, null, false);
		store.lockedMarks = Many("Locked", menu.StorePrefab, 8);
		store.equippedMarks = Many("Equipped", menu.StorePrefab, 8, false);
		menu.StoreScreen = Obj("StoreScreen", ui);
		menu.StoreScreen.transform.localEulerAngles = new Vector3(0, 0, 180);
		Add<tk2dUIScrollableArea>(Obj("ScrollArea", menu.StoreScreen));
		menu.WeaponLockingItem = Obj("WeaponLockingItem", menu.StoreScreen);
		menu.StoreButton = Obj("StoreButton", ui);
		menu.LeaderBoardButton = Obj("LeaderBoardButton", ui);

		menu.PlayButton = Obj("PlayButton", ui);
		ButtonAnimaton glow = Add<ButtonAnimaton>(menu.PlayButton);
		// The glow has a single sprite and two colours: opaque white, then a warm yellow-orange.
		glow.bg = new tk2dSprite[] { Add<tk2dSprite>(menu.PlayButton) };
		glow.colors = new Color[] { new Color(1, 1, 1, 1), new Color(1, 0.8f, 0.2f, 1) };
		BGFlareAnimaton flare = Add<BGFlareAnimaton>(Obj("Flare", ui));
		flare.P1 = -300;
		flare.P2 = 300;
		AnimateMask shine = Add<AnimateMask>(Obj("Shine", ui));
		shine.depthMask = Obj("DepthMask", shine.gameObject);
		shine.targetPosition = new Vector3(200, 0, 0);

		// The mode dialog starts inactive. Its three mode panels are built with Panel's default,
		// so they also start at the hidden position.
		menu.ModeObj = Obj("ModeDialog", ui, null, false);
		AnimateModesDialog modes = Add<AnimateModesDialog>(menu.ModeObj);
		modes.Surv = Panel("SurvivalMode", menu.ModeObj);
		modes.Esc = Panel("EscapeMode", menu.ModeObj);
		modes.Riot = Panel("RiotMode", menu.ModeObj);

		menu.BackButton = Panel("BackButton", ui);
		menu.LevelsMain = Panel("LevelsMain", ui);
		// LevelScreen and RiotLevelScreen start at the shown position inside LevelsMain, which
		// itself starts hidden. Sliding LevelsMain to index 0 therefore brings both of them along.
		menu.LevelScreen = Panel("LevelScreen", menu.LevelsMain.gameObject, true);
		menu.RiotLevelScreen = Panel("RiotLevelScreen", menu.LevelsMain.gameObject, true);
		// LevelButtons holds a reference back to the menu.
		menu.levels = Add<LevelButtonsInitializer>(Obj("LevelButtons", menu.LevelScreen.gameObject));
		menu.levels.menu = menu;
		// There is one lock icon per level in the build, Lock1 to LockN, matching the level
		// definitions registered in Start.
		menu.levels.lockIcons = Many("Lock", menu.levels.gameObject, Constants.LEVELS_IN_BUILD);
		menu.RateUs = Panel("RateUs", ui);
		menu.LevelUp = Panel("LevelUp", ui);
		menu.levelUpScreenVal = Text("LevelUpValue", menu.LevelUp.gameObject);
		menu.levelUpScreenReward = Text("LevelUpReward", menu.LevelUp.gameObject);
		menu.IAPScreen = Panel("IAPScreen", ui);
		// The IAP screen's cash page starts inactive.
		Add<IAPScreenManager>(menu.IAPScreen.gameObject).cashPage = Obj("CashPage", menu.IAPScreen.gameObject, null, false);

		menu.Energy = Panel("EnergyPanel", ui);
		menu.energyFillButton = Obj("EnergyFillButton", menu.Energy.gameObject);
		menu.energyFillText = Text("EnergyFillText", menu.Energy.gameObject);
		menu.energyTime = Text("EnergyTime", menu.Energy.gameObject);
		menu.mEnergyBar = Add<EnergyBar>(Obj("EnergyBar", ui));

		// The tutorials, placed inactive: nothing in the scripts switches them on.
		Tank3DBeforePlayTutorial before = Add<Tank3DBeforePlayTutorial>(Obj("BeforePlayTutorial", ui, null, false));
		// The before-play tutorial points at the store and leaderboard buttons' transforms.
		before.OptionsButtons = new Transform[] { menu.StoreButton.transform, menu.LeaderBoardButton.transform };
		before.PlayEnforcer = Obj("PlayPrompt", ui).transform;
		before.scroll = Add<BoxCollider>(Obj("LevelScroll", menu.LevelScreen.gameObject));
		Tank3DAfterFirstLevelPlayTutorial after = Add<Tank3DAfterFirstLevelPlayTutorial>(Obj("AfterFirstLevelTutorial", ui, null, false));
		after.menu = menu;
		after.PlayEnforcer = Obj("NextPrompt", ui, null, false).transform;
		Text("NextPromptText", after.PlayEnforcer.gameObject);
		// Both tutorials share one LevelScroll collider, which is built under LevelScreen.
		after.scroll = before.scroll;

		// The connecting text starts inactive. The coin, cash and XP texts start active.
		menu.connectingScreenTxt = Text("ConnectingText", ui, false);
		menu.coinCurrency = Text("Coins", ui);
		menu.cashCurrency = Text("Cash", ui);
		menu.levelNumber = Text("XPLevel", ui);
		menu.levelBar = Obj("XPBar", ui).transform;
		menu.energyRefillSound = Sound("EnergyRefillSound", ui);
		menu.energyConsumedSound = Sound("EnergyConsumedSound", ui);
		menu.levelUpSound = Sound("LevelUpSound", ui);
	}

	// ---- School escape ----

	static void BuildGameplay()
	{
		// These sounds are root objects, each tagged, and only the first has its volume lowered,
		// to 0.3. The locked-door sound's tag, "LockedDoor", differs from its object name.
		Sound("BackGroundMusic", null, "BackGroundMusic").volume = 0.3f;
		Sound("BgMusic2", null, "BgMusic2");
		Sound("PullPushSound", null, "PullPushSound");
		Sound("LockedDoorSound", null, "LockedDoor");
		Sound("JailDoorSound", null, "JailDoorSound");
		// The container holds a single Collect sound child.
		GameObject container = Obj("SoundContainer", null, "SoundContainer");
		Sound("Collect", container);

		// The HUD, with its ad components.
		GameObject hudObject = Obj("Hud", null, Constants.T_HUD);
		Add<TapdaqCaller>(hudObject);
		// ShowTapdaq is given the TapdaqManager added to this same HUD object.
		Add<ShowTapdaq>(hudObject).tapdaqManager = Add<TapdaqManager>(hudObject);
		HudScript hud = Add<HudScript>(hudObject);
		hud.hudCamera = Add<tk2dCamera>(Obj("HudCamera", hudObject));
		hud.hudItems = Obj("HudItems", hudObject);
		hud.gameItems = Obj("GameItems", hudObject);
		hud.PropPositions = Obj("PropPositions", hudObject);
		// KickButton is built with Button, so it has a child collider. The same object is handed
		// to the player's controls later.
		hud.KickButton = Button("KickButton", hud.hudItems);
		hud.SuperMove = Obj("SuperMove", hud.hudItems, null, false);
		hud.fistbutton = Obj("FistButton", hud.hudItems);
		hud.GunBuuton = Obj("GunButton", hud.hudItems);
		hud.fireButtons = Obj("FireButtons", hud.hudItems);
		hud.HealthBar = Obj("HealthBar", hud.hudItems);
		// The HealthBar object carries both the progress bar and the sprite that the HUD keeps.
		hud.healthBar = Add<tk2dUIProgressBar>(hud.HealthBar);
		hud.hBarSprite = Add<tk2dSprite>(hud.HealthBar);
		hud.PowerBar = Obj("PowerBar", hud.hudItems);
		hud.timepanel = Obj("TimePanel", hud.hudItems);
		hud.TimerSprite = Add<tk2dClippedSprite>(Obj("TimerBar", hud.timepanel));
		hud.timerText = Text("Timer", hud.timepanel);
		hud.txtCash = Text("HudCash", hud.hudItems);
		hud.txtCoin = Text("HudCoins", hud.hudItems);
		hud.txtLvl = Text("HudLevel", hud.hudItems);
		hud.txtEnemyCount = Text("EnemyCount", hud.hudItems);
		hud.txtEscapeCount = Text("EscapeCount", hud.hudItems);
		hud.OverLay = Add<tk2dSprite>(Obj("Overlay", hudObject));
		hud.MissionScreen = Panel("MissionScreen", hudObject);
		hud.missionDetail = Text("MissionDetail", hud.MissionScreen.gameObject);
		hud.missionDetail1 = Text("MissionNight", hud.MissionScreen.gameObject);
		// The pause panel, the fail/complete screen and the win and fail cameras all start
		// inactive.
		hud.pausePanel = Obj("PausePanel", hudObject, null, false);
		hud.levelFailComplete = Obj("LevelFailComplete", hudObject, null, false);
		hud.RateUs = Panel("RateUs", hudObject);
		hud.LevelUp = Panel("LevelUp", hudObject);
		hud.levelUpScreenVal = Text("LevelUpValue", hud.LevelUp.gameObject);
		hud.EquipPanel = Panel("EquipPanel", hudObject);
		hud.cameraEffect = Obj("WinCamera", hudObject, null, false);
		hud.cameraEffect2 = Obj("FailCamera", hudObject, null, false);
		hud.FollowMe = Sound("FollowMe", hudObject);
		hud.playerWin = Sound("WinSound", hudObject);
		hud.playerLoose = Sound("LoseSound", hudObject);
		hud.BGMusic = Sound("HudMusic", hudObject);
		hud.plusBtnSound = Sound("PlusSound", hudObject);
		hud.levelUpSound = Sound("LevelUpSound", hudObject);

		Obj("CameraTutorial", null, "CameraTutorial");
		// The object is found again by tag instead of being kept from Obj. This works because it
		// is active and is the only object this builder tags CameraTutorial.
		tutorialScripts tutorial = Add<tutorialScripts>(GameObject.FindGameObjectWithTag("CameraTutorial"));
		tutorial.enemyKillPrompt = Obj("EnemyKillPrompt", tutorial.gameObject, null, false);
		tutorial.jumpPrompt = Obj("JumpPrompt", tutorial.gameObject);

		// The doors and places the triggers and buttons use.
		Add<Rigidbody>(Obj("MainDoor", null, "maindoor1")).constraints = Frozen;
		Obj("BrokenSink", null, "BrokenSink");
		Add<Rigidbody>(Obj("Level4Door", null, "Level4Door")).constraints = Frozen;
		Add<Rigidbody>(Obj("JailDoor", null, "MainControlDoors")).constraints = Frozen;
		// The locked jail door has a solid, non-trigger collider. It is later handed to the
		// player's controls as the door to unlock.
		GameObject lockedJailDoor = At(Obj("LockedJailDoor"), 0, 0, 3);
		Add<Rigidbody>(lockedJailDoor).constraints = Frozen;
		Add<BoxCollider>(lockedJailDoor);
		// The safe area is a trigger at z 60. It is shared with the spawn manager and with the
		// wife's Civilian.
		GameObject safeArea = At(Obj("SafeArea"), 0, 0, 60);
		Add<BoxCollider>(safeArea).isTrigger = true;
		// Doors, Traps and Props are created inline here. The later props reach Props and Traps
		// through GameObject.Find, which only succeeds because those objects were already built,
		// active and uniquely named. That is why this order must hold.
		At(Prop("DoorTrigger", Constants.Door, Obj("Doors")), 0, 0, 20);
		At(Prop("TempTest", Constants.TANK3D_TAG_TEMP, Obj("Traps")), 5, 0, 25);
		At(Prop("Uniform", "Uniform", Obj("Props")), -5, 0, 5);
		At(Prop("Gun", "Gun", GameObject.Find("Props")), -6, 0, 5);
		At(Prop("Lava", "Lava", GameObject.Find("Traps")), 8, 0, -5);
		At(Prop("Tile", "Tile", GameObject.Find("Traps")), 8, 0, -6);
		Obj("DragonFire", null, "DragonFire");
		// Each bonus is placed at its own spot: cash 50 at (3, 0, 3) with the CashBonus tag,
		// health 10 and time 30 just beside it and untagged.
		BonusAt("CashBonus", Bonus.BonusType.CASH, 50, "CashBonus", 3, 0, 3);
		BonusAt("HealthBonus", Bonus.BonusType.HEALTH, 10, "Untagged", 4, 0, 3);
		BonusAt("TimeBonus", Bonus.BonusType.TIME, 30, "Untagged", 5, 0, 3);

		// The spawn manager comes before the player, so the level's settings reach the player first.
		StickManSpawnManager spawn = Add<StickManSpawnManager>(Obj("SpawnManager", null, Constants.T_SPAWNMANAGER));
		// The HUD and the spawn manager are given references to each other.
		hud.spawnManager = spawn;
		spawn.HUDscript = hud;
		// The second camera starts inactive. The player's escape script later receives this same
		// object.
		spawn.SecondCamera = Obj("SecondCamera", null, null, false);
		spawn.PlayerCamera = Obj("PlayerCamera");
		spawn.safeArea = safeArea;
		spawn.guidingArrow = Obj("GuidingArrow");
		Add<NewGuidingArrow>(spawn.guidingArrow);
		// The escape checkpoint is a tagged trigger under CheckPoints, with a MeshRenderer and
		// EnableEscapeCheckPointType added.
		spawn.escapeCheckPoint = Prop("EscapeCheckPoint", Constants.TANK3D_TAG_ESCAPE_CHECKPOINT, Obj("CheckPoints"));
		Add<MeshRenderer>(spawn.escapeCheckPoint);
		Add<EnableEscapeCheckPointType>(spawn.escapeCheckPoint);
		GameObject hints = Obj("Hints");
		spawn.PopUpDes = new HintDesc[] { Add<HintDesc>(Prop("Hint1", "Hint", hints)), Add<HintDesc>(Prop("Hint2", "Hint", hints)) };
		// Of the two hints, only the second shows the shout icon.
		spawn.PopUpDes[1].ShoutIconHint = true;
		// Three enemy prefabs, in order: Guard, Warden, Jailer. LevelDefinition gives its three
		// guards prefabID 0, 1 and 2, one for each entry.
		spawn.enemyPrefabs = new GameObject[] { Enemy("Guard"), Enemy("Warden"), Enemy("Jailer") };
		// There are eight hurdle prefabs, as many as the eight hurdle markers in each level
		// definition.
		spawn.hurdlesPrefabs = Hurdles();
		spawn.kidsPrefabs = new GameObject[] { Kid("Kid"), Kid("Girl") };
		// The friend prefab is a bare asset, with no tag or components added here.
		spawn.friendPrefab = Host.Asset("Friend");
		spawn.wifePrefab = Wife(safeArea);
		spawn.Hammer = Prop("Hammer", Constants.TANK3D_TAG_HAMMER);
		spawn.Wrench = Prop("Wrench", Constants.TANK3D_TAG_Wrench);
		spawn.Bat = Prop("Bat", Constants.TANK3D_TAG_Bat_Prop);
		spawn.Knife = Prop("Knife", "Knife");
		spawn.GameComp = Prop("GameComplete", "GameComplete");
		spawn.KeyPrefab = Prop("Key", "Key");
		spawn.firstAidPrefab = Prop("FirstAid", "FirstAid");
		spawn.foodItemPrefab = Prop("FoodItem", "FoodItem");
		spawn.WrongKeyPrefab = Prop("WrongKey", "WrongKey");
		spawn.Lever = Prop("Lever", "Lever");
		spawn.TelePort = Prop("TelePort", "TelePortThing");
		// Diamond, CCTVCamera and Sniper are also plain assets, not Props. Only the CCTV and
		// Sniper get a tagged trigger child, their light.
		spawn.TextMeshOnWall = Host.Asset("WallText");
		Add<TextMesh>(spawn.TextMeshOnWall);
		spawn.computerRoom = Prop("ComputerRoom", "ComputerRoom");
		spawn.GasCylinder = Prop("GasCylinder", "GasCylinder");
		spawn.TimeBomb = Prop("TimeBomb", "TimeBomb");
		spawn.Diamond = Host.Asset("Diamond");
		spawn.Card = Prop("LaserCard", "LaserCard");
		spawn.CCTVCamera = Host.Asset("CCTVCamera");
		Prop("CCTVLight", "CCTVLight", spawn.CCTVCamera);
		spawn.Sniper = Host.Asset("Sniper");
		Prop("SniperLight", "SniperLight", spawn.Sniper);
		spawn.SearchLight = Prop("SearchLight", "SearchLight");
		// Both laser kinds are Props with a MeshRenderer, a Light and DoneLaserBlinking. Only the
		// name and tag differ.
		spawn.LaserFence = Laser("LaserFence", "LaserFence");
		spawn.InvisibleLaserFence = Laser("InvisibleLaser", "InfraRedLight");
		spawn.ElectricFence = Prop("ElectricFence", "ElectricFence");

		// Player must run before the camera block below, because Player is what sets hud.player,
		// and the follow target reads it.
		Player(hud, spawn, lockedJailDoor);

		// The main camera follows the player.
		GameObject cameraObject = At(Obj("MainCamera", null, "MainCamera"), 0, 5, -7);
		Add<Camera>(cameraObject);
		CameraSecondOption follow = Add<CameraSecondOption>(cameraObject);
		follow.target = hud.player.transform;
		follow.temp = Obj("CameraTemp").transform;
		// The offset matches the camera's starting position, (0, 5, -7).
		follow.offset = new Vector3(0, 5, -7);
		follow.speed = 5;
		Add<CameraShake>(Obj("CameraShake", cameraObject));
		// CameraFollow is a separate root object, not part of the main camera.
		Add<CameraFollowExample>(Obj("CameraFollow"));

		// A bystander who panics near the player, beside the final checkpoint where the teleport puts the player.
		GameObject bystander = At(Obj("Bystander"), 3, 0, 50);
		Add<Animator>(bystander);
		Add<NavMeshAgent>(bystander);
		Add<AudioSource>(bystander);
		randoCivillianMovement panic = Add<randoCivillianMovement>(bystander);
		panic.position = new Transform[20];
		// Twenty run points form a 5-by-4 grid spaced 3 units apart. x = 8 + 3·(i % 5) spans 8 to
		// 20, and z = 44 + 3·(i / 5), using integer division, spans 44 to 53. For example, i = 7
		// gives (14, 0, 47).
		for (int i = 0; i < 20; i++) panic.position[i] = At(Obj("RunPoint" + (i + 1), null), 8 + 3 * (i % 5), 0, 44 + 3 * (i / 5)).transform;
	}

	const RigidbodyConstraints Frozen = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

	static void BonusAt(string name, Bonus.BonusType type, int value, string tag, float x, float y, float z)
	{
		// The spot parent, named like "CashBonusSpot", stays at the origin. Only the bonus object
		// itself is moved to the given world position.
		GameObject go = At(Prop(name, tag, Obj(name + "Spot")), x, y, z);
		Bonus bonus = Add<Bonus>(go);
		bonus.bonusType = type;
		bonus.value = value;
	}

	static WeaponCollisionCheck Weapon(string name, GameObject owner, Collider self, GameObject blood, bool active = true)
	{
		GameObject go = Obj(name, owner, null, active);
		Add<BoxCollider>(go);
		// A kinematic rigidbody lets the weapon collider move with its owner without gravity or
		// forces acting on it.
		Add<Rigidbody>(go).isKinematic = true;
		WeaponCollisionCheck weapon = Add<WeaponCollisionCheck>(go);
		// self is the owner's body collider, and blood is a splat shared by every weapon built
		// with it.
		weapon.self = self;
		weapon.bloodSplat = blood;
		return weapon;
	}

	static GameObject BloodSplat()
	{
		// Each call fetches the asset again and sets its recycle time to one second.
		GameObject blood = Host.Asset("BloodSplat");
		Add<BloodSplatterStickMan>(blood).recycleTime = 1f;
		return blood;
	}

	static GameObject Enemy(string name)
	{
		GameObject enemy = Host.Asset(name);
		enemy.tag = Constants.TANK3D_TAG_ENEMY;
		Collider body = Add<BoxCollider>(enemy);
		Add<Rigidbody>(enemy);
		Add<Animator>(enemy);
		Add<NavMeshAgent>(enemy);
		Add<HealthController>(enemy);
		// The enemy's AIController starts disabled.
		Add<AIController>(enemy).enabled = false;
		Add<EnemyPetrol>(enemy);
		Add<EnemyController>(enemy);
		AttackAnimationEventReciever attacks = Add<AttackAnimationEventReciever>(enemy);
		attacks.isPlayer = false;
		GameObject blood = BloodSplat();
		// The baton and the leg share the enemy's body collider and one blood splat.
		attacks.weapon = Weapon("Baton", enemy, body, blood);
		attacks.LegWeapon = Weapon("Leg", enemy, body, blood);
		attacks.swingSound = Sound("Swing", enemy);
		attacks.PunchSound = Sound("Punch", enemy);
		return enemy;
	}

	static GameObject[] Hurdles()
	{
		GameObject[] hurdles = new GameObject[8];
		// The assets are Hurdle0 to Hurdle7, matching the prefabID that each level's hurdle marker
		// gets.
		for (int id = 0; id < 8; id++) hurdles[id] = Host.Asset("Hurdle" + id);
		// The scripts depend on the index. Hurdle4 gets none here, while Hurdle7 gets both a
		// moving tile child and drop_tiles. The spikes, dragon heads and balls each come as two
		// numbered children.
		Add<rotate_revolving_spikes>(hurdles[0]);
		Add<TileMovement>(Obj("Tile", hurdles[0]));
		foreach (GameObject spike in Many("Spike", hurdles[1], 2)) Add<spike_tiles>(spike);
		Add<pendulum_oscilation>(hurdles[2]);
		foreach (GameObject head in Many("DragonHead", hurdles[3], 2)) Add<dragon_head>(head);
		Add<TileMovement>(Obj("Tile", hurdles[5]));
		foreach (GameObject ball in Many("Ball", hurdles[6], 2)) Add<pendulum_oscilation>(ball);
		Add<TileMovement>(Obj("Tile", hurdles[7]));
		Add<drop_tiles>(hurdles[7]);
		return hurdles;
	}

	static GameObject Kid(string name)
	{
		GameObject kid = Host.Asset(name);
		// Kids start with follow_player disabled.
		Add<follow_player>(kid).enabled = false;
		return kid;
	}

	static GameObject Wife(GameObject safeArea)
	{
		GameObject wife = Host.Asset("Wife");
		wife.tag = Constants.TANK3D_TAG_FAMILY;
		Add<BoxCollider>(wife);
		Add<Rigidbody>(wife);
		Add<HealthController>(wife);
		Civilian civilian = Add<Civilian>(wife);
		// The wife's Civilian starts disabled, and its death camera child starts inactive.
		civilian.enabled = false;
		civilian.self = Add<NavMeshAgent>(wife);
		civilian.anim = Add<Animator>(wife);
		civilian.cam = Obj("DeathCamera", wife, null, false);
		civilian.safeArea = safeArea;
		return wife;
	}

	static GameObject Laser(string name, string tag)
	{
		GameObject laser = Prop(name, tag);
		Add<MeshRenderer>(laser);
		Add<Light>(laser);
		Add<DoneLaserBlinking>(laser);
		return laser;
	}

	static void Player(HudScript hud, StickManSpawnManager spawn, GameObject lockedJailDoor)
	{
		GameObject playerPosition = Obj("PlayerPosition", null, Constants.TAG_PLAYER_POSITION);
		// The player is a child of the tagged PlayerPosition root. The HUD keeps a direct
		// reference to it.
		GameObject player = Obj("Player", playerPosition, Constants.TANK3D_TAG_PLAYER);
		hud.player = player;
		// The CharacterController is the player's body collider. Every player weapon below takes
		// it as self.
		Collider body = Add<CharacterController>(player);
		Add<AudioSource>(player);
		Animator animator = Add<Animator>(player);
		// The player's NavMeshAgent starts disabled.
		Add<NavMeshAgent>(player).enabled = false;
		Add<HealthController>(player);
		Add<CharacterControllerPhysicsPush>(player);
		hud.person_body_mesh = Add<SkinnedMeshRenderer>(Obj("Body", player));
		hud.person_cap_mesh = Add<SkinnedMeshRenderer>(Obj("Cap", player));
		GameObject killRange = Obj("KillRange", player);
		// KillRange is a trigger child carrying KillEnemyRange.
		Add<BoxCollider>(killRange).isTrigger = true;
		Add<KillEnemyRange>(killRange);

		GameObject items = hud.hudItems;
		Controller3DExample controls = Add<Controller3DExample>(player);
		controls.playerAnim = animator;
		controls.footsteps = Sound("Footsteps", player);
		controls.characterControllerCenterSource = Obj("CenterSource", player).transform;
		// The chained assignment puts the same CNJoystick in both fields.
		controls.MovementJoystick = controls.playerjoystick = Add<CNJoystick>(Obj("Joystick", items));
		controls.HandAnim = Obj("HandAnim", items);
		controls.SuperMoveButton = Button("SuperMoveButton", items);
		controls.KickButton = hud.KickButton;
		controls.PunchButton = Button("PunchButton", items);
		controls.ComboButton = Button("ComboButton", items);
		controls.SuperMoveBar = Add<tk2dUIProgressBar>(controls.SuperMoveButton);
		controls.ClimbDownPoint = At(Obj("ClimbDownPoint"), 0, 2, 12).transform;
		// Gravity is set explicitly to -10 on y.
		controls.gravity = new Vector3(0, -10, 0);
		controls.is_sink_in_hand = true;
		controls.sinktohide = Obj("Sink");
		Add<BoxCollider>(controls.sinktohide).isTrigger = true;
		// The sink is a root trigger whose rigidbody has gravity turned off.
		Add<Rigidbody>(controls.sinktohide).useGravity = false;
		controls.DoorToUnlock = lockedJailDoor;
		controls.tray = Add<TrySelection>(Obj("Tray", items));
		controls.CameraFollowObject = Add<Follow>(Obj("FollowTarget", player));
		GameObject blood = BloodSplat();
		controls.weapons = new WeaponCollisionCheck[8];
		// There are eight weapons, Weapon1 to Weapon8. Only Weapon1, where i is 0, starts active,
		// and all of them share the body collider and one blood splat.
		for (int i = 0; i < 8; i++) controls.weapons[i] = Weapon("Weapon" + (i + 1), player, body, blood, i == 0);

		AttackAnimationEventReciever attacks = Add<AttackAnimationEventReciever>(player);
		// The player's attack receiver is given only the leg weapon here.
		attacks.LegWeapon = Weapon("Leg", player, body, blood);
		attacks.swingSound = Sound("SwingSound", player);
		attacks.PunchSound = Sound("PunchSound", player);
		attacks.LightningEffect = Obj("Lightning", player, null, false);

		BonusPickup pickup = Add<BonusPickup>(player);
		// This AudioClip is created with just a name. The same clip object is reused as the escape
		// script's collect sound.
		pickup.CollectSound = new AudioClip { name = "Collect" };
		pickup.CashText = Text("CashFloat", items, false);

		StickManEscape escape = Add<StickManEscape>(player);
		escape.hud = hud;
		// The floating health and cash texts start inactive.
		escape.HealthPowerUp = Text("HealthFloat", items, false);
		escape.SecondCamera = spawn.SecondCamera;
		// The jail position and the final checkpoint at (0, 0, 50) are given world positions. The
		// jail camera position is left at the origin.
		escape.Level2playerJailPos = At(Obj("JailPosition"), -20, 0, 40);
		escape.Level2JailCameraPos = Obj("JailCameraPosition");
		escape.Strangling_button = Obj("StrangleButton", items);
		escape.BribeButton = Obj("BribeButton", items, null, false);
		escape.BribedEnemy = Obj("BribedEnemy", null, null, false);
		escape.PLayerMesh = hud.person_body_mesh;
		// The policeman material is created with only a name set.
		escape.policemanmat = new Material { name = "Policeman" };
		escape.CollectSound = pickup.CollectSound;
		escape.alarmSound = new AudioClip { name = "Alarm" };
		escape.alarmSound2 = new AudioClip { name = "AlarmShort" };
		escape.ComputerOffSound = new AudioClip { name = "ComputerOff" };
		escape.EquipedText = Text("HintText", hud.EquipPanel.gameObject);
		escape.EquipPanel = hud.EquipPanel;
		escape.text = Text("EscapeText", items);
		escape.HolyEffect = Host.Asset("HolyEffect");
		Add<ParticleSystem>(escape.HolyEffect);
		escape.CurrentHint = Add<AssemblyCSharp.HintsSerialActivation>(Obj("HintCounter"));
		escape.AttackButton = Obj("AttackButton", items);
		escape.Bat = Obj("BatIcon", items, null, false);
		// The knife, bat, key and bribe controls start inactive. The attack and strangle buttons
		// start active.
		escape.knife = Obj("KnifeButton", items, null, false);
		escape.BatButton = Obj("BatButton", items, null, false);
		escape.KeyButton = Obj("KeyButton", items, null, false);
		escape.lightoffEffect = Obj("LightOff", null, null, false);
		escape.finalcheckpointposition = At(Obj("FinalCheckPoint"), 0, 0, 50).transform;
		escape.FadeIn = Obj("FadeIn", hud.gameObject, null, false);
		escape.EscapeCheckPoint = spawn.escapeCheckPoint;
		escape.finalroom = Text("FinalRoom", items);
		escape.CylinderIcon = Obj("CylinderIcon", items, null, false);
		escape.TimeBombIcon = Obj("TimeBombIcon", items, null, false);
		// Both panels are built under the HUD and start at the hidden position.
		escape.SearchLightDetailPanel = Panel("SearchLightPanel", hud.gameObject);
		escape.PasswordPanel = Panel("PasswordPanel", hud.gameObject);
	}

	// ---- level definitions ----

	/// <summary>
	/// One layout for every level: a marker for each thing the spawn manager places. Enemies: an
	/// angry guard, a guard with patrol points whose alert AI reports to guard 1, and guard 1.
	/// </summary>
	static GameObject LevelDefinition(string name, int level, bool escape)
	{
		// Every marker below is a child of this root.
		GameObject root = Host.Asset(name);
		StickManSpawnDef def = Add<StickManSpawnDef>(root);
		// mark parents first and then sets the world position through At, so a marker lands at (x,
		// 0, z) wherever the root is.
		Func<string, float, float, Transform> mark = (n, x, z) => At(Obj(n, root), x, 0, z).transform;
		// The level number is put into the text; level 2 gives "Night 2: find the key, ...".
		def.levelDescription = "Night " + level + ": find the key, slip past the guards and reach the gate before the bell rings.";
		def.levelDuration = 180;
		def.isEscapeLevel = escape;
		def.level_complete_all_enemies_killed = true;
		// The password matches the text written on the wall marker further down.
		def.password = "1234";
		def.ElectricFenceLevel = true;
		def.RewardType = 1;
		def.finalDestRoomNo = 3;
		def.playerPosition = mark("PlayerStart", 0, 0);
		// The arguments set prefabID, aiID and alert. The three guards get aiID 0, 2 and 1, and
		// only the angry guard, with prefabID 0, gets have_key.
		def.positions = new LevelPositionData[]
		{
			Guard(mark("AngryGuard", 15, 15), 0, 0, false),
			Guard(mark("PatrolGuard", -15, 15), 1, 2, true),
			Guard(mark("Guard1", 15, -15), 2, 1, false),
		};
		def.positions[0].type = LevelPositionData.PositionType.STANDINGANGRY;
		def.positions[1].guardsIDs = new int[] { 1 };
		def.positions[1].canReportToGuards = true;
		def.positions[1].targetCellposition = mark("Cell", -20, 20);
		// Guard1 was built with alert set to false and is switched here. That leaves two alert
		// guards: PatrolGuard and Guard1.
		def.positions[2].hasAlertAI = true;
		// The patrol route is added to PatrolGuard's own marker: two points at (-15, 20) and (-10,
		// 20).
		Add<PetrolPositions>(def.positions[1].gameObject).PetrolPositionsList = new Transform[] { mark("Patrol1", -15, 20), mark("Patrol2", -10, 20) };
		def.hurdle_positions = new hurdlesData[8];
		for (int id = 0; id < 8; id++)
		{
			// The hurdle markers run along z 0 at x = 40 + 5·id, so id 3 sits at x 55. Each
			// marker's prefabID equals its index, and all share the same damage, float range and
			// tile movement.
			def.hurdle_positions[id] = Add<hurdlesData>(mark("Hurdle" + id, 40 + 5 * id, 0).gameObject);
			def.hurdle_positions[id].prefabID = id;
			def.hurdle_positions[id].Damage_cost = 10;
			def.hurdle_positions[id].Float_range = 2;
			def.hurdle_positions[id].Tile_movement = 3;
		}
		// There is a single kid marker, set to follow the player.
		def.kids_positions = new kids_data[] { Add<kids_data>(mark("Kid", 2, -2).gameObject) };
		def.kids_positions[0].is_follow_player = true;
		def.friendPosition = mark("Friend", 2, 2);
		def.wifePosition = mark("Wife", -2, 2);
		def.EscapeCheckPint = mark("EscapeCheckPoint", 0, 45);
		// The first hint turns on the kill tutorial and the second the jump hint.
		def.PopUpDes = new HintDesc[] { Hint(mark("Hint1", 0, 8), "The guards sleep after midnight. Find the key in the kitchen.", true, false), Hint(mark("Hint2", 0, 16), "Jump over the fence near the gym.", false, true) };
		// Item markers run along z 6 from x 6 to 16, one unit apart. The hazard markers further
		// down run along z 10 from x -6 to -16.
		def.HammerPos = mark("Hammer", 6, 6);
		def.WrenchPos = mark("Wrench", 7, 6);
		def.Bat = mark("Bat", 8, 6);
		def.KnifePos = mark("Knife", 9, 6);
		def.GameCompleteObject = mark("GameComplete", 0, 55);
		def.Key = mark("Key", 10, 6);
		def.firstAid = mark("FirstAid", 11, 6);
		def.foodItem = mark("FoodItem", 12, 6);
		def.WrongKey = new Transform[] { mark("WrongKey", 13, 6) };
		def.Lever = mark("Lever", 14, 6);
		def.TelePort = mark("TelePort", 15, 6);
		def.CardPosition = mark("LaserCard", 16, 6);
		def.CameraPositions = new Transform[] { mark("CCTV", -6, 10) };
		def.SniperPositions = new Transform[] { mark("Sniper", -7, 10) };
		def.SearchLightPositions = new Transform[] { mark("SearchLight", -8, 10) };
		def.LaserPositions = new Transform[] { mark("Laser", -9, 10) };
		Transform infrared = mark("InfraRed", -10, 10);
		// The infrared marker is stretched four times along x. It carries its own
		// DoneLaserBlinking: on for 0.5 and off for 1.5.
		infrared.localScale = new Vector3(4, 1, 1);
		DoneLaserBlinking blink = Add<DoneLaserBlinking>(infrared.gameObject);
		blink.onTime = 0.5f;
		blink.offTime = 1.5f;
		def.InvisibleLaserPositions = new Transform[] { infrared };
		def.TextOnWall = new TextMesh[] { Add<TextMesh>(mark("WallText", -11, 10).gameObject) };
		def.TextOnWall[0].text = "1234";
		def.TextOnWall[0].fontSize = 40;
		def.ComputerRoomPos = mark("ComputerRoom", -12, 10);
		def.GasCylinder = mark("GasCylinder", -13, 10);
		def.SecondCameraPos = mark("SecondCamera", -14, 10);
		def.TimeBomb = mark("TimeBomb", -15, 10);
		def.DiamondPosition = mark("Diamond", -16, 10);
		return root;
	}

	static LevelPositionData Guard(Transform marker, int prefabID, int aiID, bool alert)
	{
		LevelPositionData data = Add<LevelPositionData>(marker.gameObject);
		data.prefabID = prefabID;
		data.damage = 10;
		data.health = 100;
		data.dropValue = 5;
		data.runThreshold = 8;
		data.hasAlertAI = alert;
		data.aiID = aiID;
		// Only a guard with prefabID 0 carries the key. Damage, health, drop value and run
		// threshold are the same for every guard.
		data.have_key = prefabID == 0;
		return data;
	}

	static HintDesc Hint(Transform marker, string desc, bool killTutorial, bool jump)
	{
		HintDesc hint = Add<HintDesc>(marker.gameObject);
		hint.desc = desc;
		hint.EnemyKillTutorial1 = killTutorial;
		hint.JumpHint = jump;
		return hint;
	}
}
