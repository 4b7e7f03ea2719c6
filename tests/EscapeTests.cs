/*
 * Each test starts a level with Scene.Started or Scene.Play and then drives it through Host. Touch
 * opens trigger contact between the player and a named prop, and Host.Leave ends it. Host.Run
 * advances simulated seconds so that delayed effects play out. Assertions then read the scene by
 * object name, the player's health and one-shot sounds, flags in Constants, Time.timeScale and the
 * log. Player and Health look the player up on every read, so they follow whichever player the
 * latest Play created.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>E1 to E7: StickManEscape's triggers on the player, with the props the level places.</summary>
public class EscapeTests
{
	static GameObject Player { get { return Scene.Player; } }
	static HealthController Health { get { return Player.GetComponent<HealthController>(); } }
	static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY); } }

	static void Started() { Scene.Started(); }

	/// <summary>
	/// Asserts that Host.Touch returned true, with the prop's name as the failure message so the
	/// failing prop is identified.
	/// </summary>
	static void Touch(string prop) { Assert.True(Host.Touch(Player, Scene.Find(prop)), prop); }

	/// <summary>
	/// Clip names of the one-shots played on the player's AudioSource, in play order; tests compare
	/// the sequence or count one name.
	/// </summary>
	static string[] Sounds() { return Player.GetComponent<AudioSource>().oneShots.Select(c => c.name).ToArray(); }

	[Fact]
	public void E1CheckPointCompletesOnceAfterEveryEnemyIsDead()
	{
		Started();
		Scene.Strangle("Guard(Clone)", "Warden(Clone)");
		Touch("EscapeCheckPoint");
		// With Jailer(Clone) still alive, the checkpoint must not report success yet.
		Assert.False(Scene.Logged("Mission1:Success"));
		Host.Leave(Player, Scene.Find("EscapeCheckPoint"));
		Scene.Strangle("Jailer(Clone)");
		Host.Run(0.1f);
		Assert.Equal(0f, (float)Player.GetComponent<Animator>().parameters["Translate"]);
		Touch("EscapeCheckPoint");
		// This touch completes the checkpoint, which hides its mesh.
		Assert.False(Scene.Get<MeshRenderer>("EscapeCheckPoint").enabled);
		Host.Leave(Player, Scene.Find("EscapeCheckPoint"));
		Touch("EscapeCheckPoint");
		// Leaving and touching again must not complete it a second time: exactly one design
		// Mission1:Success line is logged.
		Assert.Single(Host.Logs, l => l.Contains("design Mission1:Success"));
	}

	[Fact]
	public void E2HintsHealShowTheirTextAndStartTutorials()
	{
		Started();
		// Hint1 shows its text, removes itself, logs CheckPoint1 and sets FinalRoom to "3"; it
		// heals nothing, so no HealthFloat appears.
		Touch("Hint1");
		Assert.Null(Scene.Find("HealthFloat"));
		Assert.Equal("The guards sleep after\nmidnight. Find the key in\nthe kitchen.", Scene.Get<TextMesh>("HintText").text);
		Assert.Null(Scene.Find("Hint1"));
		Assert.True(Scene.Logged("Mission1:CheckPoint1"));
		Assert.Equal("3", Scene.Text("FinalRoom"));
		// The enemy-kill prompt appears only after a short delay, hence the 0.05 s run.
		Host.Run(0.05f);
		Assert.NotNull(Scene.Find("EnemyKillPrompt"));
		// Health is lowered first so the +5 from Hint2 is visible: 90 becomes 95, and the main
		// door's constraints are released.
		Health.health = 90;
		Touch("Hint2");
		Assert.Equal(95f, Health.health);
		Assert.Equal("Health    +5", Scene.Text("HealthFloat"));
		Assert.True(Scene.Logged("Mission1:CheckPoint2"));
		Assert.Equal(RigidbodyConstraints.None, Scene.Get<Rigidbody>("MainDoor").constraints);
		Host.Run(1.1f);
		Assert.Null(Scene.Find("HealthFloat"));
	}

	[Fact]
	public void E3ItemsArePickedUp()
	{
		Started();
		// Each pickup below plays Collect and leaves a HolyEffect; the key also sets KeyEquipped
		// and adds KeyButton, and the wrong key clears KeyEquipped again.
		Touch("Key(Clone)");
		Assert.True(Constants.KeyEquipped);
		Assert.NotNull(Scene.Find("KeyButton"));
		Assert.Null(Scene.Find("Key(Clone)"));
		Assert.Equal(new Vector3(10, 0.5f, 6), Scene.Find("HolyEffect(Clone)").transform.position);
		Touch("WrongKey(Clone)");
		Assert.False(Constants.KeyEquipped);
		Touch("FirstAid(Clone)");
		Touch("FoodItem(Clone)");
		Assert.Null(Scene.Find("FirstAid(Clone)") ?? Scene.Find("FoodItem(Clone)"));
		Touch("Knife(Clone)");
		Assert.NotNull(Scene.Find("KnifeButton"));
		// The bat makes Weapon2 the player's weapon, so the OnWeaponAttackStart event arms it, and
		// the bat button replaces the knife and attack buttons.
		Touch("Bat(Clone)");
		Assert.Same(Scene.Get<WeaponCollisionCheck>("Weapon2"), Player.GetComponent<AttackAnimationEventReciever>().weapon);
		Scene.Tap("Player", "OnWeaponAttackStart");
		Assert.True(Scene.Get<WeaponCollisionCheck>("Weapon2").canHit);
		Assert.Null(Scene.Find("KnifeButton") ?? Scene.Find("AttackButton"));
		Assert.NotNull(Scene.Find("BatButton"));
		Touch("Gun");
		Assert.NotNull(Scene.Find("EscapeCheckPoint"));
		Touch("GasCylinder(Clone)");
		Touch("TimeBomb(Clone)");
		// Unity objects convert to bool, so the ternary yields Player only when both icons exist,
		// folding two presence checks into one NotNull.
		Assert.NotNull(Scene.Find("CylinderIcon") && Scene.Find("TimeBombIcon") ? Player : null);
		Touch("LaserCard(Clone)");
		Assert.True(Constants.CardEquiped);
		Touch("Uniform");
		Assert.Equal("Policeman", Scene.Get<SkinnedMeshRenderer>("Body").material.name);
		// The uniform swaps the body material to Policeman and sets every enemy chasing with
		// runThreshold 0.
		Assert.True(Enemies.All(e => e.GetComponent<AIController>().runThreshold == 0 && e.GetComponent<AIController>().isNeedToChase));
		// Eleven pickups were touched (Key, WrongKey, FirstAid, FoodItem, Knife, Bat, Gun,
		// GasCylinder, TimeBomb, LaserCard, Uniform), giving 11 Collect sounds and 11 HolyEffect
		// clones.
		Assert.Equal(11, Sounds().Count(s => s == "Collect"));
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "HolyEffect(Clone)"));
	}

	[Fact]
	public void E4TeleportGameCompleteAndLever()
	{
		Started();
		// The teleport fires the Drink trigger; after about two seconds the player sits at (0, 0,
		// 50) behind a FadeIn with its NavMeshAgent off, and three more seconds turn the agent
		// back on.
		Touch("TelePort(Clone)");
		Assert.Contains("Drink", Player.GetComponent<Animator>().triggers);
		Host.Run(2.05f);
		Assert.NotNull(Scene.Find("FadeIn"));
		Assert.Equal(new Vector3(0, 0, 50), Player.transform.position);
		Assert.False(Scene.Get<NavMeshAgent>("Player").enabled);
		Host.Run(3);
		Assert.True(Scene.Get<NavMeshAgent>("Player").enabled);
		Touch("Lever(Clone)");
		Assert.False(Scene.Find("Lever(Clone)").GetComponent<Collider>().enabled);
		Assert.NotNull(Scene.Find("SecondCamera"));
		Host.Run(2.05f);
		Assert.Null(Scene.Find("DragonFire"));
		// The precision argument rounds to one decimal place, so the lever's x angle must come out
		// as 20 at that rounding after the 2.05 s run.
		Assert.Equal(20f, Scene.Find("Lever(Clone)").transform.localEulerAngles.x, 1);
		Host.Run(2);
		Assert.Null(Scene.Find("SecondCamera"));
		Touch("GameComplete(Clone)");
		Assert.Equal(15, PreferenceManager.getEscapeLevel());
		Assert.True(Scene.Logged("Mission1:Success"));
	}

	[Fact]
	public void E5CameraAlarmSendsEnemiesAndIsNotRestartedWithinSevenSeconds()
	{
		Started();
		// The camera alarm sets every enemy chasing with runThreshold 50 and sets their weapons'
		// hitDamage to 5.
		Touch("CCTVLight");
		Assert.True(Enemies.All(e => e.GetComponent<AIController>().runThreshold == 50 && e.GetComponent<AIController>().isNeedToChase));
		Assert.True(Enemies.All(e => e.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage == 5));
		Touch("SniperLight");
		// The two touches give three sounds in order: the second touch adds only AlarmShort, with
		// no second Alarm.
		Assert.Equal(new[] { "AlarmShort", "Alarm", "AlarmShort" }, Sounds());
		// Past the seven-second window, the next sniper touch plays Alarm again, making two.
		Host.Run(7.1f);
		Touch("SniperLight");
		Assert.Equal(2, Sounds().Count(s => s == "Alarm"));
	}

	[Fact]
	public void E5FencesAndInfrared()
	{
		Scene.Play(1);
		// The mission has not been continued yet, so the infrared beam does no damage.
		Touch("InvisibleLaser(Clone)");
		Assert.Equal(100f, Health.health);
		// After Continue the beam needs a fresh contact, hence Leave before the second touch; the
		// beam then takes 3 health, so 100 becomes 97.
		Scene.Tap("Hud", "onMissionContinuePressed");
		Host.Leave(Player, Scene.Find("InvisibleLaser(Clone)"));
		Touch("InvisibleLaser(Clone)");
		Assert.Equal(97f, Health.health);
		// With the laser card the fence deals no damage and turns off its blinking, renderer and
		// light; the single False holds only if all three are off.
		Constants.CardEquiped = true;
		Touch("LaserFence(Clone)");
		Assert.Equal(97f, Health.health);
		GameObject fence = Scene.Find("LaserFence(Clone)");
		Assert.False(fence.GetComponent<DoneLaserBlinking>().enabled || fence.GetComponent<MeshRenderer>().enabled || fence.GetComponent<Light>().enabled);
		Constants.CardEquiped = false;
		Host.Leave(Player, fence);
		// Without the card, a new contact takes health to 0 and sounds Alarm.
		Touch("LaserFence(Clone)");
		Assert.Equal(0f, Health.health);
		Assert.Contains("Alarm", Sounds());
		Scene.Play(1);
		// After a fresh Play, the electric fence alone brings health to 0, with no Continue first.
		Touch("ElectricFence(Clone)");
		Assert.Equal(0f, Health.health);
	}

	[Fact]
	public void E6SearchLightJailsThePlayerAfterTheChase()
	{
		Started();
		Touch("Tile");
		Host.Run(0.1f);
		Host.Leave(Player, Scene.Find("Tile"));
		// Being spotted turns off the light's collider and the joystick; the panel shows by 1.6 s
		// and the game pauses (timeScale 0) half a second later.
		Touch("SearchLight(Clone)");
		Assert.False(Scene.Find("SearchLight(Clone)").GetComponent<Collider>().enabled);
		Assert.False(Scene.Get<CNJoystick>("Joystick").enabled);
		Host.Run(1.6f);
		Assert.True(Scene.Shown("SearchLightPanel"));
		Host.Run(0.5f);
		Assert.Equal(0f, Time.timeScale);
		// Continuing the detail screen unpauses, removes the strangle button and alerts every
		// enemy.
		Scene.Tap("Player", "OnDetailScreenContinue");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Scene.Find("StrangleButton"));
		Assert.True(Enemies.All(e => e.GetComponent<AIController>().isAlert));
		// The current enemies are kept because Enemies searches again on each read, and the later
		// check is about these same objects.
		GameObject[] enemies = Enemies;
		// After the 12 s chase the player is jailed at (-20, 0, 40) with a bribe button and a
		// bribed enemy, and the enemies kept above are inactive.
		Host.Run(12.05f);
		Assert.Equal(new Vector3(-20, 0, 40), Player.transform.position);
		Assert.NotNull(Scene.Find("BribeButton"));
		Assert.NotNull(Scene.Find("BribedEnemy"));
		Assert.True(enemies.All(e => !e.activeSelf));
		Scene.Tap("Player", "ResumeGame");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void E6ComputerRoomAsksForThePassword()
	{
		Started();
		// Touching the room plays ComputerOff; the password panel opens by 0.9 s and the game is
		// paused 0.2 s later.
		Touch("ComputerRoom(Clone)");
		Assert.Contains("ComputerOff", Sounds());
		Host.Run(0.9f);
		Assert.True(Scene.Shown("PasswordPanel"));
		Host.Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void E7LavaHurtsOffTheTilesAndTilesCarryThePlayer()
	{
		Started();
		Touch("Lava");
		// One second on lava costs 2.5 health, so 100 becomes 97.5, checked to three decimals.
		Host.Run(1);
		Assert.Equal(97.5f, Health.health, 3);
		Touch("Tile");
		// On a tile the lava stops hurting; the range allows at most 0.1 more loss.
		Host.Run(1);
		Assert.InRange(Health.health, 97.4f, 97.5f);
		// The tile becomes the player's parent, so moving the tile 1 along x carries the player
		// with it to x = 1.
		Assert.Same(Scene.Find("Tile").transform, Player.transform.parent);
		Scene.Find("Tile").transform.position += new Vector3(1, 0, 0);
		Assert.Equal(1f, Player.transform.position.x, 3);
		// Leaving parents the player back under PlayerPosition and clears StandingOnTiles.
		Host.Leave(Player, Scene.Find("Tile"));
		Assert.Same(Scene.Find("PlayerPosition").transform, Player.transform.parent);
		Assert.False(Constants.StandingOnTiles);
	}
}
