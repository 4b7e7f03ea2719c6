/*
 * Tests the player controller, its attacks and animation events, health and death, scripted
 * actions, and the civilians, all in the gameplay scene started by Scene.Started. Input comes from
 * touches, from taps that call player handlers by name, from messages sent through Host.Send as
 * animation events, and from collisions via Host.Touch and Host.Leave. Assertions read recorded
 * animator parameters through Param, static flags on Constants, and logged events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>P1 to P8: the player, combat, health and the civilians in School escape.</summary>
public class PlayerTests
{
	static GameObject Player { get { return Scene.Player; } }
	static Controller3DExample Controls { get { return Player.GetComponent<Controller3DExample>(); } }
	static Animator Anim { get { return Player.GetComponent<Animator>(); } }
	/// <summary>
	/// Returns the first object carrying the enemy tag, found again on each access. Tests keep it
	/// in a local before the scene changes.
	/// </summary>
	static GameObject Guard { get { return GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)[0]; } }

	static void Started() { Scene.Started(); }

	/// <summary>
	/// Reads a recorded animator parameter. Tests that expect a parameter never to be written check
	/// ContainsKey instead.
	/// </summary>
	static object Param(string name) { return Anim.parameters[name]; }

	[Fact]
	public void P1JoystickTurnsAndRunsThePlayer()
	{
		Started();
		// A touch at (100, 100) runs the player diagonally. Expected results: State 1, the follow
		// target enabled, Translate 6 × √2 ≈ 8.485, facing with x and z both above 0.6, and height
		// kept at 0.
		Host.SetTouch(new Vector2(100, 100));
		Host.Run(0.2f);
		Assert.Equal(1, Param("State"));
		Assert.Equal(Follow.ObjecState.ENABLED, Scene.Get<Follow>("FollowTarget").State);
		Assert.Equal(Mathf.Sqrt(2) * 6, (float)Param("Translate"), 3);
		Vector3 facing = Player.transform.forward;
		Assert.True(facing.x > 0.6f && facing.z > 0.6f);
		Assert.Equal(0f, Player.transform.position.y);
		// A touch at (100, 0) sets State back to 0 and disables the follow target. A small touch
		// at (10, 10) gives no translation.
		Host.SetTouch(new Vector2(100, 0));
		Host.Run(0.1f);
		Assert.Equal(0, Param("State"));
		Assert.Equal(Follow.ObjecState.DISABLED, Scene.Get<Follow>("FollowTarget").State);
		Host.SetTouch(new Vector2(10, 10));
		Host.Run(0.1f);
		Assert.Equal(0f, (float)Param("Translate"));
	}

	[Fact]
	public void NoMovementWhileAttackingOrDead()
	{
		Started();
		// While a kick attack is running, and again once the player is dead, joystick input leaves
		// State at 0.
		Scene.Tap("Player", "OnKickAtackStart");
		Host.SetTouch(new Vector2(100, 100));
		Host.Run(0.2f);
		Assert.Equal(0, Param("State"));
		Scene.Tap("Player", "OnKickAtackEnd");
		Controls.isDead = true;
		Host.Run(0.2f);
		Assert.Equal(0, Param("State"));
	}

	[Fact]
	public void P2AttackButtonsSetTheAnimator()
	{
		Started();
		// Each button writes an AttackType: stab 5, kick 1, plain attack 0 and down defence 2
		// (strangle 6 and super move 3 appear below). Ending the down defence clears isAttacking.
		Scene.Tap("Player", "OnStabAtackStart");
		Assert.Equal(5, Param("AttackType"));
		Assert.True((bool)Param("Attacking"));
		Scene.Tap("Player", "OnAtackEnd");
		Assert.False((bool)Param("Attacking"));
		Scene.Tap("Player", "OnKickAtackStart");
		Assert.Equal(1, Param("AttackType"));
		Scene.Tap("Player", "OnAtackStart");
		Assert.Equal(0, Param("AttackType"));
		Scene.Tap("Player", "OnDownDefenseStart");
		Assert.Equal(2, Param("AttackType"));
		Scene.Tap("Player", "OnDownDefenseEnd");
		Assert.False(Controls.isAttacking);
	}

	[Fact]
	public void StabWhileAttacksAreBlockedDoesNothing()
	{
		Started();
		// With attacks disabled, stab writes no animator parameter and starts no attack.
		Constants.AttackEnabled = false;
		Scene.Tap("Player", "OnStabAtackStart");
		Assert.False(Anim.parameters.ContainsKey("AttackType"));
		Assert.False(Controls.isAttacking);
	}

	[Fact]
	public void StrangleKillsOnlyAnEnemyInRange()
	{
		Started();
		// Strangle with no enemy in the kill range does nothing. Once a guard has entered the
		// range, it is killed outright and counted as one kill. Leaving the range clears
		// EnemyInKillRange.
		Scene.Tap("Player", "OnStrangleAtackStart");
		Assert.False(Controls.isAttacking);
		GameObject guard = Guard;
		Host.Touch(Scene.Find("KillRange"), guard);
		Scene.Tap("Player", "OnStrangleAtackStart");
		Assert.Equal(6, Param("AttackType"));
		Assert.Equal(0f, guard.GetComponent<HealthController>().health);
		Assert.Equal(1, Constants.enemieskilledinSession);
		Host.Leave(Scene.Find("KillRange"), guard);
		Assert.Null(Scene.Get<KillEnemyRange>("KillRange").EnemyInKillRange);
	}

	[Fact]
	public void SuperMoveLocksTheButtonsAndRefillsTheBar()
	{
		Started();
		// Super move disables the punch and super-move buttons and the joystick. After about 1 s
		// the punch button and joystick return. The super-move button stays off until about 10.2
		// s, when its progress bar reads near 0.
		Scene.Tap("Player", "OnSuperMoveStart");
		Assert.Equal(3, Param("AttackType"));
		BoxCollider punch = Scene.Find("PunchButton").GetComponentInChildren<BoxCollider>();
		BoxCollider super = Scene.Find("SuperMoveButton").GetComponentInChildren<BoxCollider>();
		Assert.False(punch.enabled || super.enabled || Controls.playerjoystick.enabled);
		Host.Run(1.02f);
		Assert.True(punch.enabled && Controls.playerjoystick.enabled);
		Assert.False(Controls.isAttacking || super.enabled);
		Host.Run(9.2f);
		Assert.True(super.enabled);
		Assert.InRange(Scene.Get<tk2dUIProgressBar>("SuperMoveButton").Value, -0.01f, 0.01f);
	}

	[Fact]
	public void P3AnimationEventsDriveTheWeapons()
	{
		Started();
		WeaponCollisionCheck weapon = Player.GetComponent<AttackAnimationEventReciever>().weapon;
		// The start event disables further attacks, arms the weapon, enables its collider and
		// plays the swing sound. The end event disarms it. Attacks become available again between
		// 2.9 and 3.1 s later.
		Host.Send(Player, "OnWeaponAttackStart", null, false, true);
		Assert.False(Constants.AttackEnabled);
		Assert.True(weapon.canHit && weapon.GetComponent<Collider>().enabled);
		Assert.True(Scene.Get<AudioSource>("SwingSound").isPlaying);
		Host.Send(Player, "OnWeaponAttackEnd", null, false, true);
		Assert.False(weapon.canHit || weapon.GetComponent<Collider>().enabled);
		Host.Run(2.9f);
		Assert.False(Constants.AttackEnabled);
		Host.Run(0.2f);
		Assert.True(Constants.AttackEnabled);
		// changeAttackState re-enables attacks at once after another start event.
		Host.Send(Player, "OnWeaponAttackStart", null, false, true);
		Host.Send(Player, "changeAttackState", null, false, true);
		Assert.True(Constants.AttackEnabled);
		// Kick events arm the leg instead of the weapon. Down defence turns the weapon's collider
		// off, and its end turns it back on.
		Host.Send(Player, "OnKickAttackStart", null, false, true);
		Assert.True(Scene.Find("Leg").GetComponent<WeaponCollisionCheck>().canHit);
		Assert.True(Scene.Get<AudioSource>("PunchSound").isPlaying);
		Host.Send(Player, "OnKickAttackEnd", null, false, true);
		Assert.False(Scene.Find("Leg").GetComponent<WeaponCollisionCheck>().canHit);
		Host.Send(Player, "OnDownDefenseStart", null, false, true);
		Assert.False(weapon.GetComponent<Collider>().enabled);
		Host.Send(Player, "OnDownDefenseEnd", null, false, true);
		Assert.True(weapon.GetComponent<Collider>().enabled);
		// disableWeaponObject removes Weapon1 within 0.05 s.
		Scene.Tap("Player", "disableWeaponObject");
		Host.Run(0.05f);
		Assert.Null(Scene.Find("Weapon1"));
	}

	[Fact]
	public void P4PlayerWeaponHurtsAndAlertsTheEnemy()
	{
		Started();
		GameObject guard = Guard;
		// An armed player weapon hitting a guard deals 10 damage (100 to 90) and alerts the guard
		// to chase. It also starts the second music track and leaves a blood splat, which is gone
		// after 1.1 s.
		Host.Send(Player, "OnWeaponAttackStart", null, false, true);
		Assert.True(Host.Touch(Scene.Find("Weapon1"), guard));
		Assert.Equal(90f, guard.GetComponent<HealthController>().health);
		Assert.True(guard.GetComponent<AIController>().isAlert && guard.GetComponent<AIController>().isNeedToChase);
		Assert.True(Scene.Get<AudioSource>("BgMusic2").isPlaying);
		Assert.NotNull(Scene.Find("BloodSplat(Clone)"));
		Host.Run(1.1f);
		Assert.Null(Scene.Find("BloodSplat(Clone)"));
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		// After a second guard, marked is_prisoner, is hit, every enemy is alert.
		enemies[1].GetComponent<AIController>().is_prisoner = true;
		Host.Leave(Scene.Find("Weapon1"), guard);
		Host.Touch(Scene.Find("Weapon1"), enemies[1]);
		Assert.True(enemies.All(e => e.GetComponent<AIController>().isAlert));
	}

	[Fact]
	public void EnemyWeaponHurtsThePlayerOnlyInItsAttackWindow()
	{
		Started();
		GameObject guard = Guard;
		GameObject baton = guard.GetComponent<AttackAnimationEventReciever>().weapon.gameObject;
		// The guard's baton hurts the player only between OnWeaponAttackStart and OnAttackEnd. A
		// hit deals 10 damage, and the HUD bar then reads 0.1.
		Assert.False(Host.Touch(baton, Player));
		Host.Send(guard, "OnWeaponAttackStart", null, false, true);
		Assert.True(Host.Touch(baton, Player));
		Assert.Equal(90f, Player.GetComponent<HealthController>().health);
		Assert.Equal(0.1f, Scene.Get<tk2dUIProgressBar>("HealthBar").Value, 3);
		Host.Leave(baton, Player);
		guard.GetComponent<AIController>().OnAttackEnd();
		Assert.False(Host.Touch(baton, Player));
		Host.Send(guard, "OnWeaponAttackStart", null, false, true);
		// A baton hit on the civilian sets family_die.
		Host.Touch(baton, Scene.Find("Wife(Clone)"));
		Assert.True(Constants.family_die);
	}

	[Fact]
	public void P5EnemyDiesOnceAndThePlayerEndsTheGame()
	{
		Started();
		HealthController guard = Guard.GetComponent<HealthController>();
		// 150 damage takes health to 0. A further hit keeps it at 0 and adds no second kill. The
		// dead guard gets State 2 and its AI is disabled.
		guard.getHitWithDamage(150, 1, true);
		guard.getHitWithDamage(10, 1, true);
		Assert.Equal(0f, guard.health);
		Assert.Equal(1, Constants.enemieskilledinSession);
		Assert.Equal(2, guard.GetComponent<Animator>().parameters["State"]);
		Assert.False(guard.GetComponent<AIController>().enabled);
		// In survival mode, the player's death raises the stored survival max from 0 to 1, fills
		// the HUD health bar to 1 and shows the fail screen within a second.
		Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
		PreferenceManager.setSurvivalMax(0);
		Player.GetComponent<HealthController>().getHitWithDamage(100, 1, true);
		Assert.True(Controls.isDead);
		Assert.Equal(1f, Scene.Hud.healthBar.Value);
		Assert.Equal(1, PreferenceManager.getSurvivalMax());
		Host.Run(1);
		Assert.NotNull(Scene.Find("LevelFailComplete"));
	}

	[Fact]
	public void NoHitAtZeroHealthSoTheGameEndsOnce()
	{
		Started();
		// Two hazards are touched in the same moment. The second finds health already at 0 and
		// does not end the game again, so the failure is logged once.
		Host.Touch(Player, Scene.Find("ElectricFence(Clone)"));
		Host.Touch(Player, Scene.Find("Lava"));
		Host.Run(1);
		Assert.Single(Host.Logs, l => l == "GA design Mission1:Fail");
	}

	[Fact]
	public void OnlyEnemiesDieAsEnemies()
	{
		Started();
		// Killing the civilian is not counted as an enemy kill.
		Scene.Find("Wife(Clone)").GetComponent<HealthController>().getHitWithDamage(200, 1, true);
		Assert.Equal(0, Constants.enemieskilledinSession);
		Scene.NoErrors();
	}

	[Fact]
	public void GuardAlertReportsOnlyToListedGuards()
	{
		Started();
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		// A hit on enemy 2 alerts nobody, enemy 2 included. A hit on enemy 1 alerts enemy 2 and
		// sets it to chase, but leaves enemy 0 unalerted.
		enemies[2].GetComponent<HealthController>().getHitWithDamage(1, 1, true);
		Assert.False(enemies[2].GetComponent<AIController>().isAlert);
		enemies[1].GetComponent<HealthController>().getHitWithDamage(1, 1, true);
		Assert.True(enemies[2].GetComponent<AIController>().isAlert && enemies[2].GetComponent<AIController>().isNeedToChase);
		Assert.False(enemies[0].GetComponent<AIController>().isAlert);
	}

	[Fact]
	public void P6ActionsPullPushClimbAndDoors()
	{
		Started();
		// Pull and push set their flags and play the pull/push sound. Climb disables the nav agent
		// and the joystick.
		Scene.Tap("Player", "OnPull");
		Assert.True(Constants.PullButtonPressed);
		Assert.True(Scene.Get<AudioSource>("PullPushSound").isPlaying);
		Scene.Tap("Player", "OnPush");
		Assert.True(Constants.PushButtonPressed);
		Scene.Tap("Player", "OnDoorUnlocked");
		Scene.Tap("Player", "OnClimb");
		Assert.False(Scene.Get<NavMeshAgent>("Player").enabled || Controls.playerjoystick.enabled);
		// Timeline from the taps: at 1.1 s pull is cleared and the sink hangs under the broken
		// sink. At 2.1 s push is cleared.
		Host.Run(1.1f);
		Assert.False(Constants.PullButtonPressed);
		Assert.Same(Scene.Find("BrokenSink").transform, Scene.Find("Sink").transform.parent);
		Host.Run(1);
		Assert.False(Constants.PushButtonPressed);
		// At 3.1 s the sink is dropped with gravity, out of hand, and the jail door is free with
		// its sound played. At 3.7 s agent and joystick are back, and by 4.8 s the climb has put
		// the player at z 12.
		Host.Run(1);
		Assert.Null(Scene.Find("Sink").transform.parent);
		Assert.True(Scene.Get<Rigidbody>("Sink").useGravity);
		Assert.False(Controls.is_sink_in_hand);
		Assert.Equal(RigidbodyConstraints.None, Scene.Get<Rigidbody>("LockedJailDoor").constraints);
		Assert.True(Scene.Get<AudioSource>("LockedDoorSound").isPlaying && Constants.firsttimedoorunlocked);
		Host.Run(0.6f);
		Assert.True(Scene.Get<NavMeshAgent>("Player").enabled && Controls.playerjoystick.enabled);
		Host.Run(1.1f);
		Assert.Equal(12f, Player.transform.position.z);
	}

	[Fact]
	public void P6ToolsJumpWeaponSwitchAndStop()
	{
		Started();
		// OnFile is tapped outside, inside and again outside the door trigger. Only the tap inside
		// records a File trigger.
		Scene.Tap("Player", "OnFile");
		GameObject door = Scene.Find("DoorTrigger");
		Host.Touch(Player, door);
		Scene.Tap("Player", "OnFile");
		Host.Leave(Player, door);
		Scene.Tap("Player", "OnFile");
		// Each remaining action adds its trigger once, in tap order, and jumping also removes the
		// jump prompt.
		foreach (string action in new[] { "OnWrench", "HitWithRod", "HitWithHammer", "OnJump" }) Scene.Tap("Player", action);
		Assert.Equal(new[] { "File", "Wrench", "Rod", "Hammer", "Jump" }, Anim.triggers);
		Assert.Null(Scene.Find("JumpPrompt"));
		// UpdateWeapon(1) brings out Weapon2 and makes it the weapon that the animation events
		// drive.
		Controls.UpdateWeapon(1);
		Assert.NotNull(Scene.Find("Weapon2"));
		Assert.Same(Scene.Get<WeaponCollisionCheck>("Weapon2"), Player.GetComponent<AttackAnimationEventReciever>().weapon);
		// StopPlayerAnim keeps joystick input from moving the player until ReLivePlayerAnim is
		// called.
		Controls.StopPlayerAnim();
		Host.SetTouch(new Vector2(100, 100));
		Host.Run(0.1f);
		Assert.Equal(0, Param("State"));
		Controls.ReLivePlayerAnim();
		Host.Run(0.1f);
		Assert.Equal(1, Param("State"));
	}

	[Fact]
	public void P7CivilianFollowsAndReachesTheSafeArea()
	{
		Started();
		GameObject wife = Scene.Find("Wife(Clone)");
		// The civilian starts by heading to the player's position with State 1 and stops within a
		// second. Reaching the safe area logs mission success.
		Assert.Equal(Player.transform.position, wife.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(1, wife.GetComponent<Animator>().parameters["State"]);
		Host.Run(1);
		Assert.Equal(0, wife.GetComponent<Animator>().parameters["State"]);
		Host.Touch(wife, Scene.Find("SafeArea"));
		Assert.True(Scene.Logged("Mission1:Success"));
	}

	[Fact]
	public void TempTestTriggerKillsTheCivilianOnce()
	{
		Started();
		GameObject wife = Scene.Find("Wife(Clone)");
		// Touching TempTest slows time to 0.2, gives the civilian State 2 and brings up a death
		// camera. Within 8 s exactly one failure is logged, while family_die stays false.
		Host.Run(0.5f);
		Host.Touch(wife, Scene.Find("TempTest"));
		Host.Run(0.1f);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(2, wife.GetComponent<Animator>().parameters["State"]);
		Assert.NotNull(Scene.Find("DeathCamera"));
		Host.Run(8);
		Assert.Single(Host.Logs, l => l.Contains("design Mission1:Fail"));
		Assert.False(Constants.family_die);
	}

	[Fact]
	public void P8BystanderPanicsNearThePlayerAndStopsWhenDead()
	{
		Started();
		GameObject bystander = Scene.Find("Bystander");
		// The bystander writes no State until the player touches the teleport. Within 2.1 s it
		// runs (State 1) toward one of its listed positions, and within 10 s more it picks a
		// different destination.
		Host.Run(0.1f);
		Assert.False(bystander.GetComponent<Animator>().parameters.ContainsKey("State"));
		Host.Touch(Player, Scene.Find("TelePort(Clone)"));
		Host.Run(2.1f);
		Assert.Equal(1, bystander.GetComponent<Animator>().parameters["State"]);
		Vector3 target = bystander.GetComponent<NavMeshAgent>().destination;
		Assert.Contains(bystander.GetComponent<randoCivillianMovement>().position, p => p.position == target);
		Host.Run(10);
		Assert.NotEqual(target, bystander.GetComponent<NavMeshAgent>().destination);
		// die() sets State 2 and disables the bystander's nav agent.
		bystander.GetComponent<randoCivillianMovement>().die();
		Assert.Equal(2, bystander.GetComponent<Animator>().parameters["State"]);
		Assert.False(bystander.GetComponent<NavMeshAgent>().enabled);
	}
}
