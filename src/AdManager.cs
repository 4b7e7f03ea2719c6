using UnityEngine;
using System;
using GoogleMobileAds.Api;


public class AdManager
{
    public const string AD_COUNT_PREFERENCE = "AD_COUNT_PREFERENCE";
    public static int AD_COUNT_SESSION = 0;
    public static int AD_COUNT { get { return PlayerPrefs.GetInt(AdManager.AD_COUNT_PREFERENCE, 0); } set { PlayerPrefs.SetInt(AdManager.AD_COUNT_PREFERENCE, value); } }
    public const int SKIP_AD_TILL = 0;

    #region VARIABLES_PUBLIC

    public const string TAPJOY_APP_SECRET_KEY = "TAPJOY_APP_SECRET_KEY";
    public const string TAPJOY_APP_ID = "TAPJOY_APP_ID";
    public const string TAPJOY_RECONNECT_ID = "TAPJOY_RECONNECT_ID";
    public static bool TAPJOY_INIT;

    public const string CB_APPID = "CHARTBOOST_APP_ID";
    public const string CB_APPSIGNATURE = "CHARTBOOST_APP_SIGNATURE";

    public const string AdMob_BannerAd = "ADMOB_BANNER_AD_UNIT_ID";
    public const string AdMob_AllInterstitial = "ADMOB_INTERSTITIAL_AD_UNIT_ID";

    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_LEVEL_SELECT = "level_select";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_LEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    public const string PH_MAINMENU = "main_menu";
    public const string PH_INAPPOPEN = "iap_open";

    public const int P_ANDROID = 0;
    public const int P_AMAZON = 1;
    public const int PLATFORM = P_ANDROID;

    #region MopubAds
    public const string MP_BannerAd = "MOPUB_BANNER_AD_UNIT_ID";
    public const string MP_AllInterstitial = "MOPUB_INTERSTITIAL_AD_UNIT_ID";
    public const string MP_VIDEO = "MOPUB_VIDEO_AD_UNIT_ID";
    #endregion

    public static BannerView bannerView;
    public static InterstitialAd interstitial;
    #endregion

    #region API_PUBLIC
    public static void RequestAdMobInterstitial()
    {
        if (PreferenceManager.AdsRemoved) return;
        interstitial = new InterstitialAd(AdMob_AllInterstitial);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        Debug.Log("RequestAdMobInterstitial");
    }

    public static void ShowAdmobInterstitial()
    {
        if (PreferenceManager.AdsRemoved) return;
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.AdClosed += (object sender, EventArgs e) => {
                RequestAdMobInterstitial();
            };
            interstitial.Show();
            Debug.Log("ShowAdmonInterstitial");
        }
        else
            RequestAdMobInterstitial();
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLeftApplication event received");
    }

    #region HandleInterstitialEvents
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }
    #endregion

    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }

    public static void ShowPHContent(string tag)
    {
        if (PreferenceManager.AdsRemoved) return;
    }


    #region MoPub

    static void LoadMopubInterstitial()
    {
#if UNITY_ANDROID
        Debug.Log("AD_LOG: ADManager.LoadMopubInterstitial");
        if (PreferenceManager.AdsRemoved) return;
        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.AD_LOADED && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.AD_LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(AdManager.MP_AllInterstitial);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.AD_LOADING;
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
#endif
    }

    static void LoadMopubVideo()
    {
#if UNITY_ANDROID
        Debug.Log("AD_LOG: ADManager.LoadMopubVideo");
        if (PreferenceManager.AdsRemoved) return;
        if (MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.AD_LOADED && MoPubManager.INTERSTITIAL_AD_STATE != MoPubManager.INTERSTITIAL_STATES.AD_LOADING)
        {
            Debug.Log("AD_LOG: Loading Interstitial. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
            MoPub.requestInterstitialAd(AdManager.MP_VIDEO);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.AD_LOADING;
        }
        else
        {
            Debug.Log("AD_LOG: Interstitial is already laoded. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
#endif
    }

    static void ShowMopubINTERSTITIAL()
    {
#if UNITY_ANDROID
        Debug.Log("AD_LOG: ADManager.ShowMopubContent");
        if (PreferenceManager.AdsRemoved) return;

        Debug.Log("AD_LOG: Mopub full show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.AD_LOADED)
        {
            MoPub.showInterstitialAd(AdManager.MP_AllInterstitial);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.AD_SHOWN;
        }
        else
        {
            Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
#endif
    }

    static void ShowMopubVideo()
    {
#if UNITY_ANDROID
        Debug.Log("AD_LOG: ADManager.ShowMopubContent");
        if (PreferenceManager.AdsRemoved) return;

        Debug.Log("AD_LOG: Mopub video show");
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.AD_LOADED)
        {
            MoPub.showInterstitialAd(AdManager.MP_VIDEO);
            MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.AD_SHOWN;
        }
        else
        {
            Debug.Log("AD_LOG: Ad is not ready. Ad State: " + MoPubManager.INTERSTITIAL_AD_STATE);
        }
#endif
    }

    public static void ShowMopub()
    {
        if (AD_COUNT > 0)
        {
            if (AD_COUNT % 3 == 0)
            {
                Debug.Log("AD_LOG: ADManager.ShowMopubVideo");
                ShowMopubVideo();
            }
            else
            {
                Debug.Log("AD_LOG: ADManager.ShowMopubInterstitial");
                ShowMopubINTERSTITIAL();
            }
        }
    }

    public static void LoadMopub()
    {
        Debug.Log("AD_LOG: ADManager.LoadMopub");
        AD_COUNT++;
        if (AD_COUNT > 0)
        {
            if (AD_COUNT % 3 == 0)
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubVideo");
                LoadMopubVideo();
            }
            else
            {
                Debug.Log("AD_LOG: ADManager.LoadMopub -> LoadMopubInterstitial");
                LoadMopubInterstitial();
            }
        }
    }
    #endregion
    #endregion
}
