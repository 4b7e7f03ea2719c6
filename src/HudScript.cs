/*
 * Runs one mission's HUD from the mission screen to the end screen. The continue button starts two
 * coroutines: one counts whole seconds on the timer text, and one shrinks the timer bar every
 * frame. They share TimeToComplete_Timer, rate and i_timerBar, so pickups and a revive can retune
 * them while they run. Pickups update the health bar and cash total, and a hit that empties health
 * ends the run. Both game over and level complete hook their end-screen routine to the ad's close
 * event and start it at once if no ad is loaded. Menu, next and retry then load the following
 * scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HudScript : MonoBehaviour
{
	/// <summary>
	/// Keeps the flag given to lvlComplete, so ShowLevelCompleteFailScreen, which the ad close
	/// event calls with no arguments, can pass it on.
	/// </summary>
	public bool Is_Escapelevel;

	public SkinnedMeshRenderer person_cap_mesh;

	public SkinnedMeshRenderer person_body_mesh;

	private bool reviveloadflag;

	public AudioSource FollowMe;

	public bool missionStarted;

	public GameObject PropPositions;

	public GameObject cameraEffect;

	public GameObject cameraEffect2;

	public tk2dCamera hudCamera;

	public tk2dClippedSprite TimerSprite;

	public TextMesh timerText;

	public AudioSource playerWin;

	public AudioSource playerLoose;

	public AudioSource BGMusic;

	public GameObject KickButton;

	public GameObject SuperMove;

	public tk2dUIProgressBar healthBar;

	public GameObject timepanel;

	public GameObject player;

	public TextMesh txtCash;

	public TextMesh txtCoin;

	public TextMesh txtLvl;

	public TextMesh txtEnemyCount;

	public TextMesh txtEscapeCount;

	public TextMesh missionDetail;

	public TextMesh missionDetail1;

	public GameObject HealthBar;

	public GameObject PowerBar;

	public tk2dSprite hBarSprite;

	public GameObject levelFailComplete;

	public GameObject hudItems;

	public GameObject gameItems;

	public GameObject pausePanel;

	private float currentPower;

	public AudioSource plusBtnSound;

	public StickManSpawnManager spawnManager;

	/// <summary>
	/// Cash picked up this run. It reaches the saved total only in lvlComplete, along with the
	/// value of every CashBonus object still in the scene.
	/// </summary>
	private int collectedCash;

	public AnimateTweenUsingPositionArray RateUs;

	public AnimateTweenUsingPositionArray LevelUp;

	public AnimateTweenUsingPositionArray MissionScreen;

	public AnimateTweenUsingPositionArray EquipPanel;

	public TextMesh levelUpScreenVal;

	public AudioSource levelUpSound;

	/// <summary>
	/// Mission length in seconds. It seeds both the countdown and the bar's drain rate when the
	/// mission starts.
	/// </summary>
	public int timeToComplete = 60;

	public bool GameCompleteEarned;

	public GameObject fistbutton;

	/// <summary>
	/// Set true by both end-screen routines. Nothing in this class clears it.
	/// </summary>
	private bool levelOver;

	public GameObject GunBuuton;

	public string zoneId;

	public tk2dSprite OverLay;

	public static event Action OnRefillBtnPressed;

	public GameObject fireButtons;

	/// <summary>
	/// Whole seconds left. startTimer lowers it once a second, and onTimePicked and OnRevivePressed
	/// change it while that loop runs.
	/// </summary>
	private int TimeToComplete_Timer;

	/// <summary>
	/// Share of the timer bar removed per second of game time. It starts at 1/timeToComplete, so a
	/// 60 second mission gives about 0.0167.
	/// </summary>
	private float rate;

	/// <summary>
	/// Visible share of the timer bar, from 1 (full) down to 0, used directly as the clip width.
	/// </summary>
	private float i_timerBar;

	public void setLevelOver()
	{
		this.levelOver = true;
	}

	public bool getLevelOver()
	{
		return this.levelOver;
	}

	private void Awake()
	{
		// Both ad components get getCurrentLevel as their CurrentLevel callback, so they read
		// Constants.Selected_Level at the moment they call it.
		base.GetComponent<TapdaqCaller>().CurrentLevel += this.getCurrentLevel;
		base.GetComponent<ShowTapdaq>().CurrentLevel += this.getCurrentLevel;
	}

	public int getCurrentLevel()
	{
		return Constants.Selected_Level;
	}

	private void OnEnable()
	{
		Constants.IsGamePause = false;
		if (Constants.Selected_Level == 4)
		{
			this.UnlockLevel4doors();
		}
		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
		{
			this.timepanel.SetActive(false);
		}
		if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
		{
		}
		if (PreferenceManager.getSuperMoveTutorial() == 1)
		{
			this.SuperMove.SetActive(true);
		}
		// The handler is removed again in OnDisable, so a disabled HUD stops reacting to the
		// player's static game-over event.
		PlayerScript.OnGameOver += this.gameOver;
		AdManager.LoadMopub();
		Constants.cashcollected = 0;
		Constants.lastSurvKilled = 0;
		// startTimer ends the run only while this flag is true. showLvlCompleteAfterDelay sets it
		// false, so a countdown running out after a win does nothing.
		Constants.isGameOver = true;
	}

	private void UnlockLevel4doors()
	{
		foreach (GameObject door in GameObject.FindGameObjectsWithTag("Level4Door"))
		{
			// Clearing every constraint leaves the doors free to move and rotate under physics.
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
	}

	private void OnDisable()
	{
		PlayerScript.OnGameOver -= this.gameOver;
	}

	private void Start()
	{
		this.UpdateCash();
		this.hudItems.SetActive(false);
		// Position 0 puts the mission screen in view until onMissionContinuePressed moves it to
		// position 1.
		this.MissionScreen.MoveToPostion(0, false, 0f);
	}

	public void onCashPicked(int val)
	{
		this.collectedCash += val;
		// The global total is reset in OnEnable, separately from collectedCash.
		Constants.cashcollected += val;
		this.UpdateCash();
	}

	public void onHealthPicked(int val)
	{
		HealthController component = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
		// A dead player (health 0) gets nothing, and healing is capped: health 90, total 100 and
		// val 25 gives 100.
		if (component.health != 0f && component.health < component.TotalHealth)
		{
			component.health = Math.Min(component.health + val, component.TotalHealth);
		}
		this.updateHealthBar(component.health / component.TotalHealth);
	}

	/// <summary>
	/// The rate is based on the whole seconds left plus the bonus. With 30 seconds left and val =
	/// 10, the rate becomes the bar left over 40, so the remaining bar drains over 40 seconds and
	/// roughly matches the clock.
	/// </summary>
	public void onTimePicked(int val)
	{
		this.TimeToComplete_Timer += val;
		this.rate = this.i_timerBar / this.TimeToComplete_Timer;
	}

	public void onPlayerHit(float health, float MaxHealth)
	{
		this.updateHealthBar(health / MaxHealth);
		// Any hit to zero or below ends the run. In survival mode it also records the kill count.
		if (health <= 0f)
		{
			this.gameOver();
			if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
			{
				// The last survival count is saved and becomes the new best if higher: last 12
				// against a best of 9 stores 12.
				PreferenceManager.setSurvLast(Constants.lastSurvKilled);
				if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
				{
					PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
				}
			}
		}
	}

	private IEnumerator startTimer()
	{
		this.TimeToComplete_Timer = this.timeToComplete;
		// With 60 seconds it shows 01:00, ticks down to 00:00, then drops to -1 and leaves after
		// about 61 seconds.
		while (this.TimeToComplete_Timer >= 0)
		{
			int mins = this.TimeToComplete_Timer / 60;
			int secs = this.TimeToComplete_Timer % 60;
			this.timerText.text = mins.ToString("00") + ":" + secs.ToString("00");
			this.TimeToComplete_Timer--;
			yield return new WaitForSeconds(1f);
		}
		// Runs gameOver only if no level complete has cleared the flag in the meantime.
		if (Constants.isGameOver)
		{
			this.gameOver();
		}
	}

	private IEnumerator TimerProgress()
	{
		this.rate = 1f / this.timeToComplete;
		this.i_timerBar = 1f;
		while (this.i_timerBar > 0f)
		{
			// Time.deltaTime follows Time.timeScale, so the bar slows during the 0.2 slow-motion
			// end effects. At rate 1/60 and 60 frames a second, each frame removes about 0.00028.
			this.i_timerBar -= Time.deltaTime * this.rate;
			// The clip rect is in normalized units, so the width 0.5 shows the left half of the
			// sprite.
			this.TimerSprite.ClipRect = new Rect(0f, 0f, this.i_timerBar, 1f);
			yield return 0;
		}
	}

	public void updateHUD()
	{
	}

	public void OnPausePressed()
	{
		// Pause does nothing until the mission has started, while the mission screen is still up.
		if (this.missionStarted)
		{
			Constants.IsGamePause = true;
			this.hudItems.SetActive(false);
			this.pausePanel.SetActive(true);
			Methods.pauseGame();
		}
	}

	public void OnResumePressed()
	{
		Constants.IsGamePause = false;
		if (this.missionStarted)
		{
			this.hudItems.SetActive(true);
		}
		if (this.pausePanel != null)
		{
			this.pausePanel.SetActive(false);
		}
		if (this.EquipPanel != null)
		{
			this.EquipPanel.MoveToPostion(1, false, 0f);
		}
		Methods.resumeGame();
	}

	public void OnMenuPressed()
	{
		// The end effects can leave time at 0.2, so the scale is restored before leaving. The mode
		// is set back to ESCAPE for the menu.
		this.resetTimeScale();
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Methods.resumeGame();
		base.StartCoroutine("onMenuPressedRoutine");
	}

	private void hideWinFail()
	{
	}

	private IEnumerator onMenuPressedRoutine()
	{
		this.hideWinFail();
		// A ready interstitial is shown. Otherwise the routine waits one physics step. Either way
		// the scene load follows.
		if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
		{
			this.showAd();
		}
		else
		{
			yield return new WaitForFixedUpdate();
		}
		// Both branches return to the menu. The promo branch also records that the promo was
		// played.
		if (Constants.retryWithPromoTank)
		{
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
	}

	public void onNextPressed()
	{
		this.resetTimeScale();
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		Methods.resumeGame();
		base.StartCoroutine("onNextPressedRoutine");
	}

	private IEnumerator onNextPressedRoutine()
	{
		this.hideWinFail();
		yield return new WaitForEndOfFrame();
		if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
		{
			this.showAd();
		}
		else
		{
			yield return new WaitForFixedUpdate();
		}
		// The level number goes up before the energy check, so it already points to the next level
		// even when low energy sends the player to the menu.
		Constants.Selected_Level++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");
		if (EnergyManager.HasEnoughEnergyToPlay())
		{
			EnergyManager.UseEnergy();
			if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
			{
				Application.LoadLevel("hintMode");
			}
			else
			{
				Application.LoadLevel("LoadingScene");
			}
		}
		else
		{
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
	}

	private void showAd()
	{
		AdManager.ShowMopub();
	}

	private void UpdateCash()
	{
		Methods.UpdateText(this.txtCash, this.collectedCash.ToString());
	}

	public void updateHealthBar(float hp)
	{
		// The bar shows health lost, not health left: 30 of 100 health gives hp 0.3 and a value of
		// 0.7.
		this.healthBar.Value = 1f - hp;
		if (hp < 0.5f)
		{
		}
	}

	/// <summary>
	/// The game-over screen comes from showGameoverAfterDelay, started either when the ad closes or
	/// at once if no ad is loaded. The player's controls are switched off half a second later.
	/// The countdown stops, so it cannot end the run again; a revive restarts it.
	/// </summary>
	public void gameOver()
	{
		base.StopCoroutine("startTimer");
		Methods.resumeGame();
		this.playerLoose.Play();
		base.Invoke("ResumeBgMusic", 5f);
		base.GetComponent<ShowTapdaq>().onAdClose += this.showGameoverAfterDelay2;
		base.GetComponent<ShowTapdaq>().ShowTapDaqAd();
		// With no ad loaded the close event never fires, so the fail screen starts directly.
		if (!base.GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
		{
			base.StartCoroutine(this.showGameoverAfterDelay());
		}
		base.Invoke("playermovementdisabled", 0.5f);
	}

	private void showGameoverAfterDelay2()
	{
		base.StartCoroutine(this.showGameoverAfterDelay());
	}

	private IEnumerator showGameoverAfterDelay()
	{
		// Enemies stop attacking and are held by hudOverride while the fail screen shows.
		// OnRevivePressed clears it.
		GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject Enemy in Enemies)
		{
			Enemy.GetComponent<AIController>().hudOverride = true;
			Enemy.GetComponent<AIController>().isAlert = false;
			Enemy.GetComponent<AIController>().OnAttackEnd();
		}
		this.setLevelOver();
		Constants.isGameOver = true;
		this.hudItems.SetActive(false);
		if (this.cameraEffect2 != null)
		{
			// Unparenting lets the effect spin in place instead of following its parent.
			this.cameraEffect2.transform.parent = null;
			// WaitForSeconds uses game time, so at 0.2 the 0.1 second wait lasts about 0.5 real
			// seconds.
			Time.timeScale = 0.2f;
			this.cameraEffect2.SetActive(true);
			LeanTween.rotateY(this.cameraEffect2, -500f, 1f).onComplete += this.resetTimeScale;
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
		}
		this.levelFailComplete.gameObject.SetActive(true);
		// The level number goes into each event name, such as Mission5:Fail.
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Fail");
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Fail");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level, 0);
	}

	private void onRetryPressed()
	{
		// Like onNextPressed but without raising the level. Outside riot mode it reloads the
		// School escape scene directly.
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		Methods.resumeGame();
		base.StartCoroutine("onRetryPressedRoutine");
	}

	private IEnumerator onRetryPressedRoutine()
	{
		this.hideWinFail();
		if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.READY)
		{
			this.showAd();
		}
		else
		{
			yield return new WaitForFixedUpdate();
		}
		if (Constants.retryWithPromoTank)
		{
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
		else if (EnergyManager.HasEnoughEnergyToPlay())
		{
			EnergyManager.UseEnergy();
			if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
			{
				Application.LoadLevel("hintMode");
			}
			else
			{
				Application.LoadLevel("School escape");
			}
		}
		else
		{
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
	}

	public void setMissionDetailText(string txt)
	{
		Methods.UpdateText(this.missionDetail, txt);
		// The second line shows the level number, as "Night  3" for level 3.
		Methods.UpdateText(this.missionDetail1, "Night  " + Constants.Selected_Level);
	}

	public void onMissionContinuePressed()
	{
		this.missionStarted = true;
		this.MissionScreen.MoveToPostion(1, false, 0f);
		this.hudItems.SetActive(true);
		this.spawnManager.EnableEnemiesAndKids();
		// On level 13 the jail doors open 10 seconds after play begins.
		if (Constants.Selected_Level == 13)
		{
			base.Invoke("OpenJailDoors", 10f);
		}
		// Both coroutines are started by name so StopCoroutine with the same name can stop them in
		// gameOver and OnRevivePressed.
		base.StartCoroutine("TimerProgress");
		base.StartCoroutine("startTimer");
	}

	public void playfollowme()
	{
		Methods.playSound(this.FollowMe);
	}

	public void playermovementdisabled()
	{
		// Movement and input are switched off, Translate is zeroed to stop the run animation, and
		// the weapon is made kinematic so physics no longer moves it.
		this.player.GetComponent<CharacterController>().enabled = false;
		this.player.GetComponent<Controller3DExample>().enabled = false;
		this.player.GetComponent<Animator>().SetFloat("Translate", 0f);
		this.player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = true;
	}

	public void DisableAllEnemies()
	{
		// Enemies are deactivated, not destroyed. lvlComplete invokes this 2 seconds after a win.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyTank"))
		{
			enemy.SetActive(false);
		}
	}

	public void lvlComplete(bool isescapelevel)
	{
		PreferenceManager.setLevelStars(Constants.Selected_Level, Constants.StarsEarned);
		base.Invoke("DisableAllEnemies", 2f);
		this.playerWin.Play();
		base.Invoke("ResumeBgMusic", 3f);
		base.Invoke("playermovementdisabled", 0.5f);
		int playerCash = PreferenceManager.getPlayerCash();
		// Cash bonuses left in the scene are credited on a win as if picked up.
		foreach (GameObject bonus in GameObject.FindGameObjectsWithTag("CashBonus"))
		{
			this.collectedCash += bonus.GetComponent<Bonus>().value;
		}
		PreferenceManager.setPlayerCash(playerCash + this.collectedCash);
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Success");
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Success");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level, 0);
		if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
		{
			// Progress moves only when the furthest unlocked level is beaten: replaying level 2
			// with level 5 unlocked leaves 5.
			if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
			{
				PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
			}
		}
		else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT && PreferenceManager.getRiotLevel() == Constants.Selected_Level)
		{
			PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);
		}
		this.Is_Escapelevel = isescapelevel;
		// Same pattern as gameOver: the complete screen waits for the ad to close, or starts at
		// once below if none is loaded.
		base.GetComponent<ShowTapdaq>().onAdClose += this.ShowLevelCompleteFailScreen;
		base.GetComponent<ShowTapdaq>().ShowTapDaqAd();
		Debug.LogError("lvlComplete" + Constants.Selected_Level);
		if (!base.GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
		{
			base.StartCoroutine(this.showLvlCompleteAfterDelay(isescapelevel));
		}
	}

	public void ShowLevelCompleteFailScreen()
	{
		base.StartCoroutine(this.showLvlCompleteAfterDelay(this.Is_Escapelevel));
	}

	private IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
	{
		this.setLevelOver();
		Constants.isGameOver = false;
		this.hudItems.SetActive(false);
		// With the camera effect enabled, rotateCamera shows the level-up check and end screen.
		// Otherwise the same steps follow a 1 second wait.
		if (this.cameraEffect != null && Constants.shouldRotateCamera)
		{
			this.cameraEffect.SetActive(true);
			this.RotateCameraInvoker();
			yield return new WaitForSeconds(0.1f);
			this.player.GetComponent<Animator>().SetInteger("State", 20);
		}
		else
		{
			yield return new WaitForSeconds(1f);
			// The level-up screen appears only when the stored level is nonzero and below the
			// saved XP level: 2 against 3 shows 3 and stores 3.
			if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
			{
				this.ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
				Constants.level = PreferenceManager.getXP_LEVEL();
			}
			this.levelFailComplete.gameObject.SetActive(true);
		}
	}

	private void resetTimeScale()
	{
		Time.timeScale = 1f;
	}

	private void SlowZoom()
	{
		LeanTween.rotateX(this.cameraEffect, 11.26f, 0.5f).onComplete += this.RotateCameraInvoker;
	}

	private void RotateCameraInvoker()
	{
		base.StartCoroutine(this.rotateCamera());
	}

	private IEnumerator rotateCamera()
	{
		// At 0.2 time scale, the 1 second wait below lasts about 5 real seconds before the end
		// screen appears.
		Time.timeScale = 0.2f;
		iTween.RotateBy(this.cameraEffect, iTween.Hash("y", 0.6f, "time", 3f));
		yield return new WaitForSeconds(0.1f);
		if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
		{
			this.ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
			Constants.level = PreferenceManager.getXP_LEVEL();
		}
		yield return new WaitForSeconds(1f);
		this.levelFailComplete.gameObject.SetActive(true);
	}

	public void onBackPause()
	{
		// Unlike OnPausePressed this does not check missionStarted, and it also hides the fire
		// buttons.
		Methods.pauseGame();
		this.hudItems.SetActive(false);
		this.pausePanel.SetActive(true);
		this.fireButtons.SetActive(false);
	}

	private void OnLevelUpContinuePressed()
	{
		this.LevelUp.MoveToPostion(1, false, 0f, delegate
		{
		});
	}

	private void ShowLevelUpScreen(int level)
	{
		this.levelUpScreenVal.text = level.ToString();
		this.LevelUp.MoveToPostion(0, false, 0f);
		// Each level up refills energy.
		EnergyManager.FillEnergy();
		Methods.playSound(this.levelUpSound);
		base.Invoke("ResumeBgMusic", 5f);
		// The rating prompt appears from level 3 onward until the player answers yes or no.
		if (!PreferenceManager.HasRatedUs && level >= 3)
		{
			this.RateUs.MoveToPostion(0, false, 0f);
		}
	}

	public void ResumeBgMusic()
	{
		GameObject music = GameObject.FindGameObjectWithTag("BackGroundMusic");
		if (music)
		{
			music.GetComponent<AudioSource>().volume = 0.69f;
		}
	}

	private void RateUsYES()
	{
		// Yes and No both mark the prompt as answered. Later leaves it unset, so it shows again at
		// the next level up.
		PreferenceManager.HasRatedUs = true;
		this.RateUs.MoveToPostion(1, false, 0f);
		Application.OpenURL(string.Empty);
	}

	private void RateUsNO()
	{
		PreferenceManager.HasRatedUs = true;
		this.RateUs.MoveToPostion(1, false, 0f);
	}

	private void RateUsLATER()
	{
		this.RateUs.MoveToPostion(1, false, 0f);
	}

	private void OnRevivePressed()
	{
		this.hideWinFail();
		this.showAd();
		this.player.GetComponent<Animator>().SetInteger("State", 0);
		this.player.GetComponent<Animator>().SetTrigger("Revive");
		this.player.GetComponent<HealthController>().health = 100f;
		// Passing full health redraws the bar as full. Health above zero means no second game
		// over.
		this.onPlayerHit(100f, 100f);
		this.cameraEffect2.SetActive(false);
		this.levelFailComplete.SetActive(false);
		this.hudItems.SetActive(true);
		this.player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = false;
		this.player.GetComponent<Controller3DExample>().enabled = true;
		this.player.GetComponent<Controller3DExample>().ReLivePlayerAnim();
		this.player.GetComponent<Controller3DExample>().isDead = false;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY))
		{
			// Clearing the override lets enemies react to the player again.
			enemy.GetComponent<AIController>().hudOverride = false;
		}
		base.StartCoroutine(this.Wait_Blinker());
		base.StopCoroutine("startTimer");
		base.StartCoroutine("startTimer");
		base.StopCoroutine("TimerProgress");
		base.StartCoroutine("TimerProgress");
		// The restarted coroutines first set the bar and countdown from timeToComplete. These
		// lines then override them, so the revive gives 300 seconds: the next tick shows 05:00 and
		// the full bar drains at 1/300 per second.
		this.i_timerBar = 1f;
		this.TimeToComplete_Timer = 300;
		this.rate = 1f / this.TimeToComplete_Timer;
		// A new ad is loaded 10 seconds after the revive.
		base.Invoke("loadAd", 10f);
	}

	private void loadAd()
	{
		AdManager.LoadMopub();
	}

	private void ShowReviveAd()
	{
	}

	private void OpenJailDoors()
	{
		foreach (GameObject door in GameObject.FindGameObjectsWithTag("MainControlDoors"))
		{
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
		// The door sound plays once all doors tagged MainControlDoors are freed.
		GameObject.FindGameObjectWithTag("JailDoorSound").GetComponent<AudioSource>().Play();
	}

	private IEnumerator Wait_Blinker()
	{
		yield return new WaitForSeconds(0.1f);
		// Five blinks of 0.5 seconds off and 0.5 on, after a 0.1 second wait. The character
		// controller stays off for about 5.1 seconds of game time, so the player cannot move until
		// blinking ends.
		int counter = 5;
		this.player.GetComponent<CharacterController>().enabled = false;
		while (counter > 0)
		{
			Debug.Log("Wait");
			this.person_body_mesh.enabled = false;
			this.person_cap_mesh.enabled = false;
			yield return new WaitForSeconds(0.5f);
			this.person_body_mesh.enabled = true;
			this.person_cap_mesh.enabled = true;
			yield return new WaitForSeconds(0.5f);
			counter--;
		}
		this.player.GetComponent<CharacterController>().enabled = true;
	}
}
