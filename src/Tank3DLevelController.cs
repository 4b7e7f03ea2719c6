/*
 * Tracks one tank level. Start applies the music preference, marks the scene as gameplay, waits
 * one fixed update, and then counts objects under four tags. EnemyDied lowers the remaining count
 * and completes the level when it reaches zero. PlayerDied logs a failure and shows game over.
 */
using UnityEngine;
using System.Collections;

public class Tank3DLevelController : MonoBehaviour {
	
	
	[SerializeField]
	private HudScript hudscript;
	
	int enemyCount;
	int totalEnemies;
	GameObject music;
	HealthController playerHealthController;
	
	public int TotalEnemies{
		get { return totalEnemies; }
	}

	IEnumerator Start () {
		
		
		music = GameObject.Find ("AudioSource");	
		if (PreferenceManager.getMusicStatus ()) {
			Methods.playMusic (music.GetComponent<AudioSource> ());		
		} else {
			Methods.stopMusic (music.GetComponent<AudioSource> ());		
		}
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		
		yield return new WaitForFixedUpdate ();
		
		playerHealthController = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController> ();
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		GameObject[] sams = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_SAM);
		GameObject[] AirAttack = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_AIRATTACK);
		GameObject[] LandTurret = GameObject.FindGameObjectsWithTag ("LandTurret");


		// Enemies and remaining count start at the sum of four tag groups.
		totalEnemies = enemyCount = enemies.Length + sams.Length + AirAttack.Length+LandTurret.Length;
		// With no tagged objects the count falls back to 3, so EnemyDied must be called three
		// times before the level completes.
		if (totalEnemies == 0) {
			totalEnemies = enemyCount = 3;
			
			if (enemies != null && enemies.Length == 0) {
				
			}
		}
		
		int tCash = 0;
		for (int i = 0; i < enemies.Length; i++) {
			
			
		}
		for (int i = 0; i < sams.Length; i++) {
			
		}
		for (int i = 0; i < AirAttack.Length; i++) {
			
		}
		for (int i = 0; i < LandTurret.Length; i++) {
			
		}
		print ("TOTAL XP: " + ((int)(tCash * 0.1f)));

		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.Return_Game_Mode () + "Mission" + Constants.Selected_Level.ToString () + ":Start");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" + Constants.Selected_Level, 0);
	}
	
	/// <summary>
	/// Equals the number of EnemyDied calls so far; for example, 5 total with 2 remaining gives 3.
	/// </summary>
	public int EnemiesEliminated{
		get { return totalEnemies-enemyCount; }
	}
	public int EnemiesCount
	{
		get { return this.totalEnemies; }
	}
	/// <summary>
	/// Works out to enemyCount, since total minus (total minus count) leaves count.
	/// </summary>
	public int RemainingEnemies(){
		return this.EnemiesCount - this.EnemiesEliminated;
	}
	void Update () {
	}
	void PlayerDied()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.Return_Game_Mode () + "Mission" + Constants.Selected_Level.ToString () + ":Fail");
		
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "Bank", "LevelFail", "Level" + Constants.Selected_Level, 0);

		hudscript.gameOver ();
	}
	void EnemyDied()
	{
		enemyCount--;
		
		// Uses at most zero, so every further call after the count reaches zero calls lvlComplete
		// again.
		if (enemyCount <= 0) {
			
			hudscript.lvlComplete(false);
		}
		
		// Logs the running kill total; for example, the third death appends 3.
		SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.Return_Game_Mode () + "Mission" + Constants.Selected_Level.ToString () + ":ShipDestroyed" +(totalEnemies-enemyCount));
	}
}
