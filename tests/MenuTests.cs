/*
 * Exercises the main menu scene end to end. Each test boots the game through OpenMenu, optionally
 * writing saved preferences before the menu scene loads. It then calls the menu's handlers by name
 * through Scene.Tap and advances simulated time with Host.Run. Finally it asserts on scene
 * objects, logs, preferences and static game state. Order matters: a timed transition only
 * completes during the Host.Run that follows its tap.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>M1 to M10: the main menu, driven by taps on the MainMenu object.</summary>
public class MenuTests
{
	/// <summary>
	/// Looked up anew on every access rather than cached, so after a second OpenMenu in the same
	/// test it resolves to the MainMenu of the menu scene opened last.
	/// </summary>
	static MainMenu Menu { get { return Scene.Get<MainMenu>("MainMenu"); } }

	/// <summary>
	/// The seeding callback runs after Scene.Start but before the menu scene opens, so the values
	/// it writes are already stored when the menu reads them on opening. A null callback opens the
	/// menu on whatever state Scene.Start leaves.
	/// </summary>
	static void OpenMenu(Action saved = null)
	{
		Scene.Start();
		if (saved != null) saved();
		Scene.Open(Constants.SceneName.Menu);
	}

	/// <summary>
	/// Marks the first launch as done and sets the escape level to 3. With this seeding, M3 expects
	/// Play to open the level list instead of starting level 1, with level 3 unlocked (no Lock3)
	/// and level 4 locked (Lock4 present).
	/// </summary>
	static void LaterLaunch()
	{
		PreferenceManager.setFirstLaunch();
		PreferenceManager.setEscapeLevel(3);
	}

	[Fact]
	public void M1OpeningShowsSavedValuesAndResetsState()
	{
		// Coins, cash and XP are written before the menu opens. The test expects XP 250 to show as
		// level 2 with the XP bar at 0.75 scale, and energy to start full.
		OpenMenu(() =>
		{
			PlayerPrefs.SetInt("Coins", 25);
			PreferenceManager.setPlayerCash(300);
			PlayerPrefs.SetInt("XP", 250);
		});
		Assert.Equal("25", Scene.Text("Coins"));
		Assert.Equal("300", Scene.Text("Cash"));
		Assert.Equal("2", Scene.Text("XPLevel"));
		Assert.Equal(0.75f, Scene.Find("XPBar").transform.localScale.x);
		Assert.Equal(1f, Scene.Find("EnergyBar").transform.localScale.x);
		// Nothing seeded these, so opening the menu itself is expected to unlock level 1 and to
		// mark item 1 as bought and equipped.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlocked1", 0));
		Assert.True(PreferenceManager.getitemBought(1));
		Assert.Equal(1, PreferenceManager.getItemEquipped());
		Assert.True(Scene.Logged("Tapdaq: main menu ad asked for"));
		Assert.Null(Scene.Find("WaitingBG"));
		Assert.True(Scene.Logged("GA design SplashStart:MainMenuScreen"));
		Assert.False(Constants.isGameOver);
		Scene.NoErrors();
	}

	[Fact]
	public void M2FirstPlayGoesStraightToLevelOne()
	{
		OpenMenu();
		// Without LaterLaunch this counts as a first launch, so Play selects level 1 at once and
		// spends one energy point, taking it from the full 10 to 9.
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Assert.Equal(1, Constants.Selected_Level);
		Assert.Equal(9f, EnergyManager.EnergyValue);
		// After 1.5 s of the transition the door stands at 290 degrees and the level screen has
		// moved up to y 2000. The switch to the gameplay scene happens within the following 3 s.
		Host.Run(1.5f);
		Assert.Equal(290f, Scene.Find("Door").transform.localEulerAngles.y, 1);
		Assert.Equal(new Vector3(0, 2000, 0), Scene.Find("LevelScreen").transform.localPosition);
		Host.Run(3);
		Assert.Equal(Constants.SceneName.Gameplay, Host.SceneName);
		Assert.StartsWith("Night 1:", Scene.Text("MissionDetail"));
		Scene.NoErrors();
	}

	[Fact]
	public void M3LaterPlayOpensTheLevelListAndPlaysAnUnlockedLevel()
	{
		OpenMenu(LaterLaunch);
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		// After a later launch, Play switches to the LEVELS view and removes the play button
		// instead of loading a level.
		Assert.Equal(MainMenu.View.LEVELS, Menu.currentView);
		Assert.Null(Scene.Find("PlayButton"));
		Assert.Null(Scene.Find("Lock3"));
		Assert.NotNull(Scene.Find("Lock4"));
		// The mode dialog exists 0.3 s after the tap. The level list and its back button are shown
		// once a further second has passed.
		Host.Run(0.3f);
		Assert.NotNull(Scene.Find("ModeDialog"));
		Host.Run(1);
		Assert.True(Scene.Shown("LevelsMain") && Scene.Shown("BackButton"));
		// Level 4 is locked, so pressing it leaves level 1 selected and the menu scene loaded.
		// Level 2 is unlocked, so it loads gameplay with the night 2 mission.
		Scene.Tap("LevelButtons", "OnLevelPressed", 4);
		Host.Run(3);
		Assert.Equal(1, Constants.Selected_Level);
		Assert.Equal(Constants.SceneName.Menu, Host.SceneName);
		Scene.Tap("LevelButtons", "OnLevelPressed", 2);
		Host.Run(3);
		Assert.Equal(Constants.SceneName.Gameplay, Host.SceneName);
		Assert.StartsWith("Night 2:", Scene.Text("MissionDetail"));
	}

	[Fact]
	public void M4NoEnergyOpensTheEnergyPanel()
	{
		// With energy 0, Play stays in the menu and opens the energy panel, showing a wait of 10
		// and a fill button.
		OpenMenu(() => Scene.SetEnergy(0));
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Host.Run(3);
		Assert.Equal(Constants.SceneName.Menu, Host.SceneName);
		Assert.True(Scene.Shown("EnergyPanel"));
		Assert.Equal("10", Scene.Text("EnergyTime"));
		Assert.NotNull(Scene.Find("EnergyFillButton"));
		// Reopening with the default full energy: the energy button shows the full message and
		// offers no fill button.
		OpenMenu();
		Scene.Tap("MainMenu", "OnEnergyPressed");
		Assert.Equal("YOUR ENERGY IS CURRENTLY FULL", Scene.Text("EnergyFillText"));
		Assert.Null(Scene.Find("EnergyFillButton"));
	}

	[Fact]
	public void M5RefillSpendsTenCoinsForFullEnergy()
	{
		// Starting from energy 4 and 15 coins, a refill costs 10 coins (15 - 10 = 5) and sets
		// energy to the full 10. It also fills the bar and plays the refill sound.
		OpenMenu(() => { Scene.SetEnergy(4); PlayerPrefs.SetInt("Coins", 15); });
		Scene.Tap("MainMenu", "OnEnergyPressed");
		Scene.Tap("MainMenu", "OnEnergyRefillPressed");
		Assert.Equal(10f, EnergyManager.EnergyValue);
		Assert.Equal("5", Scene.Text("Coins"));
		Assert.Equal(1f, Scene.Find("EnergyBar").transform.localScale.x);
		Assert.True(Scene.Get<AudioSource>("EnergyRefillSound").isPlaying);
		// The energy panel closes by itself within a second of the refill.
		Host.Run(1);
		Assert.False(Scene.Shown("EnergyPanel"));
	}

	[Fact]
	public void RefillRulesWithFullEnergyOrTooFewCoins()
	{
		// At full energy the refill does nothing: coins stay at 15 and no in-app panel opens.
		OpenMenu(() => PlayerPrefs.SetInt("Coins", 15));
		Scene.Tap("MainMenu", "OnEnergyRefillPressed");
		Assert.Equal("15", Scene.Text("Coins"));
		Assert.Null(Scene.Find("InAppPanel"));
		// With 9 coins, one short of the cost of 10, energy stays at 4 and the in-app panel opens
		// instead.
		OpenMenu(() => { Scene.SetEnergy(4); PlayerPrefs.SetInt("Coins", 9); });
		Scene.Tap("MainMenu", "OnEnergyRefillPressed");
		Assert.Equal(4f, EnergyManager.EnergyValue);
		Assert.NotNull(Scene.Find("InAppPanel"));
	}

	[Fact]
	public void M6StoreOpensOnTheEquippedItemAndBackAttacks()
	{
		// The store opens on the item equipped beforehand (item 4), shows item 1 unlocked and item
		// 2 locked, and starts the scroll area at 0.3.
		OpenMenu(() => PreferenceManager.setItemEquipped(4));
		Scene.Tap("MainMenu", "onStorePressed");
		Assert.Equal(MainMenu.View.STORE, Menu.currentView);
		Assert.NotNull(Scene.Find("Equipped4"));
		Assert.Null(Scene.Find("Locked1"));
		Assert.NotNull(Scene.Find("Locked2"));
		Assert.Equal(0.3f, Scene.Get<tk2dUIScrollableArea>("ScrollArea").scrollPercent, 3);
		Host.Run(1);
		Assert.True(Scene.Shown("BackButton"));
		Assert.Equal(0f, Scene.Find("StoreScreen").transform.localEulerAngles.z, 1);
		// Back returns to START and sets the player animator's Attacking flag, which is cleared
		// again within 1.1 s. The store screen ends rotated 180 degrees when hidden, against 0
		// when shown.
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.Equal(MainMenu.View.START, Menu.currentView);
		Assert.True((bool)Menu.playerAnim.parameters["Attacking"]);
		Host.Run(1.1f);
		Assert.False((bool)Menu.playerAnim.parameters["Attacking"]);
		Assert.NotNull(Scene.Find("PlayButton"));
		Assert.Equal(180f, Scene.Find("StoreScreen").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void M7BackClosesInOrderAndQuitsAtTheStart()
	{
		OpenMenu(LaterLaunch);
		// Stacks three layers: the level list, then the energy panel, then the in-app screen from
		// the ad-coins button. The first back, tapped before any time has run, leaves the in-app
		// view open. Only the back after a second closes it.
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Scene.Tap("MainMenu", "OnEnergyPressed");
		Scene.Tap("MainMenu", "OnAdCoinsPressed");
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.True(Menu.isIAPView);
		Host.Run(1);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.False(Menu.isIAPView);
		// Each later back removes one more layer: the energy panel (the level list stays), then
		// the level list (back to START).
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.Equal(MainMenu.View.LEVELS, Menu.currentView);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.Equal(MainMenu.View.START, Menu.currentView);
		Host.Run(1);
		Assert.False(Scene.Shown("EnergyPanel") || Scene.Shown("LevelsMain") || Scene.Shown("IAPScreen"));
		// On START with nothing open, the next back requests quitting the application.
		Assert.False(Host.QuitRequested);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void BackClosesTheCashScreen()
	{
		OpenMenu();
		// The cash screen opened from START takes one back to close and a second to quit.
		Scene.Tap("MainMenu", "OnAdCashPressed");
		Host.Run(1);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.False(Menu.isIAPView);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void BackAfterAnEnergyCancelClosesTheLevelList()
	{
		OpenMenu(LaterLaunch);
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Scene.Tap("MainMenu", "OnEnergyPressed");
		// After the refill is cancelled, the test expects a single back to leave the level list
		// for START, so the cancel has already closed the energy panel.
		Scene.Tap("MainMenu", "OnEnergyRefillCanceled");
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.Equal(MainMenu.View.START, Menu.currentView);
	}

	[Fact]
	public void BackIsIgnoredWhileInputIsLocked()
	{
		OpenMenu();
		// A back tapped straight after ItemSelected is ignored. One tapped after a second has run
		// quits.
		Scene.Tap("MainMenu", "ItemSelected");
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.False(Host.QuitRequested);
		Host.Run(1);
		Scene.Tap("MainMenu", "OnBackButtonPressed");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void M8InAppScreensAndBillingEvents()
	{
		OpenMenu();
		// Opening the cash page logs that no store is available. Raise then invokes the in-app
		// handler's events directly.
		Scene.Tap("MainMenu", "OnAdCashPressed");
		Host.Run(1);
		Assert.True(Scene.Shown("IAPScreen"));
		Assert.NotNull(Scene.Find("CashPage"));
		Assert.True(Scene.Logged("InAppHandler: no store"));
		// An ad status of true marks ads as removed. The cash-purchase event refreshes the label
		// from the stored cash, which is why 500 is stored before the event is raised.
		Scene.Raise(typeof(InAppHandler), "AdStatusRecieved", true);
		Assert.True(PreferenceManager.AdsRemoved);
		PreferenceManager.setPlayerCash(500);
		Scene.Raise(typeof(InAppHandler), "CashPurchased", 500);
		Assert.Equal("500", Scene.Text("Cash"));
	}

	[Fact]
	public void M9LevelUpThenRateUsAtLevelTwo()
	{
		// XP 150 and a level-up to 2 show the level-up screen. Continuing from it brings up the
		// rate-us prompt.
		OpenMenu(() => PlayerPrefs.SetInt("XP", 150));
		Scene.Tap("MainMenu", "ShowLevelUpScreen", 2);
		Assert.Equal("2", Scene.Text("LevelUpValue"));
		Host.Run(1);
		Scene.Tap("MainMenu", "OnLevelUpContinuePressed");
		Host.Run(1);
		Assert.True(Scene.Shown("RateUs"));
		// LATER leaves HasRatedUs false and NO sets it. Once it is set, continuing from the
		// level-up no longer shows the prompt.
		Scene.Tap("MainMenu", "RateUsLATER");
		Assert.False(PreferenceManager.HasRatedUs);
		Scene.Tap("MainMenu", "RateUsNO");
		Assert.True(PreferenceManager.HasRatedUs);
		Scene.Tap("MainMenu", "OnLevelUpContinuePressed");
		Host.Run(1);
		Assert.False(Scene.Shown("RateUs"));
		// YES opens the store listing, which is checked through the logged OpenURL call.
		Scene.Tap("MainMenu", "RateUsYES");
		Assert.True(Scene.Logged("OpenURL market://details?id=com.example.escapehighschool"));
	}

	[Fact]
	public void M10LeaderboardFindsNoSignedInPlayer()
	{
		OpenMenu();
		// No player is signed in, so the leaderboard button only logs that.
		Scene.Tap("MainMenu", "OnLeaderboardPressed");
		Assert.True(Scene.Logged("no player is signed in"));
	}
}
