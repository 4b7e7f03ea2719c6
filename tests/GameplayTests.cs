/*
 * Each test builds a level with Scene.Play(level), whose optional action runs first to set the
 * game mode, progress or energy, or reaches the level from the menu as G6 does. Continue taps the
 * HUD's mission-continue button, which starts the mission and its timer. Host.Run then advances
 * simulated seconds so the HUD timer, delays and slow motion play out. Assertions read scene
 * objects by name, HUD fields, progress through PreferenceManager and PlayerPrefs, static
 * Constants and the log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>G1 to G9: the School escape scene, its spawn manager and HUD.</summary>
public class GameplayTests
{
	static HudScript Hud { get { return Scene.Hud; } }

	static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY); } }

	static void Continue()
	{
		Scene.Tap("Hud", "onMissionContinuePressed");
	}

	[Fact]
	public void G1LevelIsBuiltFromItsDefinition()
	{
		Scene.Play(1);
		GameObject[] enemies = Enemies;
		// Level 1 places three enemies. enemies[0] is taken as the angry one at (15, 0, 15),
		// carrying the key, with 100 health, drop value 5, a 10-damage weapon and runThreshold 8.
		Assert.Equal(3, enemies.Length);
		Assert.Equal(3, Constants.totalEnemies);
		GameObject angry = enemies[0];
		Assert.Equal(new Vector3(15, 0, 15), angry.transform.position);
		Assert.Equal(100f, angry.GetComponent<HealthController>().health);
		Assert.Equal(5, angry.GetComponent<HealthController>().dropValue);
		Assert.Equal(10f, angry.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage);
		Assert.Equal(8f, angry.GetComponent<AIController>().runThreshold);
		Assert.True(angry.GetComponent<AIController>().have_key);
		Assert.True((bool)angry.GetComponent<Animator>().parameters["IsAngry"]);
		// Only the second enemy patrols, over two points, and reports to guard ID 1; the angry one
		// has no reporter component.
		Assert.Equal(2, enemies[1].GetComponent<EnemyPetrol>().points.Length);
		GuardAlertbyPrisonerAI alert = enemies[1].GetComponent<GuardAlertbyPrisonerAI>();
		Assert.True(alert.shouldReportGuard);
		Assert.Equal(new[] { 1 }, alert.guardIDs);
		Assert.Null(angry.GetComponent<GuardAlertbyPrisonerAI>());
		// Hurdles carry their own settings: the spikes cost 10, and the tile movers under Hurdle0
		// and Hurdle7 have values 2 and 3.
		Assert.Equal(10f, Scene.Get<rotate_revolving_spikes>("Hurdle0(Clone)").damage_cost);
		Assert.Equal(2f, Scene.Find("Hurdle0(Clone)").GetComponentInChildren<TileMovement>().value);
		Assert.Equal(3f, Scene.Find("Hurdle7(Clone)").GetComponentInChildren<TileMovement>().value);
		Assert.True(Scene.Get<follow_player>("Kid(Clone)").is_follow_player);
		Assert.NotNull(Scene.Find("Friend(Clone)"));
		Assert.True(Scene.Get<Civilian>("Wife(Clone)").isEscapeLevel);
		foreach (string prop in new[] { "CCTVCamera(Clone)", "Sniper(Clone)", "SearchLight(Clone)", "LaserFence(Clone)", "ComputerRoom(Clone)", "Key(Clone)", "ElectricFence(Clone)", "Diamond(Clone)" })
			Assert.NotNull(Scene.Find(prop));
		GameObject infrared = Scene.Find("InvisibleLaser(Clone)");
		// The infrared beam is stretched to scale (4, 1, 1) and stays off for 1.5 s per blink.
		Assert.Equal(new Vector3(4, 1, 1), infrared.transform.localScale);
		Assert.Equal(1.5f, infrared.GetComponent<DoneLaserBlinking>().offTime);
		Assert.Equal(new Vector3(8, 1, 6), Scene.Find("Bat(Clone)").transform.position);
		Assert.Equal(Vector3.zero, Scene.Find("Player").transform.position);
		Assert.Equal(new Vector3(0, 0, 45), Scene.Find("EscapeCheckPoint").transform.position);
		Assert.Equal("Night 1: find the key,\nslip past the guards and\nreach the gate before the\nbell rings.", Scene.Text("MissionDetail"));
		Assert.Equal("Night  1", Scene.Text("MissionNight"));
		// The 180 s limit and the password come from the same definition.
		Assert.Equal(180, Hud.timeToComplete);
		Assert.Equal("1234", Constants.Password);
		Assert.True(Scene.Get<NavMeshAgent>("Player").enabled);
		// The mission screen shows within half a second.
		Host.Run(0.5f);
		Assert.True(Scene.Shown("MissionScreen"));
		Scene.NoErrors();
	}

	[Fact]
	public void G2SurvivalUsesTheSurvivalDefinition()
	{
		// The action sets Survival before the level builds, so level 4 still shows "Night 1:" and
		// gets no timer panel, checkpoint or enemies.
		Scene.Play(4, () => Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL);
		Assert.StartsWith("Night 1:", Scene.Text("MissionDetail"));
		Assert.Null(Scene.Find("TimePanel"));
		Assert.Null(Scene.Find("EscapeCheckPoint"));
		Assert.Empty(Enemies);
	}

	[Fact]
	public void G3ContinueStartsTheMissionAndTheTimer()
	{
		Scene.Play(1);
		Continue();
		Assert.True(Hud.missionStarted);
		Assert.NotNull(Scene.Find("HudItems"));
		// Continue enables the enemy AI, the kid and the wife.
		Assert.True(Enemies.All(e => e.GetComponent<AIController>().enabled));
		Assert.True(Scene.Get<follow_player>("Kid(Clone)").enabled);
		Assert.True(Scene.Get<Civilian>("Wife(Clone)").enabled);
		// The 180 s limit shows as 03:00. After 1.01 s, 178.99 s remain and show as 02:59, and the
		// bar clips to 178.99 / 180 ≈ 0.9944.
		Assert.Equal("03:00", Scene.Text("Timer"));
		Host.Run(1.01f);
		Assert.Equal("02:59", Scene.Text("Timer"));
		Assert.InRange(Scene.Get<tk2dClippedSprite>("TimerBar").ClipRect.width, 0.99f, 0.995f);
		Assert.False(Scene.Shown("MissionScreen"));
		// After 178.01 s in all, 1.99 s remain and the timer shows 00:02, so partial seconds round
		// up.
		Host.Run(177);
		Assert.Equal("00:02", Scene.Text("Timer"));
	}

	[Fact]
	public void TimerRunningOutIsGameOverUnlessTheLevelWasCompleted()
	{
		Scene.Play(1);
		// A 1 s limit and a 3 s run end in failure, with the fail screen and a Mission1:Fail log.
		Hud.timeToComplete = 1;
		Continue();
		Host.Run(3);
		Assert.NotNull(Scene.Find("LevelFailComplete"));
		Assert.True(Scene.Logged("Mission1:Fail"));
		Scene.Play(1);
		Hud.timeToComplete = 2;
		Continue();
		// Completing the level before the 2 s limit runs out keeps the timeout from logging
		// Mission1:Fail.
		Hud.lvlComplete(true);
		Host.Run(4);
		Assert.False(Scene.Logged("Mission1:Fail"));
	}

	[Fact]
	public void LevelThirteenOpensTheJailDoorsAfterTenSeconds()
	{
		Scene.Play(13);
		Continue();
		// At 9.9 s the jail door is still constrained; by 10.1 s it is free and its sound plays.
		Host.Run(9.9f);
		Assert.NotEqual(RigidbodyConstraints.None, Scene.Get<Rigidbody>("JailDoor").constraints);
		Host.Run(0.2f);
		Assert.Equal(RigidbodyConstraints.None, Scene.Get<Rigidbody>("JailDoor").constraints);
		Assert.True(Scene.Get<AudioSource>("JailDoorSound").isPlaying);
	}

	[Fact]
	public void G4PauseAndResume()
	{
		Scene.Play(1);
		// Before Continue the pause button does nothing: timeScale stays 1 and no panel opens.
		Scene.Tap("Hud", "OnPausePressed");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Scene.Find("PausePanel"));
		Continue();
		Scene.Tap("Hud", "OnPausePressed");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Scene.Find("PausePanel"));
		Assert.Null(Scene.Find("HudItems"));
		Scene.Tap("Hud", "OnResumePressed");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Scene.Find("PausePanel"));
		Assert.NotNull(Scene.Find("HudItems"));
		// The back button pauses too, and also hides the fire buttons.
		Scene.Tap("Hud", "onBackPause");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Scene.Find("PausePanel"));
		Assert.False(Hud.fireButtons.activeSelf);
	}

	[Fact]
	public void G5GameOverShowsTheFailScreen()
	{
		Scene.Play(1);
		Continue();
		// The electric fence kills the player: the lose sound plays, enemies are held by
		// hudOverride and not alert, and time drops to 0.2 under a fail camera.
		Host.Touch(Scene.Player, Scene.Find("ElectricFence(Clone)"));
		Assert.True(Hud.playerLoose.isPlaying);
		Assert.True(Enemies.All(e => e.GetComponent<AIController>().hudOverride && !e.GetComponent<AIController>().isAlert));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.NotNull(Scene.Find("FailCamera"));
		// The fail screen and the analytics progression line come 0.6 s later; the controller is
		// off by 3.1 s and normal speed is back by 6.1 s.
		Host.Run(0.6f);
		Assert.NotNull(Scene.Find("LevelFailComplete"));
		Assert.True(Scene.Logged("GA progression Fail Castle:MissionFail:Mission1"));
		Host.Run(2.5f);
		Assert.False(Scene.Get<Controller3DExample>("Player").enabled);
		Host.Run(3);
		Assert.Equal(1f, Time.timeScale);
		// Running past the 180 s limit must not log a second failure.
		Host.Run(180);
		Assert.Single(Host.Logs, l => l.Contains("design Mission1:Fail"));
	}

	[Fact]
	public void G6LevelCompleteSavesAndUnlocksTheNextLevel()
	{
		// This run goes through the menu: Play, 5 s for the level to load, then Continue.
		Scene.Start();
		PreferenceManager.setPlayerCash(100);
		Scene.Open(Constants.SceneName.Menu);
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Host.Run(5);
		Continue();
		PlayerPrefs.SetInt("XP", 150); // XP earned in the run, which no script awards
		Scene.Strangle("Guard(Clone)", "Warden(Clone)", "Jailer(Clone)");
		Host.Touch(Scene.Player, Scene.Find("EscapeCheckPoint"));
		// Finishing writes LevelStars1 (0 here, not the -1 default), raises cash from 100 to 150
		// and unlocks escape level 2; the result screen follows within 1.1 s.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelStars1", -1));
		Assert.Equal(150, PreferenceManager.getPlayerCash());
		Assert.Equal(2, PreferenceManager.getEscapeLevel());
		Assert.True(Hud.playerWin.isPlaying);
		Host.Run(1.1f);
		Assert.NotNull(Scene.Find("LevelFailComplete"));
		Assert.Equal("2", Scene.Text("LevelUpValue"));
		Assert.True(Scene.Logged("Mission1:Success"));
	}

	[Fact]
	public void CompletingALowerLevelUnlocksNothing()
	{
		// Escape progress 3 stays 3 after completing level 1, while riot progress 2 becomes 3
		// after completing level 2.
		Scene.Play(1, () => PreferenceManager.setEscapeLevel(3));
		Hud.lvlComplete(true);
		Assert.Equal(3, PreferenceManager.getEscapeLevel());
		Scene.Play(2, () => { Constants.SelectedGameMode = Constants.GAME_MODE.RIOT; PreferenceManager.setRiotLevel(2); });
		Hud.lvlComplete(false);
		Assert.Equal(3, PreferenceManager.getRiotLevel());
	}

	[Fact]
	public void RotatingCameraShowsTheResultOnNonEscapeLevels()
	{
		Scene.Play(1);
		// With shouldRotateCamera set, completing shows the WinCamera in 0.2 slow motion, and the
		// result screen appears within 6 s.
		Constants.shouldRotateCamera = true;
		Hud.lvlComplete(false);
		Host.Run(0.2f);
		Assert.NotNull(Scene.Find("WinCamera"));
		Assert.Equal(0.2f, Time.timeScale);
		Host.Run(6);
		Assert.NotNull(Scene.Find("LevelFailComplete"));
	}

	[Fact]
	public void G7NextRetryAndMenu()
	{
		Scene.Play(1);
		SwitchScreenScript.Target = Constants.SceneName.Gameplay;
		Scene.Get<AudioSource>("BackGroundMusic").volume = 0.2f;
		// Next raises the music from 0.2 to 0.69, advances to level 2 and spends one energy (9
		// left); Retry spends another (8 left) and stays on level 2.
		Scene.Tap("Hud", "onNextPressed");
		Assert.Equal(0.69f, Scene.Get<AudioSource>("BackGroundMusic").volume);
		Host.Run(0.2f);
		Assert.Equal(2, Constants.Selected_Level);
		Assert.Equal(9f, EnergyManager.EnergyValue);
		Assert.StartsWith("Night 2:", Scene.Text("MissionDetail"));
		Scene.Tap("Hud", "onRetryPressed");
		Host.Run(0.2f);
		Assert.Equal(8f, EnergyManager.EnergyValue);
		Assert.StartsWith("Night 2:", Scene.Text("MissionDetail"));
		Scene.Tap("Hud", "OnMenuPressed");
		Host.Run(0.2f);
		Assert.Equal(Constants.SceneName.Menu, Host.SceneName);
	}

	[Fact]
	public void NextWithoutEnergyGoesToTheMenu()
	{
		// With 0 energy, Next still advances Selected_Level to 2 but lands on the menu.
		Scene.Play(1, () => Scene.SetEnergy(0));
		SwitchScreenScript.Target = Constants.SceneName.Gameplay;
		Scene.Tap("Hud", "onNextPressed");
		Host.Run(0.2f);
		Assert.Equal(Constants.SceneName.Menu, Host.SceneName);
		Assert.Equal(2, Constants.Selected_Level);
	}

	[Fact]
	public void G8ReviveRestoresThePlayerAndRestartsTheTimer()
	{
		Scene.Play(1);
		Continue();
		GameObject player = Scene.Find("Player");
		// 150 damage kills the player at 100 health. After 6 s, Revive restores full health,
		// empties the health bar, clears hudOverride, re-enables the controller and removes the
		// fail screen.
		player.GetComponent<HealthController>().getHitWithDamage(150, 1, true);
		Host.Run(6);
		Scene.Tap("Hud", "OnRevivePressed");
		Assert.Equal(100f, player.GetComponent<HealthController>().health);
		Assert.Equal(0f, Scene.Get<tk2dUIProgressBar>("HealthBar").Value);
		Assert.True(player.GetComponent<Controller3DExample>().enabled);
		Assert.False(player.GetComponent<Controller3DExample>().isDead);
		Assert.True(Enemies.All(e => !e.GetComponent<AIController>().hudOverride));
		Assert.Null(Scene.Find("LevelFailComplete"));
		// For a while after reviving, the body is hidden and the CharacterController is off; both
		// are back by 6.05 s.
		Host.Run(0.3f);
		Assert.False(Scene.Get<SkinnedMeshRenderer>("Body").enabled);
		Assert.False(player.GetComponent<CharacterController>().enabled);
		// The timer restarts from 5 minutes: 05:00 at 1.05 s after reviving, and 04:59 a second
		// later.
		Host.Run(0.75f);
		Assert.Equal("05:00", Scene.Text("Timer"));
		Host.Run(1);
		Assert.Equal("04:59", Scene.Text("Timer"));
		Host.Run(4);
		Assert.True(Scene.Get<SkinnedMeshRenderer>("Body").enabled);
		Assert.True(player.GetComponent<CharacterController>().enabled);
	}

	[Fact]
	public void G9PickupsGiveCashHealthAndTime()
	{
		Scene.Play(1);
		Continue();
		GameObject player = Scene.Find("Player");
		// The cash bonus shows 50 on the HUD and a floating "Silver 50" that clears within 1.1 s
		// along with the bonus, and it plays exactly one Collect.
		Host.Touch(player, Scene.Find("CashBonus"));
		Assert.Equal("50", Scene.Text("HudCash"));
		Assert.Equal("Silver 50", Scene.Text("CashFloat"));
		Assert.Equal("Collect", player.GetComponent<AudioSource>().oneShots.Single().name);
		Host.Run(1.1f);
		Assert.Null(Scene.Find("CashFloat"));
		Assert.Null(Scene.Find("CashBonus"));
		player.GetComponent<HealthController>().health = 80;
		// The health bar holds the missing share: 90 health gives (100 - 90) / 100 = 0.1, and full
		// health in G8 gives 0.
		Host.Touch(player, Scene.Find("HealthBonus"));
		Assert.Equal(90f, player.GetComponent<HealthController>().health);
		Assert.Equal(0.1f, Scene.Get<tk2dUIProgressBar>("HealthBar").Value, 3);
		// By now 3.1 s have passed, so the 180 s limit would leave 176.9 s, shown rounded up as
		// 02:57; 03:27 means the time bonus added 30 s.
		Host.Touch(player, Scene.Find("TimeBonus"));
		Host.Run(2);
		Assert.Equal("03:27", Scene.Text("Timer"));
	}
}
