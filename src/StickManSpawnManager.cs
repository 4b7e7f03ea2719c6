/*
 * Builds a level when the scene starts, using a StickManSpawnDef asset loaded from Resources.
 * Start resets shared Constants flags and then starts one of two coroutines, chosen by game mode.
 * The survival path loads one fixed asset. The escape/riot path loads the asset for the selected
 * level, then spawns enemies, hurdles, kids, security devices, the friend and the wife. Both paths
 * then call SetPositions to place the player and the pickups, and wait one fixed update before
 * enabling the player's NavMeshAgent. Spawned enemies, kids and wife are kept in lists so that
 * EnableEnemiesAndKids can switch their controllers on later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class StickManSpawnManager : MonoBehaviour
{
	public GameObject SecondCamera;
	public GameObject CCTVCamera;
	public GameObject Sniper;
	public GameObject SearchLight;
	public GameObject LaserFence;
	public GameObject ElectricFence;
	public GameObject InvisibleLaserFence;
	/// <summary>
	/// Scene hint objects. SetPositions overwrites entry i from entry i of the def's PopUpDes, so
	/// this array needs at least as many entries as the def has.
	/// </summary>
	public HintDesc[] PopUpDes;
	/// <summary>
	/// Indexed by each enemy position's prefabID, so every prefabID used in a def must be a valid
	/// index here.
	/// </summary>
	public GameObject[] enemyPrefabs;
	//Hurdles prefab  
	public GameObject[] hurdlesPrefabs;
	/// <summary>
	/// Indexed by each kid position's prefabID.
	/// </summary>
	public GameObject[] kidsPrefabs;
	public GameObject friendPrefab;
	public GameObject wifePrefab;
	public HudScript HUDscript;
	
	/// <summary>
	/// The level definition that every spawning method reads. The coroutines replace it with a
	/// loaded asset before anything reads it, so SetPositions must not run before that load.
	/// </summary>
	public StickManSpawnDef def;
	public GameObject escapeCheckPoint;
	public GameObject guidingArrow;
	public string missionstring;
	/// <summary>
	/// Filled by spawnEnemies and walked by EnableEnemiesAndKids.
	/// </summary>
	private List<GameObject> enemyObjects = new List<GameObject>();
	/// <summary>
	/// Filled by spawnkids; its follow_player components are enabled in EnableEnemiesAndKids.
	/// </summary>
	private List<GameObject> KidObjects = new List<GameObject>();
	/// <summary>
	/// Holds at most one wife per spawn pass, added by SetWifePosition.
	/// </summary>
	private List<GameObject> WifeObjects = new List<GameObject>();
	/// <summary>
	/// Read only when isDevMode is true. It then replaces Constants.Selected_Level before the
	/// escape coroutine builds the asset path.
	/// </summary>
	public int selectedLevel = 1;
	public bool isDevMode = false;

	//additional weapons

	public GameObject Hammer;
	public GameObject Wrench;
	public GameObject Bat;
	public GameObject Knife;
	//Game complete 
	public GameObject GameComp;

	public GameObject KeyPrefab;
	public GameObject firstAidPrefab;
	public GameObject foodItemPrefab;
	public GameObject WrongKeyPrefab;
	public GameObject Lever;
	public GameObject TelePort;
	public GameObject PlayerCamera;
	public GameObject TextMeshOnWall;
	public GameObject computerRoom;
	public GameObject GasCylinder;
	public GameObject TimeBomb;
	public GameObject Diamond;
	public GameObject Card;
	public GameObject safeArea;
	

	// Use this for initialization
	void Start ()
	{
		// Constants is used through its type name, so these flags are static and outlive a scene
		// reload. They are reset here so that values from the previous level do not leak into this
		// one.
		Constants.AttackEnabled = true;
		Constants.GuardKeyLevel = false;
		Constants.KeyEquipped = false;
		Constants.enemieskilledinSession = 0;
		Constants.CardEquiped = false;
		Constants.firsttimedoorunlocked = false;
		Constants.shouldRotateCamera = false; //to rotate camera in general case.
		if(isDevMode){
			Constants.Selected_Level = selectedLevel;
		}
		Constants.ColorChangedVariable = true;
		Constants.InDoorCollider = false;
		// Starts each level with 3 file cuts available.
		Constants.FileCutRemains = 3;
		// The coroutines are started by name, so renaming either method would break this call
		// without a compile error.
		if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) 
			StartCoroutine ("Survival");
		else
			StartCoroutine ("EscapeAndRiotLevels");
		
		
	}

	/// <summary>
	/// Copies the def's camera angle into Constants and allows camera rotation only on non-escape
	/// levels. It then asks the main camera's CameraSecondOption to apply both values, so the
	/// MainCamera-tagged object must carry that component.
	/// </summary>
	private void setCamAngle(StickManSpawnDef def){
		Constants.SelectedCamAngle = def.CameraAngle;
		Constants.shouldRotateCamera = !def.isEscapeLevel;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraSecondOption> ().setCamAngle ();
	}

	
	//Wife On Position	
	private void SetWifePosition()
	{
		// Spawns only when both the def's wife marker and the prefab are set. The wife copies the
		// marker's pose and the def's escape-level flag, and is recorded so that its Civilian
		// component can be enabled later.
		if (def.wifePosition && wifePrefab) {
			GameObject wife= (GameObject)Instantiate (wifePrefab);
			wife.transform.position = def.wifePosition.transform.position;
			wife.transform.rotation = def.wifePosition.transform.rotation;
			wife.GetComponent<Civilian> ().isEscapeLevel = def.isEscapeLevel;
			WifeObjects.Add (wife);
		}
	}


   //Friend on position
	private void SetFriendPosition()
	{
		// Unlike the wife, the friend is not added to any list, so EnableEnemiesAndKids never
		// touches it.
		if (def.friendPosition && friendPrefab) {
			GameObject friend=(GameObject)Instantiate (friendPrefab);
			friend.transform.position = def.friendPosition.transform.position;
			friend.transform.rotation = def.friendPosition.transform.rotation;
		}
	}

	/// <summary>
	/// Loads the single survival definition, applies its camera and mission text, and starts
	/// SurvivalSpawning by name. It does not call spawnEnemies, so the tracking lists stay empty on
	/// this path.
	/// </summary>
	IEnumerator Survival(){
		def = Resources.Load("LevelDetails/SurvivalLevel",typeof(StickManSpawnDef)) as StickManSpawnDef;
		
		setCamAngle(def);

		HUDscript.setMissionDetailText (def.levelDescription.ToString());
        StartCoroutine("SurvivalSpawning");
		SetPositions ();
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		// The player is moved by transform inside SetPositions. The agent is enabled only after
		// that move and after one physics step has passed.
		yield return new WaitForFixedUpdate ();
		player.GetComponentInChildren<UnityEngine.NavMeshAgent> ().enabled = true;
	}
	


	/// <summary>
	/// Copies level settings into Constants and the HUD, places the player, and fills the hint
	/// objects. Each optional item is instantiated only when its marker is set in the def. It is
	/// public and reads def directly, so def must already be loaded.
	/// </summary>
	public void SetPositions(){
		Constants.finalroom = def.finalDestRoomNo;
		HUDscript.timeToComplete = def.levelDuration;
		Constants.Password = def.password;
		Constants.GuardKeyLevel = def.GuardKeyLevel;
		if(def.ElectricFenceLevel && this.ElectricFence != null)
		{
			Instantiate (this.ElectricFence);

		}
		// This branch has an empty body, so PlayerCamPos has no effect here.
		if(def.PlayerCamPos!=null)
		{
			
			
		}

		//here setting the popup hints
		if(def.PopUpDes!=null)
		{
			// Loops over the def's hints, not over the scene array, so a def with more hints than
			// PopUpDes holds throws an index error.
			for(int i=0;i<def.PopUpDes.Length;i++)
			{
				PopUpDes[i].GetComponent<HintDesc> ().IsAcTive = true;
				PopUpDes [i].gameObject.transform.position = def.PopUpDes[i].gameObject.transform.position;
				PopUpDes [i].gameObject.transform.rotation = def.PopUpDes[i].gameObject.transform.rotation;
				PopUpDes[i].desc= def.PopUpDes[i].desc;
				PopUpDes[i].EnemyKillTutorial1 = def.PopUpDes[i].EnemyKillTutorial1;
				PopUpDes[i].JumpHint = def.PopUpDes[i].JumpHint;
				PopUpDes[i].enemiesNeedtokilled = def.PopUpDes[i].enemiesNeedtokilled;
				
			}
		}

		// Requires an object tagged with TAG_PLAYER_POSITION and a non-null playerPosition in the
		// def.
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		player.transform.position = def.playerPosition.position;
		player.transform.rotation = def.playerPosition.rotation;
			

		// Requires a PlayerTank-tagged object that carries StickManEscape.
		GameObject player_tank = GameObject.FindGameObjectWithTag ("PlayerTank");
		player_tank.GetComponent<StickManEscape> ().level_complete_all_enemies_killed = def.level_complete_all_enemies_killed;

		// Counts the def's enemy markers. This runs on the survival path as well, even though that
		// path does not go through spawnEnemies.
		Constants.totalEnemies = def.positions.Length;

		// Escape levels move the checkpoint to the def's marker and give it the reward type. Every
		// other level hides the checkpoint instead.
		if(def.isEscapeLevel){
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
			escapeCheckPoint.GetComponent<EnableEscapeCheckPointType> ().CheckPointType = def.RewardType;
		}else{
			escapeCheckPoint.SetActive(false);
		}

	     
		//settings for new weapons.

		if (def.HammerPos) {
			GameObject hammer=(GameObject)Instantiate (Hammer);
			hammer.transform.position = def.HammerPos.position;
			hammer.transform.rotation = def.HammerPos.rotation;
		}

		if (def.WrenchPos) {
			GameObject wrench=(GameObject)Instantiate (Wrench);
			wrench.transform.position = def.WrenchPos.position;
			wrench.transform.rotation = def.WrenchPos.rotation;
		}

		// Bat and knife are raised 1 unit above their markers. For example, a marker at y 0.5 puts
		// the weapon at y 1.5.
		if (def.Bat) {
			GameObject bat=(GameObject)Instantiate (Bat);
			bat.transform.position = def.Bat.position;
			bat.transform.rotation = def.Bat.rotation;
            bat.transform.position = new Vector3(bat.transform.position.x, bat.transform.position.y + 1.0f, bat.transform.position.z);
        }

		if (def.KnifePos) {
			GameObject knife=(GameObject)Instantiate (Knife);
			knife.transform.position = def.KnifePos.position;
			knife.transform.rotation = def.KnifePos.rotation;
            knife.transform.position = new Vector3(knife.transform.position.x, knife.transform.position.y + 1.0f, knife.transform.position.z);
        }


		//Game complete positions

		if (def.GameCompleteObject) {
			GameObject GameComplete=(GameObject)Instantiate (GameComp);
			GameComplete.transform.position = def.GameCompleteObject.position;
			GameComplete.transform.rotation = def.GameCompleteObject.rotation;
		}


		if (def.Key) {
			GameObject Key1=(GameObject)Instantiate (KeyPrefab);
			Key1.transform.position = def.Key.position;
			Key1.transform.rotation = def.Key.rotation;
		}

		if (def.firstAid) {
			GameObject firstaid=(GameObject)Instantiate (firstAidPrefab);
			firstaid.transform.position = def.firstAid.position;
			firstaid.transform.rotation = def.firstAid.rotation;
		}

		if (def.foodItem) {
			GameObject fooditem=(GameObject)Instantiate (foodItemPrefab);
			fooditem.transform.position = def.foodItem.position;
			fooditem.transform.rotation = def.foodItem.rotation;
		}

		// Places one wrong-key copy per marker, so a level can hold any number of decoys.
		if (def.WrongKey != null) {
			foreach (Transform pos in def.WrongKey) {
				GameObject wrongKey=(GameObject)Instantiate (WrongKeyPrefab);
				wrongKey.transform.position = pos.position;
				wrongKey.transform.rotation = pos.rotation;
			}

		}

		if(def.Lever)
		{
			GameObject lever=(GameObject)Instantiate (Lever);
			lever.transform.position = def.Lever.position;
			lever.transform.rotation = def.Lever.rotation;
		}

		if(def.TelePort)
		{
			GameObject telePort=(GameObject)Instantiate (TelePort);
			telePort.transform.position = def.TelePort.position;
			telePort.transform.rotation = def.TelePort.rotation;
		}

		if(def.CardPosition)
		{
			GameObject card=(GameObject)Instantiate (Card);
			card.transform.position = def.CardPosition.position;
			card.transform.rotation = def.CardPosition.rotation;
		}

		// Instantiated without a position, so it keeps the pose stored in the asset itself.
		if (def.TutorialColliderObj) {
			Instantiate (def.TutorialColliderObj);
		}

		// The computer room, gas cylinder, second camera, time bomb and diamond below sit inside
		// this check. They are placed only when the def's TextOnWall is non-null.
		if(def.TextOnWall!=null)
		{
			// Each entry supplies pose, text and font size for a fresh TextMesh copy.
			for(int i=0;i<def.TextOnWall.Length;i++)
			{
				GameObject textOnWall=(GameObject)Instantiate (TextMeshOnWall);
				textOnWall.gameObject.transform.position = def.TextOnWall[i].gameObject.transform.position;
				textOnWall.gameObject.transform.rotation = def.TextOnWall[i].gameObject.transform.rotation;
				textOnWall.GetComponent<TextMesh> ().text = def.TextOnWall[i].text;
				textOnWall.GetComponent<TextMesh> ().fontSize = def.TextOnWall[i].fontSize;
			}
			//for computer room
			if(def.ComputerRoomPos!=null)
			{
				GameObject computer=(GameObject)Instantiate (computerRoom);
				computer.transform.position = def.ComputerRoomPos.position;
				computer.transform.rotation = def.ComputerRoomPos.rotation;
			}


			//for gas cylinder
			if(def.GasCylinder!=null)
			{
				GameObject gas=(GameObject)Instantiate (GasCylinder);
				gas.transform.position = def.GasCylinder.position;
				gas.transform.rotation = def.GasCylinder.rotation;
			}

			//for second camera
			if(def.SecondCameraPos!=null)
			{
				// The second camera is an existing scene object, so it is moved rather than
				// instantiated.
				SecondCamera.transform.position = def.SecondCameraPos.position;
				SecondCamera.transform.rotation = def.SecondCameraPos.rotation;
			}

			//for time bomb
			if (def.TimeBomb != null && TimeBomb) {
				GameObject timebomb=(GameObject)Instantiate (TimeBomb);
				timebomb.transform.position = def.TimeBomb.position;
				timebomb.transform.rotation = def.TimeBomb.rotation;
			}

			//for set diamond position

			if(def.DiamondPosition!=null)
			{
				GameObject diamond=(GameObject)Instantiate (Diamond);
				// Lifts the diamond 1.2 units above its marker. For example, a marker at y 0
				// places it at y 1.2.
				diamond.transform.position = def.DiamondPosition.position + new Vector3(0.0f, 1.2f, 0.0f);
				diamond.transform.rotation = def.DiamondPosition.rotation;
			}


		}
	}

	
	/// <summary>
	/// Logs the mission start to analytics, then loads the asset whose path includes the level
	/// number; level 4 reads LevelDetails_EscapePlan/Lvl4. Enemies, hurdles and kids spawn first,
	/// then the camera, the security devices, the mission text, the friend and the wife, and
	/// SetPositions runs last.
	/// </summary>
	IEnumerator EscapeAndRiotLevels(){
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":Start");
		
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" + Constants.Selected_Level, 0);
		
		
		def = Resources.Load("LevelDetails_EscapePlan/Lvl"+Constants.Selected_Level, typeof(StickManSpawnDef)) as StickManSpawnDef;
	
		spawnEnemies(enemyPrefabs);
		spawnhurdles(hurdlesPrefabs);

		//Spawning kids
		spawnkids(kidsPrefabs);


		setCamAngle(def);
		
		setCCTVCameras ();
		
		setSnipers ();
		
		setSearchLights ();
		
		setLaserFencePositions ();

		setInvisibleLaserFencePositions ();




        // Passes the description through ResolveTextSize with 25 before handing it to the HUD. The
        // result is also kept in missionstring.
        missionstring= Constants.ResolveTextSize( def.levelDescription.ToString(), 25);
        HUDscript.setMissionDetailText(missionstring);
		SetFriendPosition ();
		SetWifePosition ();
		
		
		SetPositions ();
		
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		yield return new WaitForFixedUpdate ();
		player.GetComponentInChildren<UnityEngine.NavMeshAgent> ().enabled = true;
	}
	//spwan cctv cameras
	
	private void setCCTVCameras(){
		// Each device type is skipped when either the def's marker list or the prefab is missing.
		// Otherwise one copy is placed at each marker's position and rotation.
		if (def.CameraPositions != null && CCTVCamera != null) {
			foreach (Transform pos in def.CameraPositions) {
				Instantiate(CCTVCamera, pos.position,pos.rotation);
			}
		}
	}
	//spawan Snipers
	private void setSnipers(){
		if (def.SniperPositions != null && Sniper != null) {
			foreach (Transform pos in def.SniperPositions) {
				Instantiate(Sniper, pos.position,pos.rotation);
			}
		}
	}
	//Search Light
	private void setSearchLights(){
		if (def.SearchLightPositions != null && SearchLight != null) {
			foreach (Transform pos in def.SearchLightPositions) {
				Instantiate(SearchLight, pos.position,pos.rotation);
			}
		}
	}

	//Laser Fence
	private void setLaserFencePositions(){
		// Unlike the other device methods, this one checks only the marker array and not the
		// prefab.
		if (def.LaserPositions != null) {
			for (int i=0;i<def.LaserPositions.Length;i++) {
				Instantiate (LaserFence, def.LaserPositions[i].position, def.LaserPositions[i].rotation);
			}
		}
	}

	//Invisible Laser Fence
	private void setInvisibleLaserFencePositions(){
		if (def.InvisibleLaserPositions != null) {
			for (int i=0;i<def.InvisibleLaserPositions.Length;i++) {
				// Each invisible laser copies its marker's scale, and copies the marker's blink on
				// and off times when the spawned copy has DoneLaserBlinking. In that case the
				// marker must also carry DoneLaserBlinking.
				GameObject invLaser=(GameObject)Instantiate (InvisibleLaserFence, def.InvisibleLaserPositions [i].position, def.InvisibleLaserPositions [i].rotation);
			
				invLaser.transform.localScale = new Vector3 (def.InvisibleLaserPositions [i].localScale.x, def.InvisibleLaserPositions [i].localScale.y, def.InvisibleLaserPositions [i].localScale.z);

				if (invLaser.GetComponent<DoneLaserBlinking> () != null) {
					invLaser.GetComponent<DoneLaserBlinking> ().offTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					invLaser.GetComponent<DoneLaserBlinking> ().onTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().onTime;
				}
			}
		}
	}
	
	//spawnin enemies according to defination
	private void spawnEnemies (GameObject[] enemyPrefabList) {
		// def.positions is read without a null check. Each spawned enemy must carry
		// AttackAnimationEventReciever, HealthController and AIController, because these are used
		// without checks. The marker's damage value feeds both the melee weapon and bullet_damage.
		for (int i=0;i<def.positions.Length;i++) {
			GameObject enemy=(GameObject)Instantiate (enemyPrefabList[def.positions [i].prefabID]);
			enemy.transform.position = def.positions [i].transform.position;
			enemy.transform.rotation = def.positions [i].transform.rotation;
			enemy.GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = def.positions [i].damage;
			HealthController hc= enemy.GetComponent<HealthController> ();
			hc.health = def.positions [i].health;
			hc.dropType = def.positions [i].dropType;
			hc.dropValue = def.positions [i].dropValue;


			//Code to set target for enemies
			if (def.Target_Tag != string.Empty) {
				enemy.GetComponent<AIController> ().PrimaryTarget_Tag = def.Target_Tag;

			}
			enemy.GetComponent<AIController> ().runThreshold = def.positions [i].runThreshold;
            enemy.GetComponent<AIController>().have_key = def.positions[i].have_key;
            enemy.GetComponent<AIController>().have_card = def.positions[i].have_card;
			enemy.GetComponent<AIController>().have_Gun = def.positions[i].have_gun;
			enemy.GetComponent<AIController> ().Droping_Uniform = def.positions [i].dropUniform;
			enemy.GetComponent<AIController> ().bullet_damage = def.positions [i].damage;
			
			// Alert behaviour is added at run time and hooked to this enemy's health controller.
			// It also receives the marker's IDs, guard list, reporting flag and target cell.
			if (def.positions [i].hasAlertAI == true) {
				GuardAlertbyPrisonerAI guardAlert= enemy.AddComponent<GuardAlertbyPrisonerAI> ();
				guardAlert.SetupHitCallBack (hc);
				guardAlert.id = def.positions [i].aiID;
				guardAlert.guardIDs = def.positions[i].guardsIDs;
				guardAlert.shouldReportGuard=def.positions[i].canReportToGuards;
				guardAlert.targetCellposition=def.positions[i].targetCellposition;

			}
			AIController ai= enemy.GetComponent<AIController> ();
			if (ai) {
				ai.ActivateAfter = def.positions [i].ActivateAfter;
			}
						
			
			// Angry standing markers set the IsAngry animator flag, so the prefab's Animator needs
			// that parameter.
			if (def.positions[i].type == LevelPositionData.PositionType.STANDINGANGRY) {
				enemy.GetComponent<Animator> ().SetBool ("IsAngry", true);
			}

			// Patrol points come from a PetrolPositions component on the marker. They are copied
			// only when the list is non-empty and the enemy has EnemyPetrol.
			if (def.positions [i].gameObject.GetComponent<PetrolPositions> () != null) {
				Transform[] points = def.positions [i].gameObject.GetComponent<PetrolPositions> ().PetrolPositionsList;
				if (points != null && points.Length > 0 && enemy.GetComponent<EnemyPetrol> () != null) {
					enemy.GetComponent<EnemyPetrol> ().points = points;
				}
			}
			enemyObjects.Add (enemy);
			
		}
	}
    /// <summary>
    /// Spaawn Hurdles
    /// </summary>
    /// <param name="hurdlesPrefabsList"></param>
    private void spawnhurdles(GameObject[] hurdlesPrefabsList)
    {
        // prefabID picks both the prefab and the set of components to configure. IDs 0, 1, 2, 3,
        // 5, 6 and 7 have branches; any other valid ID gets only position and rotation.
        // hurdle_positions is read without a null check.
        for (int i = 0; i < def.hurdle_positions.Length; i++)
        {
            GameObject hurdle = (GameObject)Instantiate(hurdlesPrefabsList[def.hurdle_positions[i].prefabID]);
            hurdle.transform.position = def.hurdle_positions[i].transform.position;
            hurdle.transform.rotation = def.hurdle_positions[i].transform.rotation;

            // ID 0 uses Float_range both for the spikes' range and for the child tile's value,
            // while IDs 5 and 7 feed the tile from Tile_movement.
            if (def.hurdle_positions[i].prefabID == 0)//tile Revolver
            {
                hurdle.GetComponent<rotate_revolving_spikes>().float_range= def.hurdle_positions[i].Float_range;
                hurdle.GetComponent<rotate_revolving_spikes>().is_anti_clock_wise = def.hurdle_positions[i].is_anti_clock_wise;
                hurdle.GetComponent<rotate_revolving_spikes>().is_around_x_axis = def.hurdle_positions[i].is_around_x_axis;
				hurdle.GetComponent<rotate_revolving_spikes>().damage_cost= def.hurdle_positions[i].Damage_cost;
				TileMovement tile= hurdle.GetComponentInChildren<TileMovement> ();
				tile.Xaxis= def.hurdle_positions[i].is_around_x_axis;
				tile.value= def.hurdle_positions[i].Float_range;
				tile.is_floating = def.hurdle_positions[i].is_floating_tile;
				tile.is_misc = def.hurdle_positions[i].is_misc;
				tile.floating_speed= def.hurdle_positions[i].floating_speed;
            }
            else if (def.hurdle_positions[i].prefabID == 1)//spike tile
            {
                // Every spike_tiles child gets the same timings, so one marker configures a whole
                // group.
                spike_tiles[] all_spikes= hurdle.GetComponentsInChildren<spike_tiles>();
                foreach(spike_tiles spike in all_spikes)
                {
                    spike.tween_value_up = def.hurdle_positions[i].Twean_value_up;
                    spike.tween_value_down = def.hurdle_positions[i].Twean_value_down;
                    spike.up_time = def.hurdle_positions[i].spike_up_time;
                    spike.down_time = def.hurdle_positions[i].spike_down_time;
					spike.damage_cost= def.hurdle_positions[i].Damage_cost;
                }
            }
            else if (def.hurdle_positions[i].prefabID == 2) //pendulum ball
            {
                // ID 2 copies the marker's scale, and the pendulum settings go to the root
                // object's component.
                hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
                hurdle.GetComponent<pendulum_oscilation>().angle = def.hurdle_positions[i].spikes_ball_angle;
                hurdle.GetComponent<pendulum_oscilation>().speed = def.hurdle_positions[i].spikes_ball_speed;
				hurdle.GetComponent<pendulum_oscilation>().damage_cost= def.hurdle_positions[i].Damage_cost;
				hurdle.GetComponent<pendulum_oscilation>().is_around_x_axis= def.hurdle_positions[i].is_around_x_axis;
            }
            else if(def.hurdle_positions[i].prefabID==3)//danda gun
            {
                // Every dragon_head child shares the marker's damage, flame timings and range.
                dragon_head[] allFire = hurdle.GetComponentsInChildren<dragon_head>();
                foreach (dragon_head fire in allFire)
                {
                    fire.damage_cost = def.hurdle_positions[i].Damage_cost;
                    fire.flame_in_time = def.hurdle_positions[i].flame_in_time;
                    fire.flame_out_time = def.hurdle_positions[i].flame_out_time;
                    fire.fire_range = def.hurdle_positions[i].flame_range;
                }
            }
			else if(def.hurdle_positions[i].prefabID == 5) //rising tile
			{
				TileMovement tile= hurdle.GetComponentInChildren<TileMovement> ();
				tile.Xaxis= def.hurdle_positions[i].is_around_x_axis;
				tile.value= def.hurdle_positions[i].Tile_movement;
				tile.is_floating = def.hurdle_positions[i].is_floating_tile;
				tile.is_misc = def.hurdle_positions[i].is_misc;
				tile.floating_speed= def.hurdle_positions[i].floating_speed;
			}
			else if(def.hurdle_positions[i].prefabID == 6)//pendulum ball
            {
				// ID 6 applies the same swing settings to every pendulum_oscilation in the
				// children, rather than only the root.
				pendulum_oscilation[] pendulum_parts = hurdle.GetComponentsInChildren<pendulum_oscilation>();
                hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
				foreach (pendulum_oscilation ball in pendulum_parts) {
					ball.angle = def.hurdle_positions[i].spikes_ball_angle;
					ball.speed = def.hurdle_positions[i].spikes_ball_speed;
					ball.damage_cost = def.hurdle_positions[i].Damage_cost;
					ball.is_around_x_axis = def.hurdle_positions[i].is_around_x_axis;
				}
            }
		else if(def.hurdle_positions[i].prefabID == 7) //drop tile
			{
				TileMovement tile= hurdle.GetComponentInChildren<TileMovement> ();
				tile.Xaxis= def.hurdle_positions[i].is_around_x_axis;
				tile.value= def.hurdle_positions[i].Tile_movement;
				tile.is_floating = def.hurdle_positions[i].is_floating_tile;
				tile.is_misc = def.hurdle_positions[i].is_misc;
				tile.floating_speed= def.hurdle_positions[i].floating_speed;
				// Drop tiles also need drop_tiles on the root; it is given the drop and destroy
				// times.
				drop_tiles drop_obj= hurdle.GetComponent<drop_tiles> ();
				drop_obj.drop_time = def.hurdle_positions [i].tile_drop_time;
				drop_obj.destroy_time= def.hurdle_positions [i].tile_destroy_time;
			}
			
        }
    }
    /// <summary>
    ///spawn kids
    /// </summary>
    /// <param name="kidsPrefabsList"></param>
    private void spawnkids (GameObject[] kidsPrefabsList) {
		// Unlike spawnEnemies and spawnhurdles, this null-checks the marker array, so a def
		// without kids spawns none. Each kid needs follow_player.
		if(def.kids_positions!=null)
        for (int i = 0; i < def.kids_positions.Length; i++) {
            GameObject kid = (GameObject)Instantiate(kidsPrefabsList[def.kids_positions[i].prefabID]);
            kid.transform.position = def.kids_positions[i].transform.position;
            kid.transform.rotation = def.kids_positions[i].transform.rotation;
			kid.GetComponent<follow_player> ().is_follow_player = def.kids_positions [i].is_follow_player;
            KidObjects.Add(kid);

            }
    }
    //enable enemies on alert
    public void EnableEnemiesAndKids(){
		// Enables the controllers on everything recorded during spawning. On the survival path the
		// enemy and kid lists stay empty, so this only reaches a wife spawned through
		// SetWifePosition.
		foreach (GameObject enemy in enemyObjects) {
			enemy.GetComponent<AIController> ().enabled = true;
		}
		foreach (GameObject kid in KidObjects) {
			kid.GetComponent<follow_player> ().enabled = true;
		}
		foreach (GameObject enemy in WifeObjects) {
			enemy.GetComponent<Civilian> ().enabled = true;
		}
	}

}
