/*
 * Handles the player's trigger contacts in an escape level. The tag of each touched object decides
 * what happens: an item is picked up, the player takes damage, the alarm is raised, level state
 * changes or the level ends. Much of this state lives in static Constants fields (kills, key,
 * card, tile and door flags) so other scripts can read it. Timed sequences such as the teleport,
 * the search light capture, the alarm cooldown and the lever-driven fire removal run as coroutines
 * started from OnTriggerEnter. Methods.pauseGame pauses play; ResumeGame and
 * OnDetailScreenContinue, which this class never calls, resume it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class StickManEscape : MonoBehaviour {

	public TextMesh HealthPowerUp;
	public GameObject SecondCamera;
	public GameObject Level2playerJailPos;
	public GameObject Level2JailCameraPos;
	public GameObject Strangling_button;
	public GameObject BribeButton;
	public GameObject BribedEnemy;
	public SkinnedMeshRenderer PLayerMesh;
	public Material policemanmat;
	public AudioClip CollectSound;
	public AudioClip alarmSound;
	public AudioClip alarmSound2;
	public AudioClip ComputerOffSound;
	public TextMesh EquipedText;
	public GameObject HolyEffect;
	public AnimateTweenUsingPositionArray EquipPanel;
	public TextMesh text;
	public HintsSerialActivation CurrentHint;
	/// <summary>
	/// Read by cam_tutorial and ResumeGame, which enable the camera tutorial script while this is
	/// set and then clear it.
	/// </summary>
	bool CameraTutorial;
    public HudScript hud;
	public GameObject AttackButton,Bat,knife,BatButton,KeyButton,lightoffEffect;
	public Transform finalcheckpointposition;
	public GameObject FadeIn;
	public GameObject EscapeCheckPoint;
	public TextMesh finalroom;
	public GameObject CylinderIcon;
	public GameObject TimeBombIcon;
	public AnimateTweenUsingPositionArray SearchLightDetailPanel;
	/// <summary>
	/// When set in the inspector, Start launches a poll that stops the player animation once the
	/// session kills reach the level total.
	/// </summary>
	public bool level_complete_all_enemies_killed=false;
	
	public AnimateTweenUsingPositionArray PasswordPanel;

	IEnumerator Start()
	{
		if (level_complete_all_enemies_killed) 
		{
			// Started by name, so a StopCoroutine call with the same string can end it.
			StartCoroutine("level_complete_on_enemies_killed");
		}
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Checks once a second rather than every frame and only stops the animation; completing the
	/// level still goes through the escape checkpoint trigger, which uses the same kill test.
	/// </summary>
	IEnumerator level_complete_on_enemies_killed()
	{
		while(true)
		{
			if(Constants.enemieskilledinSession >= Constants.totalEnemies)
			{
				GetComponent<Controller3DExample>().StopPlayerAnim();
				break;
			}
			yield return new WaitForSeconds(1f);
		}
	}
	
	/// <summary>
	/// Unassigned clips are skipped; this assumes an AudioSource sits on the same object.
	/// </summary>
	private void playSound(AudioClip sound){
		
		if(sound!=null){
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound);		
		}
		
	}
	/// <summary>
	/// Guards the escape checkpoint so lvlComplete runs at most once for this instance.
	/// </summary>
	private bool firsttime = true;
	/// <summary>
	/// Stays true for the 7-second window of playSoundForAlarm, so repeated alarm contacts don't
	/// stack the main alarm clip.
	/// </summary>
	private bool isAlarmSoundPlaying = false;

	void Update(){
		
	}

	/// <summary>
	/// Parenting back to the player position on exit stops the player from being carried by a tile
	/// it has left.
	/// </summary>
	void OnTriggerExit(Collider collision) {
		// Cleared here and set in OnTriggerEnter, so the flag tracks whether the player is inside
		// a door trigger.
		if(collision.gameObject.tag == Constants.Door)
		{
			Constants.InDoorCollider = false;
		}
		if(collision.gameObject.tag.Equals("Tile"))
		{
			Constants.StandingOnTiles =false;
			// The player-position object is looked up by tag on every tile exit.
			transform.parent = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION).transform;
		}
	}
	/// <summary>
	/// Runs every physics step while overlapping, so the 0.05 lava damage is dealt per step. It is
	/// skipped while a tile contact has set StandingOnTiles.
	/// </summary>
	void OnTriggerStay(Collider collision) {
		if(collision.gameObject.tag.Equals("Lava") && Constants.StandingOnTiles==false)
		{
			gameObject.GetComponent<HealthController>().getHitWithDamage(0.05f, 0,false);
		}
		
		if(collision.gameObject.tag.Equals("Tile"))
		{
			Constants.StandingOnTiles =true;
			// Parenting to the tile makes the player move along with it.
			transform.parent = collision.gameObject.transform;
		}
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if(collision.gameObject.tag == Constants.Door)
		{
			Constants.InDoorCollider = true;
		}
		// Requires every session kill and the firsttime guard; touching the checkpoint earlier
		// does nothing.
		if(collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT) && Constants.enemieskilledinSession>=Constants.totalEnemies && firsttime)
		{
			GetComponent<Controller3DExample>().StopPlayerAnim();
			// Only the mesh is hidden; the collider stays, and firsttime blocks repeats.
			collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
			firsttime = false;
            hud.lvlComplete(true);
			
		}
		if( collision.gameObject.tag.Equals("Hint"))
		{
			#region HealthPowerUps
			// Health 95 qualifies for the +5 pickup and 96 does not.
			if(gameObject.GetComponent<HealthController>().health <= 95.0f)
			{
                hud.onHealthPicked(5);
				// While the popup is active, a second hint only adds health and doesn't restart
				// the 1-second tween; HideCashText hides the popup when the tween ends.
				if(HealthPowerUp.gameObject.activeSelf == false)
				{
					HealthPowerUp.text = "Health    +5";
					HealthPowerUp.gameObject.SetActive(true);
					LeanTween.moveLocalY(HealthPowerUp.gameObject,6000f,1.0f).setOnComplete(HideCashText);
				}
			}
			#endregion
			// Uses the hint count before the increment below; level 3 with currentHintnumber 0
			// logs Mission3:CheckPoint1.
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+Constants.Selected_Level+":CheckPoint"+(CurrentHint.currentHintnumber+1));
			
			finalroom.text = Constants.finalroom.ToString();
			Constants.ColorChangedVariable = true;
			
			playSound(CollectSound);			
			string CurrentHintString = Constants.ResolveTextSize(collision.gameObject.GetComponent<HintDesc>().desc,25);
			EquipedText.text = CurrentHintString;		
			
			// HintDesc is still read after the object is deactivated below; components stay
			// reachable on inactive objects.
			collision.gameObject.GetComponent<HintDesc>().IsAcTive = false;
			collision.gameObject.SetActive(false);
			
			#region IconActivation	
			
			
			if(collision.gameObject.GetComponent<HintDesc>().ShoutIconHint == true)
			{
				// The loop body runs exactly once. Clearing all constraints lets the tagged door's
				// rigidbody move and rotate under physics.
				do
				{
					GameObject.FindGameObjectWithTag("maindoor1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					
				}while(false);
			}
			
			// Incremented after the analytics event so the logged number matches this hint.
			CurrentHint.currentHintnumber++;
			#endregion
			
			#region Tutorial
			if(collision.gameObject.GetComponent<HintDesc>().EnemyKillTutorial1 == true)
			{
				// Invoke with a 0.01-second delay runs the tutorial call on a later frame rather
				// than inside the trigger callback.
				Invoke("EnemyKillTutorial1",0.01f);
			}
			if(collision.gameObject.GetComponent<HintDesc>().JumpHint == true)
			{
				Invoke("JumpTutorial", 0.01f);
			}
			#endregion
			
		}
		
		if( collision.gameObject.tag.Equals("Key"))
		{
			playSound(CollectSound);
			// Pickups spawn the effect half a unit above the collected object; the branches below
			// repeat this pattern.
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			KeyButton.SetActive (true);
			Constants.KeyEquipped = true;
		}
		if( collision.gameObject.tag.Equals("FirstAid"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
		}
		if( collision.gameObject.tag.Equals("FoodItem"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
		}
		if( collision.gameObject.tag.Equals("WrongKey"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			KeyButton.SetActive (true);
			// Shows the same key button as a real key but leaves KeyEquipped false, so the UI
			// can't tell the wrong key from the real one.
			Constants.KeyEquipped = false;
			
		}
		if( collision.gameObject.tag.Equals(Constants.TANK3D_TAG_Bat_Prop))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			// Switches to weapon 1, hides the knife and swaps the attack button for the bat
			// button.
			GetComponent<Controller3DExample>().UpdateWeapon(1);
			knife.SetActive (false);
			BatButton.SetActive (true);
			AttackButton.SetActive (false);
		}
		if( collision.gameObject.tag.Equals("TelePortThing"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			// The pickup is deactivated before the teleport coroutine starts, so it can't trigger
			// twice.
			StartCoroutine (TeleportFunction());
		}
		if( collision.gameObject.tag.Equals("GameComplete"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			// Finishing the game stores the last escape level before the completion screen.
			PreferenceManager.setEscapeLevel(Constants.LEVELS_IN_BUILD);
            hud.lvlComplete(true);
		}
		if( collision.gameObject.tag.Equals("Lever"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			// Only the collider is disabled, so the lever stays visible while it rotates 20
			// degrees and can't trigger again.
			collision.gameObject.collider.enabled = false;
			LeanTween.rotateX(collision.gameObject,20,1.0f);
			StartCoroutine (Remove_Dragon_Fire());
		}
		if( collision.gameObject.tag.Equals("Gun"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			// Collecting the gun turns on the escape checkpoint used for level completion above.
			EscapeCheckPoint.SetActive(true);
		}
	// CCTV and sniper lights play alarmSound2 on every contact and start the 7-second alarm only
	// when it isn't running. They make every enemy chase with run threshold 50 and hit damage 5,
	// and each enemy needs AIController and AttackAnimationEventReciever.
	if( collision.gameObject.tag.Equals("CCTVLight"))
		{
			if(alarmSound2 != null)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
			}
			if(isAlarmSoundPlaying==false)
			{
				StartCoroutine(playSoundForAlarm());
			}

			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			if(enemies != null && enemies.Length > 0)
			{
				for(int i=0; i<enemies.Length;++i)
				{
					enemies[i].GetComponent<AIController>().runThreshold = 50.0f;
					enemies[i].GetComponent<AIController>().isNeedToChase = true;
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5.0f;
				}
			}
		}

		if( collision.gameObject.tag.Equals("LaserFence"))
		{
			
			// Without a card, each entry deals 110 damage and sounds the alarm. With one, this
			// fence's blinking, mesh and light are switched off, but its collider stays active.
			if(Constants.CardEquiped==false){
				
				
				GetComponent<HealthController>().getHitWithDamage(110f, 0,true) ;
				
				if(alarmSound2 != null){
					gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);		
				}
				
				if(isAlarmSoundPlaying==false){
					
					StartCoroutine(playSoundForAlarm());
					
				}
				
			}
			else
			{
				collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = false;
					collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
				collision.gameObject.GetComponent<Light>().enabled = false;
			}
			
		}
		
		if( collision.gameObject.tag.Equals("InfraRedLight"))
		{
			Debug.Log("Collide with  Infra red Light");
			// Infrared beams deal 3 damage per entry, and only once the HUD reports that the
			// mission has started.
			if(gameObject.GetComponent<StickManEscape>().hud.missionStarted)
				GetComponent<HealthController>().getHitWithDamage(3f, 0,true);	
			
		}
		
		if( collision.gameObject.tag.Equals("ElectricFence"))
		{
			GetComponent<HealthController>().getHitWithDamage(110f, 0,true) ;
			
		}
        if(collision.gameObject.tag.Equals("SniperLight"))
        {
			if(alarmSound2 != null)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);		
			}
			if(isAlarmSoundPlaying==false)
			{
				StartCoroutine(playSoundForAlarm());
			}
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			if(enemies != null && enemies.Length > 0)
			{
				for(int i=0; i<enemies.Length;++i)
				{
					enemies[i].GetComponent<AIController>().runThreshold = 50.0f;
					enemies[i].GetComponent<AIController>().isNeedToChase = true;
					enemies[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5.0f;
				}
			}
        }
		
		// Unlike the other alarm lights, this also starts the capture sequence in
		// SearchLightFunctionality.
		if(collision.gameObject.tag.Equals("SearchLight")){
			if(alarmSound2 != null){
				gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);		
			}
			if(isAlarmSoundPlaying==false){
				StartCoroutine(playSoundForAlarm());
			}
			StartCoroutine(SearchLightFunctionality());
			EquipPanel.MoveToPostion(1);
			// Here collision.collider is the search light's own collider, so disabling it makes
			// the light fire only once.
			collision.collider.enabled = false;
		
		}
		
		
		
		if(collision.gameObject.tag.Equals("ComputerRoom"))
		{
			playSound(ComputerOffSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			// The collider stays enabled, so each new entry repeats the panel move and the delayed
			// pause.
			PasswordPanel.MoveToPostion(0,false,0.0f);
			StartCoroutine(PauseGame());
			
		}
		
		
		if( collision.gameObject.tag.Equals("Uniform"))
		{
			playSound(CollectSound);
			collision.gameObject.SetActive(false);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			// The uniform sets the same CardEquiped flag as the laser card, so it also disarms
			// laser fences. Every enemy gets run threshold 0 and loses its line of sight.
			PLayerMesh.material =  policemanmat;
			Constants.CardEquiped = true;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
			if(enemies != null && enemies.Length > 0)
			{
				for(int i=0; i<enemies.Length;++i)
				{
					enemies[i].GetComponent<AIController>().runThreshold = 0.0f;
					enemies[i].GetComponent<AIController>().isNeedToChase = true;
					enemies[i].GetComponent<AIController>().lineofsight = null;
				}
			}
		}
		if( collision.gameObject.tag.Equals("LaserCard"))
		{
			playSound(CollectSound);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			collision.gameObject.SetActive(false);
			Constants.CardEquiped = true;
		}
		if( collision.gameObject.tag.Equals("GasCylinder"))
		{
			playSound(CollectSound);
			collision.gameObject.SetActive(false);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			CylinderIcon.SetActive(true);
		}
		if( collision.gameObject.tag.Equals("TimeBomb"))
		{
			playSound(CollectSound);
			collision.gameObject.SetActive(false);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			TimeBombIcon.SetActive(true);
		}
		if( collision.gameObject.tag.Equals("Knife"))
		{
			playSound(CollectSound);
			collision.gameObject.SetActive(false);
			Instantiate(HolyEffect,new Vector3(collision.transform.position.x,collision.transform.position.y + 0.5f,collision.transform.position.z),Quaternion.identity);
			knife.SetActive (true);
		}
		
	}

	
	/// <summary>
	/// The joystick is disabled at once, the detail panel moves after 1 second, and the game pauses
	/// one second after that, 2 seconds in total.
	/// </summary>
	IEnumerator SearchLightFunctionality(){
		FindObjectOfType<CNJoystick>().Disable();
		yield return new WaitForSeconds(1.0f);
		SearchLightDetailPanel.MoveToPostion(0);
		StartCoroutine(PauseGame());
	}

	/// <summary>
	/// The NavMeshAgent is disabled before the direct position change so the agent doesn't hold the
	/// player at the old spot, and it is enabled again 3 seconds later.
	/// </summary>
	IEnumerator TeleportFunction()
	{
		gameObject.GetComponent<Animator>().SetTrigger("Drink");
		yield return new WaitForSeconds(2.0f);
		FadeIn.SetActive (true);
		gameObject.GetComponent<NavMeshAgent>().enabled=false;
		gameObject.transform.position = finalcheckpointposition.position;
		yield return new WaitForSeconds(3.0f);
		gameObject.GetComponent<NavMeshAgent>().enabled=true;
	}
	
	/// <summary>
	/// The flag is set only when alarmSound exists, but the 7-second wait and reset always run.
	/// </summary>
	IEnumerator playSoundForAlarm(){
		
		if(alarmSound != null){
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound);	
			isAlarmSoundPlaying =true;
			
		}
		
		yield return new WaitForSeconds(7.0f);	
		isAlarmSoundPlaying =false;
		
	}
	
	/// <summary>
	/// The 1-second delay lets the pickup effect and panel moves start before the game stops.
	/// </summary>
	IEnumerator PauseGame()
	{
		yield return new WaitForSeconds(1.0f);
		Methods.pauseGame ();
	}
	
	void cam_tutorial()
	{
		if(CameraTutorial == true)
		{
			GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled=true;
		}
		
		CameraTutorial = false;
	}
	
	/// <summary>
	/// Finds the tutorial object by tag on each call, so an object tagged CameraTutorial must be in
	/// the scene.
	/// </summary>
	void EnemyKillTutorial1()
	{
		GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().EnemyKillTutorial1();
	}
	void JumpTutorial()
	{
	}
	
	
	
	/// <summary>
	/// The equip panel moves to position 1 at once, before play resumes.
	/// </summary>
	void ResumeGame ()
	{
		EquipPanel.MoveToPostion(1, false, 0.0f);
		Methods.resumeGame ();
		if(CameraTutorial == true)
		{
			GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled=true;
		}
		
		CameraTutorial = false;
	}
	
	void updateEnemiesThreshould(int damage)
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		if(enemies != null && enemies.Length > 0)
		{
			for(int i=0; i<enemies.Length;++i)
			{
				// Assigns the int argument directly, so passing 30 gives every enemy a run
				// threshold of 30.0.
				enemies[i].GetComponent<AIController>().runThreshold = damage;
			}
		}
		
	}
	
	/// <summary>
	/// Resumes play and alerts every enemy. After 12 seconds it fades, puts the player in the jail
	/// and shows the bribe option.
	/// </summary>
	IEnumerator OnDetailScreenContinue()
	{
		Strangling_button.SetActive(false);
		SearchLightDetailPanel.MoveToPostion(1);
		Methods.resumeGame ();
		// The enemy array is found once before the 12-second wait and reused afterwards, so only
		// enemies present at this point are deactivated.
		GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		if(GOs != null && GOs.Length > 0)
		{
			for(int i=0; i<GOs.Length;++i)
			{
				GOs[i].GetComponent<AIController>().isNeedToChase = true;
				GOs[i].GetComponent<AIController>().isAlert = true;
			}
		}
		yield return new WaitForSeconds(12f);
		FadeIn.SetActive (true);
		gameObject.GetComponent<NavMeshAgent>().enabled = false;
		// The parent is moved, then the local offset and rotation are zeroed, so the player lands
		// exactly on the jail position.
		gameObject.transform.parent.transform.position = Level2playerJailPos.transform.position;
		gameObject.transform.localPosition = new Vector3(0f,0f,0f);
		gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
		FindObjectOfType<NewGuidingArrow>().transform.localPosition = new Vector3(0.18f,1.9f,0f);
		FindObjectOfType<Follow>().transform.localEulerAngles = new Vector3(0f,0f,0f);
		FindObjectOfType<CameraFollowExample>().transform.localPosition = Level2JailCameraPos.transform.localPosition;
		BribeButton.SetActive(true);
		if(GOs != null && GOs.Length > 0)
		{
			for(int i=0; i<GOs.Length;++i)
			{
				GOs[i].SetActive(false);
			}
		}
		BribedEnemy.SetActive(true);
		// The agent stays disabled for one more second after the move, as in TeleportFunction.
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
	}
	
	void hideKey(){
	}


	/// <summary>
	/// The second camera shows for 2 seconds before the fire is removed and 2 seconds after.
	/// FindGameObjectsWithTag returns only active objects, so fire already hidden is not touched.
	/// </summary>
	IEnumerator Remove_Dragon_Fire(){

		SecondCamera.SetActive(true);
		yield return new WaitForSeconds(2f);
		GameObject [] gos = GameObject.FindGameObjectsWithTag("DragonFire");
		foreach (GameObject Go in gos) {
			Go.SetActive(false);
		}
		yield return new WaitForSeconds(2f);
		SecondCamera.SetActive(false);

	}
	void HideCashText()
	{
		// Puts the popup back at its start position after the tween moved it, so the next pickup
		// animates from the same place.
		HealthPowerUp.gameObject.transform.localPosition = new Vector3(-43.9f,5616f,9.82f);
		HealthPowerUp.gameObject.SetActive(false);
	}
}
