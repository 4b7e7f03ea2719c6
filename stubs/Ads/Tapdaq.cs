// Stand-in for the Tapdaq ad plug-in and its callers: no ad is ever available or loaded; showing
// one is written to the log. Also the Upsight ad manager's type.
using UnityEngine;

public class TapdaqAd
{
	public delegate void OnAdClose();

	public bool isloaded;
}

public class TapdaqManager : MonoBehaviour
{
	public TapdaqAd PH2_Ad = new TapdaqAd();
	public bool isAdAvailable;

	public bool getIsMainMenuAdLoaded() { return false; }

	public void showMainMenu() { Debug.Log("Tapdaq: main menu ad asked for; none available"); }

	public void HideMainMenuAd() { }
}

public class TapdaqCaller : MonoBehaviour
{
	public delegate int GetCurrentLevel();

	public event GetCurrentLevel CurrentLevel;
}

public class ShowTapdaq : MonoBehaviour
{
	public delegate int GetCurrentLevel();

	public event GetCurrentLevel CurrentLevel;
	public event TapdaqAd.OnAdClose onAdClose;
	public TapdaqManager tapdaqManager;

	public void ShowTapDaqAd() { Debug.Log("Tapdaq: interstitial asked for; none loaded"); }
}

public class UpsightAdmanager : MonoBehaviour { }
