/*
 * Checks game rules in Constants and LMC against fixed inputs, such as text wrapping, scoring,
 * mode labels, angles and cache lookups, and also scene lookups, text animation and the player's
 * push on bodies. Tests that read or change static state call Scene.Start or Scene.Load first, so
 * each one begins from the game's first-start values.
 */
using UnityEngine;
using Xunit;

/// <summary>O10: the rules in Constants and LMC.</summary>
public class RulesTests
{
	[Fact]
	public void ResolveTextSizeWrapsAtLineLength()
	{
		// The limit is 5, so "ab" ends its line because "ab cd" would be too long, while "cd ef"
		// fits in 5.
		Assert.Equal("ab\ncd ef", Constants.ResolveTextSize("ab cd ef", 5));
		// A word longer than the limit is not split; it stays whole on its own line.
		Assert.Equal("abcdefg\nhi", Constants.ResolveTextSize("abcdefg hi", 5));
	}

	[Fact]
	public void KillPointsAndCashWeighEachEnemyType()
	{
		Scene.Start();
		Constants.kill_count_soldier = 3;
		Constants.kill_count_copter = 1;
		// Three soldiers and one copter give 13 KP and 155 cash.
		Assert.Equal(13, Constants.getLevelKP());
		Assert.Equal(155, Constants.getLevelCash());
		Constants.kill_count_tank = 1;
		// The tank kill is counted before reset, so reset has to clear every enemy count.
		Constants.reset();
		Assert.Equal(0, Constants.getLevelKP());
		Assert.False(Constants.isGameOver);
	}

	[Fact]
	public void CalculateKpUsesTheSameWeights()
	{
		Assert.Equal(6, LMC.calculateKp(new LevelData { enemyCount = new[] { 4, 1, 0, 0, 0 } }));
		// A sixth count has no weight, so calculateKp throws.
		Assert.Throws<System.IndexOutOfRangeException>(() => LMC.calculateKp(new LevelData { enemyCount = new int[6] }));
	}

	[Fact]
	public void GameModeLabelFallsThroughToSurvival()
	{
		Scene.Start();
		// A fresh start selects escape mode.
		Assert.Equal("Escape:", Constants.Return_Game_Mode());
		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		Assert.Equal("Riot:", Constants.Return_Game_Mode());
		Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
		Assert.Equal("Survival:", Constants.Return_Game_Mode());
	}

	[Fact]
	public void AngleIsMeasuredFromTheXAxis()
	{
		// The angle is in radians and compared to 4 decimals.
		Assert.Equal(System.MathF.PI / 2, Constants.getAngle(new Vector2(0, 1), Vector2.zero), 4);
		Assert.Equal(System.MathF.PI, Constants.getAngle(new Vector2(-1, 0), Vector2.zero), 4);
	}

	[Fact]
	public void WeaponInfoIsFoundByIdInTheCache()
	{
		Scene.Start();
		Assert.Null(Constants.GetWeaponInfo(2));
		Constants.CachedServerData_Weapons = new System.Collections.Generic.List<WeaponInfo> { new WeaponInfo { id = 1 }, new WeaponInfo { id = 2 } };
		Assert.Equal(2, Constants.GetWeaponInfo(2).id);
		Assert.Null(Constants.GetWeaponInfo(3));
	}

	[Fact]
	public void LookupsFindTheTaggedSceneObjects()
	{
		Scene.Load(Constants.SceneName.Gameplay);
		Assert.Same(Scene.Get<HudScript>("Hud"), Constants.getHud());
		Assert.Same(Scene.Get<AudioSource>("Collect"), Constants.getAudioFromContainer("Collect"));
		Scene.Load(Constants.SceneName.Menu);
		Assert.Same(Scene.Get<NewStoreScript>("Store"), Constants.getStore());
	}

	[Fact]
	public void AnimateTextCountsToTheTargetAndSnaps()
	{
		Scene.Load(Constants.SceneName.Menu);
		TextMesh text = Scene.Get<TextMesh>("Coins");
		Constants.AnimateText(Scene.Get<MainMenu>("MainMenu"), text, 0, 100, 1);
		Host.Run(0.5f);
		float halfway = float.Parse(text.text);
		Assert.InRange(halfway, 40, 60);
		Host.Run(1);
		Assert.Equal("100", text.text);
	}

	[Fact]
	public void PhysicsPushMovesBodiesSidewaysOnly()
	{
		Scene.Started();
		Scene.Tap("Player", "OnDoorUnlocked");
		Host.Run(4);
		GameObject door = Scene.Find("LockedJailDoor");
		Host.Touch(Scene.Player, door);
		Rigidbody body = door.GetComponent<Rigidbody>();
		Assert.Equal(0f, body.velocity.y);
		Assert.Equal(2f, body.velocity.magnitude, 3);
		// Zeroing the velocity means any speed seen after the second touch comes from that touch.
		body.velocity = Vector3.zero;
		Host.Leave(Scene.Player, door);
		// Setting the door one unit below the player gives no push.
		door.transform.position = Scene.Player.transform.position + new Vector3(0.5f, -1, 0);
		Host.Touch(Scene.Player, door);
		Assert.Equal(Vector3.zero, body.velocity);
	}
}
