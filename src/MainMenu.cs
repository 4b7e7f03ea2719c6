/*
 * Drives the main menu scene: Start seeds default preferences, syncs the energy bar, currency and
 * XP bar, then either jumps straight into the play flow or shows the menu ad. Panels slide with
 * MoveToPostion, where position 0 brings a panel on screen and 1 sends it away. The back button
 * reads currentView together with the isIAPView and isEnergyView flags, and ignoreInput blocks it
 * while animations or dialogs run. Play leads to the level list, then loadGameplayScene spends
 * energy, fades out and loads the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    #region INSPECTOR_VARIABLES

    public GameObject waitingBG;
    public GameObject ModeObj;
    public CameraFade fadeOverlay;
    public GameObject door,player;
    public GameObject StorePrefab;
    public GameObject StoreScreen,StoreButton;
    public GameObject PlayButton,LeaderBoardButton;
    public GameObject energyFillButton;
    public Animator anim;
    public AnimateTweenUsingPositionArray BackButton, Energy;
    public AnimateTweenUsingPositionArray LevelsMain, LevelScreen, RiotLevelScreen;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray IAPScreen;
    public TextMesh connectingScreenTxt;
    public TextMesh coinCurrency, cashCurrency, energyFillText;
    public TextMesh levelNumber;
    public Transform levelBar;
    public TextMesh levelUpScreenVal, levelUpScreenReward;
    public GameObject WeaponLockingItem;
    public TextMesh energyTime;


    public LevelButtonsInitializer levels;

    public enum LevelType { SERIAL, RANDOM, SPECIAL };
    public LevelType selectedLevelType = LevelType.SERIAL;

    public enum View { START, STORE, LEVELS, MODES }
    public View currentView = View.START;

    bool isEnergyView = false;
    bool isHealthView = false;
    bool isLeaderboardView = false;

    public bool isIAPView = false;

    public static bool IsTutorialAllowed = false;

    #endregion

    #region PUBLIC_EVENTS

    public static event System.Action OnPlayPressed = delegate { };
    public static event System.Action OnPlayFromStore = delegate { };
    public static event System.Action OnLevel1Pressed = delegate { };
    public static event System.Action OnUpgradePressedEvent = delegate { };
    public static event System.Action OnBackPressed = delegate { };

    #endregion

    #region PRIVATE_VARIABLES

    public AudioSource energyRefillSound, energyConsumedSound;
    public AudioSource levelUpSound;
    private bool ignoreInput = false;
    private bool isOnConnectingScreen = false;

    public EnergyBar mEnergyBar;
    public Animator playerAnim;
    public bool isAttacking;

    #endregion

    #region OVERRIDERS

    bool isShowingConnectingForLeaderboard = false;
    bool loadingEnergy;

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }

    void setDefaultLevels()
    {
        PreferenceManager.setLevelUnlocked(1);
    }

    /// <summary>
    /// Refreshes the bar every 10 seconds for as long as the coroutine runs, so energy regained
    /// over time shows up without any user action.
    /// </summary>
    IEnumerator UpdateEnergyBar()
    {
        while (true)
        {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10f);
        }
    }

    /// <summary>
    /// Keeps waitingBG up until TapdaqManager reports the main menu ad loaded, or until the ad is
    /// unavailable, or for at most 7 one-second waits. Because &amp;&amp; short-circuits, i only
    /// counts up while the ad is still unloaded. A TapdaqManager must exist in the scene, or the
    /// lookup throws.
    /// </summary>
    IEnumerator CheckAdLoad()
    {

        int i = 0;
        while (!((FindObjectOfType(typeof(TapdaqManager)) as TapdaqManager).getIsMainMenuAdLoaded()) && (i++ < 7 && (FindObjectOfType(typeof(TapdaqManager)) as TapdaqManager).isAdAvailable))
            yield return new WaitForSeconds(1f);
        waitingBG.SetActive(false);
    }
    void Start()
    {
        if (Constants.isFirstGameLaunch)
        {
            AdManager.ShowPHContent(AdManager.PH_GAMELAUNCH);
            Constants.isFirstGameLaunch = false;
        }

        StartCoroutine(UpdateEnergyBar());

        fadeOverlay.SetScreenOverlayColor(new Color(0, 0, 0, 0));
        setDefaultLevels();
        PreferenceManager.setitemBought(1);
        if (PreferenceManager.getItemEquipped() == 0)
            PreferenceManager.setItemEquipped(1);
        // Sets Constants.level from the stored XP level before Constants.reset runs further down.
        Constants.level = PreferenceManager.getXP_LEVEL();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);
        if(!Constants.OnNextPressed)
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen");
        Constants.reset();
        reloadCash();

        Constants.Current_Scene = Constants.Android_Scene.MENU;

        int levelXP = 1;
        int levelMaxXP = 1;
        // The ref arguments receive the XP earned within the level and the XP that level needs.
        // The float cast avoids integer division: 30 of 120 gives a bar scale of 0.25 instead of
        // 0.
        int level = PreferenceManager.getXP_LEVEL(ref levelXP, ref levelMaxXP);
        this.levelNumber.text = level.ToString();
        this.levelBar.localScale = new Vector3((float)levelXP / levelMaxXP, 1, 1);

        InAppHandler.initialize();

        reloadCash();

        // A pending OnNextPressed skips the menu ad and enters the play flow at once.
        // OnPlayButtonPressed then clears that flag.
        if (Constants.OnNextPressed) OnPlayButtonPressed();
        else showTapdaqAd();
    }

    #endregion

    #region EVENT_HANDLERS
    private void onStorePressed()
    {
        hideTapdaqAd();
        this.StorePrefab.GetComponent<NewStoreScript>().refreshItems();
        int equippedItem = PreferenceManager.getItemEquipped();
        // Each store item takes 10% of the scroll range, with item 1 at the top. Item 5 scrolls to
        // 0.4, and an equipped value of 0 gives -1, which is clamped to 0.
        this.StoreScreen.gameObject.GetComponentInChildren<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent((equippedItem - 1 == -1 ? 0 : equippedItem - 1) * 0.1f);//tk2dUIScrollableArea
        this.currentView = View.STORE;
        BackButton.MoveToPostion(0);
        this.PlayButton.SetActive(false);
        LeanTween.rotateZ(StoreScreen, 0f, 0.5f).setEase(LeanTweenType.easeOutBack);

        SingeltonBase<GAManager>.Instance.LogDesignEvent("Store");

    }
    /// <summary>
    /// Ignores back input for 0.9 s while the selection animation plays. Invoke uses the method
    /// name as a string, so renaming SelectionAnimationEnded breaks the unlock silently.
    /// </summary>
    public void ItemSelected()
    {
        ignoreInput = true;

        Invoke("SelectionAnimationEnded", 0.9f);
    }

    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }

    /// <summary>
    /// These subscriptions are undone in OnDisable, so the static InAppHandler events don't keep
    /// calling a disabled menu. The ad wait restarts each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;

        StartCoroutine(CheckAdLoad());
    }

    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;


    }


    /// <summary>
    /// Both ad helpers find TapdaqManager by type on every call. Without one in the scene they
    /// throw a NullReferenceException.
    /// </summary>
    void hideTapdaqAd()
    {
        ((Object.FindObjectOfType(typeof(TapdaqManager)) as TapdaqManager).gameObject).GetComponent<TapdaqManager>().HideMainMenuAd();
    }
    void showTapdaqAd()
    {
        (Object.FindObjectOfType(typeof(TapdaqManager)) as TapdaqManager).gameObject.GetComponent<TapdaqManager>().showMainMenu();
    }


    void Update()
    {
    }
    #region API

    public void reloadCash()
    {
             coinCurrency.text = "" + PreferenceManager.getPlayerCoins();
             cashCurrency.text = "" + PreferenceManager.getPlayerCash();
       
    }
    void AdStatus(bool status)
    {
        print("Ad Status = " + status.ToString());
        // Only a true status changes anything. A false status never clears an AdsRemoved flag
        // already stored.
        if (status) PreferenceManager.AdsRemoved = true;
    }

    void updateCash(int c)
    {
        print("Coins bought" + c.ToString());
        reloadCash();
    }

    #endregion

    #region CALLBACKS

    void OnMoreGamePressed()
    {
    }

    /// <summary>
    /// OnPlayPressed starts as an empty delegate, so it is never null and can be raised with no
    /// subscribers.
    /// </summary>
    public void OnPlayButtonPressed()
    {
        hideTapdaqAd();
        OnPlayPressed();

        LeanTween.rotateY(door, -70f, 1f);
        // On the very first launch the level list is skipped: level 1 is selected and loading
        // starts at once.
        if (PreferenceManager.isFirstLaunch())
        {
            PreferenceManager.setFirstLaunch();
            Constants.Selected_Level = 1;
            OnLevel1Pressed();
            if(!Constants.OnNextPressed)
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            loadGameplayScene();
        }
        else
        {
            if(!Constants.OnNextPressed)
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            currentView = View.LEVELS;

            PlayButton.SetActive(false);

            levels.refreshLevels();
            // Turns on ModeObj 0.25 s after the level list begins sliding in.
            Invoke("animatemode", 0.25f);
            LevelsMain.MoveToPostion(0);
            BackButton.MoveToPostion(0, false, 0.5f);
        }

        // Unlike the two calls above it, this event is logged even when the flow came from
        // OnNextPressed.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen");
        Constants.OnNextPressed = false;
    }

    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;
        player.GetComponent<Controller3DExample1>().togglePosition();
    }
    /// <summary>
    /// With too little energy, nothing is spent and the energy panel opens instead. Otherwise
    /// energy is spent first, and the scene load waits until the panel for the current game mode
    /// has slid out.
    /// </summary>
    public void loadGameplayScene()
    {
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();
            mEnergyBar.updateBar(EnergyManager.EnergyValue);

            if(Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
                LevelScreen.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay ()));
            else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                RiotLevelScreen.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay()));
            else
                LevelsMain.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay()));
        }
        else
        {
            OnEnergyPressed();
        }

       
    }

   
    /// <summary>
    /// Loads the scene 2 s into a fade to black. Riot mode goes to "hintMode". Other modes set
    /// SwitchScreenScript.Target first, so LoadingScene knows which scene to load next.
    /// </summary>
    IEnumerator loadLevelAfterDelay()
    {


       
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen:Mission" + Constants.Selected_Level);

        fadeOverlay.StartFade(new Color(0, 0, 0, 1), 5);
        yield return new WaitForSeconds(2f);
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            Application.LoadLevel("hintMode");
        else
        {
            SwitchScreenScript.Target = "School escape";
            Application.LoadLevel("LoadingScene");
        }
       
    }

    void OnAdCoinsPressed()
    {
        hideTapdaqAd();

        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);

        isIAPView = true;
        // Input is blocked until the IAP panel has finished sliding in.
        IAPScreen.MoveToPostion(0, false, 0, () =>
        {
            SetIgnoreInput(false);
        });
    }

    void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);

        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0, () =>
        {
            // Once the panel is in place, it is told to open its cash view.
            IAPScreen.SendMessage("onGetCash");
        });
    }

    /// <summary>
    /// Back presses are handled in this order: blocked input, the IAP panel, the energy panel, then
    /// currentView. An open overlay is closed on its own before any view change.
    /// </summary>
    public void OnBackButtonPressed()
    {

        print(currentView);
        if (ignoreInput) return;

        if (isIAPView)
        {
            // The IAP screen decides whether it is still open. Its onBACK return value becomes the
            // new isIAPView.
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }

        if (isEnergyView)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1);
            return;
        }

        // Back on the start view quits the application.
        if (currentView == View.START)
            Application.Quit();
        else if (currentView == View.STORE)
        {

            BackButton.MoveToPostion(1, false, 0);

            currentView = View.START;
            this.PlayButton.SetActive(true);

            LeanTween.rotateZ(StoreScreen, -180f, 0.5f).setEase(LeanTweenType.easeOutBack);

            // Leaving the store plays a one-second attack animation on the player and slides the
            // weapon lock item off to the left.
            StartCoroutine(attackCoroutine());
            LeanTween.moveLocalX(WeaponLockingItem, -1000f, 0.25f);
        }
        else if (currentView == View.LEVELS)
        {
            LeanTween.rotateY(door, 0f, 1f);
            currentView = View.START;
            LevelsMain.MoveToPostion(1, false, 0, () =>
            {

            });
            this.PlayButton.SetActive(true);
            this.BackButton.MoveToPostion(1);
        }
    }

    void OnEnergyPressed()
    {
        hideTapdaqAd();

        isEnergyView = true;
        // Integer division turns the seconds left into 10-minute blocks plus one. For example,
        // 1250 s gives 2 + 1 = 3.
        int temp = (int)(EnergyManager.RemainingSeconds / 600) + 1;
        energyTime.text = "" + temp;
        // The refill button only shows below the energy maximum of 10. At exactly 10 the text says
        // energy is full and the timer is blanked.
        energyFillButton.SetActive(EnergyManager.EnergyValue < 10f);

        if (EnergyManager.EnergyValue == 10f)
        {
            energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
            energyTime.text = " ";
        }
        Energy.MoveToPostion(0);
    }

    void OnEnergyRefillPressed()
    {
        // A refill costs ENERGY_REFILL_COST coins and needs energy below full. With enough coins
        // but full energy, nothing happens.
        if (PreferenceManager.getPlayerCoins() >= Constants.ENERGY_REFILL_COST && EnergyManager.EnergyPercentage < 1f)
        {
            EnergyManager.FillEnergy();
            PreferenceManager.decrementPlayerCoins(Constants.ENERGY_REFILL_COST);
            reloadCash();
            OnEnergyRefillCanceled();
            Methods.playSound(energyRefillSound);
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
        }
        else
            if (PreferenceManager.getPlayerCoins() < Constants.ENERGY_REFILL_COST)
            {
                // If coins are short, the store's in-app panel opens and the energy panel closes,
                // so isEnergyView doesn't stay set behind it.
                this.StorePrefab.GetComponent<NewStoreScript>().ShowInAppPanel(true);
                OnEnergyRefillCanceled();
            }
    }

    void OnEnergyRefillCanceled()
    {
        isEnergyView = false;
        Energy.MoveToPostion(1);
    }

    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        // The rating prompt is checked only after the level-up panel has left the screen. It
        // appears at XP levels 2 and 5 if the player hasn't rated yet, and it keeps input blocked
        // until one of the RateUs choices is made.
        LevelUp.MoveToPostion(1, false, 0, () =>
        {
            if (!PreferenceManager.HasRatedUs)
                if (PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0);
                    SetIgnoreInput(true);
                }
        });
    }
    void ShowLevelUpScreen(int level)
    {
        SetIgnoreInput(true);
        levelUpScreenVal.text = "" + level;
        LevelUp.MoveToPostion(0);
        Methods.playSound(levelUpSound);
    }

    void RateUsYES()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.escapehighschool");
    }

    /// <summary>
    /// Declining counts as rated, just like accepting, so the prompt is never offered again.
    /// </summary>
    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    /// <summary>
    /// HasRatedUs stays unset here, so the prompt comes back at the next qualifying level.
    /// </summary>
    void RateUsLATER()
    {
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    IEnumerator attackCoroutine()
    {
        OnAttackStart();
        yield return new WaitForSeconds(1f);
        OnAttackEnd();
    }

    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
    }

    /// <summary>
    /// AttackVal is set back to 0 so the next attack starts from a clean animator parameter.
    /// </summary>
    public void OnAttackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    public void animatemode()
    {
        ModeObj.SetActive(true);
    }

    public void OnLeaderboardPressed()
    {
        hideTapdaqAd();
        PlayServicesManager.ShowLeaderboard();
    }

    #endregion

    #endregion
}
