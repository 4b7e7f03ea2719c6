/*
 * Tests the game's smaller components. Some run inside real scenes from Scene.Load or Scene.Play,
 * others in minimal scenes assembled inside Scene.Small from bare objects made by With and placed
 * by At. Time is advanced with Host.Run or Host.Frame, collisions come from Host.Touch and
 * Host.Leave, and static events are fired with Scene.Raise. Several steps set static state (camera
 * angle, ad removal, tutorial callbacks) that later steps in the same test read.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>O1 to O9: the other components, in the game's scenes or in small ones.</summary>
public class OtherTests
{
	/// <summary>
	/// Creates a bare object with the given name and tag and adds one component of type T. It
	/// returns that component so callers can set its fields in place.
	/// </summary>
	static T With<T>(string name, string tag = "Untagged") where T : Component
	{
		GameObject go = Game.Obj(name, null, tag);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Builds a cannon whose bullet prefab is an asset with a trigger collider, plus a target at z
	/// 10 with health. The target is tagged for the side being shot at: the enemy tag for player
	/// fire, the player tag otherwise. The cannon is captured by the lambda and returned after
	/// Scene.Small has built the scene.
	/// </summary>
	static Canon CanonScene(bool byPlayer, Constants.Bullet_Pattern pattern)
	{
		Canon canon = null;
		Scene.Small(() =>
		{
			GameObject bullet = Host.Asset("Bullet");
			bullet.AddComponent<BoxCollider>().isTrigger = true;
			canon = With<Canon>("Canon");
			canon.bulletPrefab = bullet.AddComponent<Bullet>();
			canon.isFiredByPlayer = canon.isPlayerBullet = byPlayer;
			canon.mBulletPattern = pattern;
			canon.mBulletDamage = 7;
			At(With<BoxCollider>("Target", byPlayer ? Constants.TANK3D_TAG_ENEMY : Constants.T_PLAYER).gameObject, 0, 0, 10).AddComponent<HealthController>();
		});
		return canon;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	[Fact]
	public void O1PlayerCanonFiresStraightBulletsThatHurt()
	{
		// No bullet exists 0.9 s after setFire, and the first appears by 1 s. The player cannon's
		// damage then reads 5, although CanonScene set 7.
		Canon canon = CanonScene(true, Constants.Bullet_Pattern.STRAIGHT);
		canon.setFire(canon.transform);
		Host.Run(0.9f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Bullet>());
		Host.Run(0.1f);
		Bullet bullet = UnityEngine.Object.FindObjectOfType<Bullet>();
		Assert.Equal(5f, canon.mBulletDamage);
		// Half a second later the bullet has moved from the cannon at z 0 to z 5, about 10 units
		// per second.
		Host.Run(0.5f);
		Assert.Equal(5f, bullet.transform.position.z, 2);
		// The hit takes 5 off the target's 100 health and deactivates the bullet. The next shot
		// reuses that same bullet object rather than creating one.
		Host.Touch(bullet.gameObject, Scene.Find("Target"));
		Assert.Equal(95f, Scene.Get<HealthController>("Target").health);
		Assert.False(bullet.gameObject.activeSelf);
		canon.setFire(canon.transform);
		Host.Run(1);
		Assert.Same(bullet, UnityEngine.Object.FindObjectOfType<Bullet>());
	}

	[Fact]
	public void O1CpuCanonRepeatsUntilStoppedAndFollowsThePlayer()
	{
		// The CPU cannon with the following pattern aims at a target moved to x 10. Its first
		// bullet appears after 0.9 s. With fire stopped at 1.6 s and time run on, three bullets
		// exist in all.
		Canon canon = CanonScene(false, Constants.Bullet_Pattern.FOLLOW);
		Scene.Find("Target").transform.position = new Vector3(10, 0, 0);
		canon.setFire(canon.transform);
		Host.Run(0.9f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Bullet>());
		Host.Run(0.7f);
		canon.stopCPUFire();
		Host.Run(1);
		Bullet[] bullets = Host.LiveObjects().Select(g => g.GetComponent<Bullet>()).Where(b => b != null).ToArray();
		Assert.Equal(3, bullets.Length);
		// The first bullet has steered past x 5 toward the target. Its hit does the full 7 damage,
		// taking health from 100 to 93.
		Assert.True(bullets[0].transform.position.x > 5);
		Host.Touch(bullets[0].gameObject, Scene.Find("Target"));
		Assert.Equal(93f, Scene.Get<HealthController>("Target").health);
	}

	[Fact]
	public void FollowShotWithoutAnEnemyIsSkipped()
	{
		// When no object carries the enemy tag, the player's following shot is not fired at all.
		Canon canon = CanonScene(true, Constants.Bullet_Pattern.FOLLOW);
		Scene.Find("Target").tag = "Untagged";
		canon.setFire(canon.transform);
		Host.Run(1);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Bullet>());
	}

	[Fact]
	public void O2FlameThrowerEmitsAndBurnsEnemies()
	{
		// The trigger object turns the flame's particle emission off and on. The flame's collider
		// damages only objects with the enemy tag.
		Scene.Small(() =>
		{
			FlameThrow trigger = With<FlameThrow>("Trigger");
			trigger._FlameThrower = With<FlameThrower>("Flame");
			trigger._FlameThrower.gameObject.AddComponent<BoxCollider>();
			trigger._FlameThrower.Flame = trigger._FlameThrower.gameObject.AddComponent<ParticleSystem>();
			With<BoxCollider>("Enemy", Constants.TANK3D_TAG_ENEMY).gameObject.AddComponent<HealthController>();
			With<BoxCollider>("Friend").gameObject.AddComponent<HealthController>();
		});
		Scene.Get<FlameThrow>("Trigger").TriggerFlame(false);
		Assert.False(Scene.Get<ParticleSystem>("Flame").enableEmission);
		Scene.Get<FlameThrow>("Trigger").TriggerFlame(true);
		Assert.True(Scene.Get<ParticleSystem>("Flame").enableEmission);
		// One touch costs the enemy 0.02 health (100 to 99.98), while the untagged friend keeps
		// 100.
		Host.Touch(Scene.Find("Flame"), Scene.Find("Enemy"));
		Host.Touch(Scene.Find("Flame"), Scene.Find("Friend"));
		Assert.Equal(99.98f, Scene.Get<HealthController>("Enemy").health, 3);
		Assert.Equal(100f, Scene.Get<HealthController>("Friend").health);
	}

	[Fact]
	public void O3CamerasMoveFollowAndShake()
	{
		// Holding left and up for one second moves the rig to (-10, 10, 10), so x falls while y
		// and z both rise.
		Scene.Small(() => With<CameraMove>("Rig"));
		Host.SetKeys(KeyCode.LeftArrow, KeyCode.UpArrow);
		Host.Run(1);
		Assert.Equal(new Vector3(-10, 10, 10), Scene.Find("Rig").transform.position);
		Scene.Play(1);
		CameraSecondOption follow = Scene.Get<CameraSecondOption>("MainCamera");
		follow.offset = new Vector3(2, 5, -3);
		// LEFT_RIGHT swaps the offset's x and z, so (2, 5, -3) becomes (-3, 5, 2). Switching back
		// to DEFAULT leaves the swapped offset in place.
		Constants.SelectedCamAngle = Constants.CAMERA_ANGLE.LEFT_RIGHT;
		follow.setCamAngle();
		Assert.Equal(new Vector3(-3, 5, 2), follow.offset);
		Constants.SelectedCamAngle = Constants.CAMERA_ANGLE.DEFAULT;
		follow.setCamAngle();
		Assert.Equal(new Vector3(-3, 5, 2), follow.offset);
		// After 3 s the follow camera sits within 0.1 of (-3, 5, 2).
		Host.Run(3);
		Assert.True(Vector3.Distance(new Vector3(-3, 5, 2), follow.transform.position) < 0.1f);
		CameraShake shake = Scene.Get<CameraShake>("CameraShake");
		// The object is moved to z -2 while disabled and then enabled, and the position read
		// afterwards is taken as its rest. A shake of 0.5 moves it off rest but keeps z at -2, and
		// it is back at rest within 0.6 s.
		shake.gameObject.SetActive(false);
		shake.transform.localPosition = new Vector3(0, 0, -2);
		shake.gameObject.SetActive(true);
		Vector3 rest = shake.transform.localPosition;
		shake.shake = 0.5f;
		Host.Run(0.1f);
		Assert.NotEqual(rest, shake.transform.localPosition);
		Assert.Equal(-2f, shake.transform.localPosition.z);
		Host.Run(0.5f);
		Assert.Equal(rest, shake.transform.localPosition);
	}

	[Fact]
	public void O4MenuEffectsAnimate()
	{
		// Within half a second the play button's green channel changes and the flare moves off x
		// -300. After 8 s more the depth mask has left the zero position.
		Scene.Load(Constants.SceneName.Menu);
		Color before = Scene.Get<tk2dSprite>("PlayButton").color;
		Host.Run(0.5f);
		Assert.NotEqual(before.g, Scene.Get<tk2dSprite>("PlayButton").color.g);
		Assert.NotEqual(-300f, Scene.Find("Flare").transform.localPosition.x);
		Host.Run(8);
		Assert.NotEqual(Vector3.zero, Scene.Find("DepthMask").transform.localPosition);
		// ModeDialog, switched on under MenuUI, removes itself within about 2 s.
		Scene.Find("MenuUI").transform.FindChild("ModeDialog").gameObject.SetActive(true);
		Host.Run(2.05f);
		Assert.Null(Scene.Find("ModeDialog"));
	}

	[Fact]
	public void O4SpriteBlinkFadeAndPointerEffects()
	{
		Scene.Small(() =>
		{
			// With a blink time of 0.5, the disc starts lowered to y -0.1, is hidden by 0.52 s and
			// shown again by 1.02 s.
			With<MeshRenderer>("Disc").gameObject.AddComponent<BlinkScript>().BlinkTime = 0.5f;
			With<tk2dSprite>("Sprite").gameObject.AddComponent<FadeInSprite>();
			With<TextMesh>("Label").gameObject.AddComponent<FadeOutAndDestroy>();
			Tank3DTutorialPointerAnimation pointer = With<Tank3DTutorialPointerAnimation>("Pointer");
			pointer.IsScaleAnimation = true;
			pointer.ScaleFactor = 2;
		});
		Assert.Equal(-0.1f, Scene.Find("Disc").transform.position.y, 3);
		// The sprite and the label (started by FadeIN) are near half alpha at 0.52 s, and the
		// label is near full alpha by 2.02 s. The pointer's scale animation with factor 2 is near
		// 2 at 0.52 s and back near 1 half a second later.
		Scene.Get<FadeOutAndDestroy>("Label").FadeIN();
		Host.Run(0.52f);
		Assert.False(Scene.Get<MeshRenderer>("Disc").enabled);
		Assert.InRange(Scene.Get<tk2dSprite>("Sprite").color.a, 0.45f, 0.55f);
		Assert.InRange(Scene.Get<TextMesh>("Label").color.a, 0.45f, 0.55f);
		Assert.InRange(Scene.Find("Pointer").transform.localScale.x, 1.9f, 2f);
		Host.Run(0.5f);
		Assert.True(Scene.Get<MeshRenderer>("Disc").enabled);
		Assert.InRange(Scene.Find("Pointer").transform.localScale.x, 1f, 1.1f);
		Host.Run(1);
		Assert.InRange(Scene.Get<TextMesh>("Label").color.a, 0.9f, 1.01f);
	}

	[Fact]
	public void O4PooledEffectsRecycleThemselves()
	{
		Explosion explosionPrefab = null;
		BloodSplatterStickMan bloodPrefab = null;
		Scene.Small(() =>
		{
			explosionPrefab = Host.Asset("Explosion").AddComponent<Explosion>();
			explosionPrefab.duration = 0.5f;
			explosionPrefab.animationCurve = new AnimationCurve();
			bloodPrefab = Host.Asset("Blood").AddComponent<BloodSplatterStickMan>();
			bloodPrefab.recycleTime = 1;
			With<ParticleSystem>("Sparks").gameObject.AddComponent<AudioSource>();
		});
		// Spawn hands out pooled instances. A recycled instance is deactivated, and the next Spawn
		// returns that same instance.
		Explosion explosion = explosionPrefab.Spawn(Vector3.zero, Quaternion.identity);
		BloodSplatterStickMan blood = bloodPrefab.Spawn(Vector3.zero, Quaternion.identity);
		// With a duration of 0.5, the explosion is at about half scale after 0.26 s and recycled
		// by 0.56 s. Respawning returns it reset to scale 1. The blood splatter, with a recycle
		// time of 1, is inactive by 1.06 s.
		Host.Run(0.26f);
		Assert.InRange(explosion.transform.localScale.x, 0.45f, 0.55f);
		Host.Run(0.3f);
		Assert.False(explosion.gameObject.activeSelf);
		Assert.Same(explosion, explosionPrefab.Spawn(Vector3.zero, Quaternion.identity));
		Assert.Equal(1f, explosion.transform.localScale.x);
		Host.Run(0.5f);
		Assert.False(blood.gameObject.activeSelf);
		GameObject sparks = Scene.Find("Sparks");
		// PlayEffect(20) emits exactly 20 particles, PlaySound starts the attached audio source,
		// and DestroyAPS deactivates the object.
		sparks.PlayEffect(20);
		sparks.PlaySound();
		Assert.Equal(20, sparks.GetComponent<ParticleSystem>().emitted);
		Assert.True(sparks.GetComponent<AudioSource>().isPlaying);
		sparks.DestroyAPS();
		Assert.False(sparks.activeSelf);
	}

	[Fact]
	public void O5TouchpadsGiveTheDragDirection()
	{
		Scene.Small(() =>
		{
			Game.Obj("Camera", null, "MainCamera").AddComponent<Camera>();
			With<CNTouchpad>("Pad");
		});
		// A drag from (0, 0) to (30, 40) is 50 long, so the axes read the normalised direction:
		// 30/50 = 0.6 and 40/50 = 0.8. Releasing sets them back to 0.
		Host.SetTouch(Vector2.zero);
		Host.Frame();
		Host.SetTouch(new Vector2(30, 40));
		Host.Frame();
		Assert.Equal(0.6f, Scene.Get<CNTouchpad>("Pad").GetAxis("Horizontal"), 3);
		Assert.Equal(0.8f, Scene.Get<CNTouchpad>("Pad").GetAxis("Vertical"), 3);
		Host.SetTouch(null);
		Host.Frame();
		Assert.Equal(0f, Scene.Get<CNTouchpad>("Pad").GetAxis("Horizontal"));
		// The plain touchpad is replaced by the throwable one, and a frame passes before the
		// lookup.
		Scene.Find("Pad").AddComponent<CNThrowableTouchpad>();
		UnityEngine.Object.Destroy(Scene.Get<CNTouchpad>("Pad"));
		Host.Frame();
		CNThrowableTouchpad throwable = Scene.Get<CNThrowableTouchpad>("Pad");
		Host.SetTouch(Vector2.zero);
		Host.Frame();
		// After a drag of 10 to the right is released, the horizontal axis still reads 0.5 to 0.7
		// at 0.1 s and drops to 0 within the next second.
		Host.SetTouch(new Vector2(10, 0));
		Host.Frame();
		Host.SetTouch(null);
		Host.Run(0.1f);
		Assert.InRange(throwable.GetAxis("Horizontal"), 0.5f, 0.7f);
		Host.Run(1);
		Assert.Equal(0f, throwable.GetAxis("Horizontal"));
	}

	[Fact]
	public void O6BeforePlayTutorialHidesOptionsAndThePrompt()
	{
		Scene.Load(Constants.SceneName.Menu);
		// Activating the before-play tutorial sets GoToGameplay and turns the level scroll's
		// collider into a trigger. After one frame the store and leaderboard buttons are gone and
		// the welcome event is logged.
		Scene.Find("MenuUI").transform.FindChild("BeforePlayTutorial").gameObject.SetActive(true);
		Assert.True(Tank3DBeforePlayTutorial.GoToGameplay);
		Assert.True(Scene.Get<BoxCollider>("LevelScroll").isTrigger);
		Host.Frame();
		Assert.Null(Scene.Find("StoreButton") ?? Scene.Find("LeaderBoardButton"));
		Assert.True(Scene.Logged("GA design Welcome"));
		// Pressing Play during the tutorial logs a follow-up event and removes the play prompt.
		Scene.Tap("MainMenu", "OnPlayButtonPressed");
		Assert.True(Scene.Logged("GA design Welcome:Play"));
		Assert.Null(Scene.Find("PlayPrompt"));
	}

	[Fact]
	public void O6AfterFirstLevelTutorialTypesItsMessage()
	{
		Scene.Load(Constants.SceneName.Menu);
		// The after-first-level tutorial disables the back button and types its message one
		// character at a time. One letter shows at 0.72 s, 24 to 30 characters by 1.72 s, and the
		// whole text after 5 s more.
		Scene.Find("MenuUI").transform.FindChild("AfterFirstLevelTutorial").gameObject.SetActive(true);
		Assert.True(Constants.isBackButtonDisabled);
		Host.Run(0.72f);
		Assert.Equal("W", Scene.Text("NextPromptText"));
		Host.Run(1);
		Assert.InRange(Scene.Text("NextPromptText").Length, 24, 30);
		Host.Run(5);
		Assert.StartsWith("Well done Captain!", Scene.Text("NextPromptText"));
		Assert.EndsWith("from you.", Scene.Text("NextPromptText"));
	}

	[Fact]
	public void O6TurretTutorialNeedsLeftBeforeRightAndEncounterSendsItsId()
	{
		Scene.Small(() =>
		{
			With<Tank3DTurretRotationMonitor>("Turret");
			With<BoxCollider>("Encounter").isTrigger = true;
			Scene.Find("Encounter").AddComponent<Tank3DEncounter>().Id = 7;
			With<BoxCollider>("Tank", "PlayerTank");
		});
		int left = 0, right = 0;
		Tank3DTurretRotationMonitor.OnLeftDone = () => left++;
		Tank3DTurretRotationMonitor.OnRightDone = () => right++;
		// Traced: right 0.5 and left -0.1 fire neither callback. Left -0.2, right 0.3 and left
		// -0.5 then fire each callback once, so the early right turn did not count.
		Scene.Raise(typeof(SingleJoyStickController), "OnTurnTurretRight", 0.5f);
		Scene.Raise(typeof(SingleJoyStickController), "OnTurnTurretLeft", -0.1f);
		Assert.Equal(0, left + right);
		Scene.Raise(typeof(SingleJoyStickController), "OnTurnTurretLeft", -0.2f);
		Scene.Raise(typeof(SingleJoyStickController), "OnTurnTurretRight", 0.3f);
		Scene.Raise(typeof(SingleJoyStickController), "OnTurnTurretLeft", -0.5f);
		Assert.Equal(1, left);
		Assert.Equal(1, right);
		int encounters = 0;
		// The encounter reports its id 7 once: touching, leaving and touching again adds 7 only a
		// single time.
		Tank3DEncounter.OnTankEncounter = id => encounters += id;
		Host.Touch(Scene.Find("Tank"), Scene.Find("Encounter"));
		Host.Leave(Scene.Find("Tank"), Scene.Find("Encounter"));
		Host.Touch(Scene.Find("Tank"), Scene.Find("Encounter"));
		Assert.Equal(7, encounters);
	}

	/// <summary>
	/// Adds an audio source and the level controller, and writes the scene's HUD into the
	/// controller's private hudscript field by reflection. It then runs 0.1 s so the controller's
	/// start-up has happened before the test inspects it.
	/// </summary>
	static Tank3DLevelController LevelController()
	{
		Game.Obj("AudioSource").AddComponent<AudioSource>();
		Tank3DLevelController level = Game.Obj("LevelController").AddComponent<Tank3DLevelController>();
		typeof(Tank3DLevelController).GetField("hudscript", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(level, Scene.Hud);
		Host.Run(0.1f);
		return level;
	}

	[Fact]
	public void O7TankLevelControllerCountsDeathsToTheEnd()
	{
		// Level 1 holds three enemies. Success is logged only when the third of them dies, not
		// after two.
		Scene.Play(1);
		Tank3DLevelController level = LevelController();
		Assert.Equal(3, level.TotalEnemies);
		Assert.True(Scene.Get<AudioSource>("AudioSource").isPlaying);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		enemies[0].GetComponent<HealthController>().getHitWithDamage(100, 1, true);
		enemies[1].GetComponent<HealthController>().getHitWithDamage(100, 1, true);
		Assert.Equal(2, level.EnemiesEliminated);
		Assert.False(Scene.Logged("Mission1:Success"));
		enemies[2].GetComponent<HealthController>().getHitWithDamage(100, 1, true);
		Assert.True(Scene.Logged("Mission1:Success"));
		// Replays level 1 with music off, so the audio source stays silent. Untagging the enemies
		// before the controller starts still yields a total of 3, and the player's death logs the
		// level failure.
		Scene.Play(1, () => PlayerPrefs.SetInt("Music", 0));
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) enemy.tag = "Untagged";
		level = LevelController();
		Assert.Equal(3, level.TotalEnemies);
		Assert.False(Scene.Get<AudioSource>("AudioSource").isPlaying);
		Scene.Find("Player").GetComponent<HealthController>().getHitWithDamage(100, 1, true);
		Assert.True(Scene.Logged("GA progression Fail Bank:LevelFail:Level1"));
	}

	[Fact]
	public void O8AdsLoadAVideoEveryThirdTimeAndNothingOnceRemoved()
	{
		Scene.Start();
		// The first load requests an interstitial. Across three loads the counter reaches 3, and
		// exactly one load switches to the video path. Show then goes to video as well.
		AdManager.LoadMopub();
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.AD_LOADING, MoPubManager.INTERSTITIAL_AD_STATE);
		AdManager.LoadMopub();
		AdManager.LoadMopub();
		Assert.Equal(3, AdManager.AD_COUNT);
		Assert.Single(Host.Logs, l => l.Contains("LoadMopub -> LoadMopubVideo"));
		AdManager.ShowMopub();
		Assert.True(Scene.Logged("ADManager.ShowMopubVideo"));
		AdManager.ShowAdmobInterstitial();
		Assert.True(Scene.Logged("AdMob: interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID requested; no fill"));
		// After a fresh start with ads marked removed, neither loading nor showing produces any
		// ad-provider log.
		Scene.Start();
		PreferenceManager.AdsRemoved = true;
		AdManager.LoadMopub();
		AdManager.ShowAdmobInterstitial();
		Assert.False(Scene.Logged("MoPub:") || Scene.Logged("AdMob:"));
	}

	[Fact]
	public void O9NotificationsScheduleTheEnergyTimeOnPause()
	{
		// Opening the menu stops the background service. Pausing with energy at 9 logs one
		// scheduling call.
		Scene.Load(Constants.SceneName.Menu);
		Assert.True(Scene.Logged("CallStatic StopService()"));
		GameObject service = Scene.Find("FuelServiceManager");
		Scene.SetEnergy(9);
		Host.Send(service, "OnApplicationPause", true, true, true);
		string scheduled = Host.Logs.Single(l => l.Contains("CallStatic appExit"));
		// The number between the first '(' and the next ',' is read as milliseconds and expected
		// just under 600000, ten minutes.
		int ms = int.Parse(scheduled.Split('(')[1].Split(',')[0]);
		Assert.InRange(ms, 599000, 600000);
		Host.Logs.Clear();
		// Resuming stops the service again. With the Notifications preference at 0, a pause
		// schedules nothing.
		Host.Send(service, "OnApplicationPause", false, true, true);
		Assert.True(Scene.Logged("CallStatic StopService()"));
		PlayerPrefs.SetInt("Notifications", 0);
		Host.Send(service, "OnApplicationPause", true, true, true);
		Assert.False(Scene.Logged("appExit"));
	}
}
