/*
 * Passes app pause and resume to an Android Java class through JNI. On pause, if notifications are
 * on and the energy manager is initialized, AppExit sends the remaining energy time in
 * milliseconds to the static appExit method. On start and on resume, AppResume calls StopService
 * instead. The object survives scene loads.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {
	
	public static AndroidJavaObject fuelPushServiceApi;
		
		
	// Use this for initialization
	void Start () {
	 	DontDestroyOnLoad(gameObject);
		AndroidJNI.AttachCurrentThread();
		// Start reaches AppResume through the object tagged FuelServiceManager, so such an object
		// must exist when this starts.
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	
	}
	
	// Update is called once per frame
	void Update () {
				
	}
	
	public void AppExit(int timeToNotify)
	{	
		
		// A remaining time of zero or less, for example 0 ms, is sent as -2000 rather than as
		// zero.
		if(timeToNotify <=0)
		{
			timeToNotify = -2000;
		}
		
		int mcdTime = -2;
		if(mcdTime <=0)
		{
			mcdTime = -2;
		}

		int dailyTime = (int)Constants.DailyTimer;
		if(dailyTime <=0)
		{
			dailyTime = -2;
		}
			
		int weeklyTime = (int)Constants.WeeklyTimer;
		if(weeklyTime <=0)
		{
			weeklyTime = -2;
		}
			
		int monthlyTime = (int)Constants.MonthlyTimer;
		if(monthlyTime <=0)
		{
			monthlyTime = -2;
		}

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaClass fuelPushManager = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity"))
				{
					fuelPushManager.CallStatic("appExit",timeToNotify,172800,-100,-100,-100,-100);
				}
			}
		}
		
	}
	public void AppResume()
	{		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaClass fuelPushManager = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity"))
				{
					fuelPushManager.CallStatic("StopService");
				}
			}
		}
	}

	void OnApplicationPause(bool pauseStatus) 
	{
		if (pauseStatus == true) 
		{
			if(PreferenceManager.getNotificationStatus() == true && EnergyManager.isInitalized()==true)
			{
				// Seconds become whole milliseconds by truncation; RemainingSeconds 90.5 becomes
				// 90500.
				AppExit((int)(EnergyManager.RemainingSeconds * 1000));
			}
		}
		else
		{
			print("OnApplicationResume");
			AppResume();
		}
	}
}
