/*
 * Drives a civilian that panics once the player is within 5 units. It then runs, using its
 * NavMeshAgent, to random waypoints and picks another one after getting within 2 units of the
 * current one. die stops movement and plays the death state and sound.
 */
using UnityEngine;



public class randoCivillianMovement : MonoBehaviour {
	public Transform[] position;
	Transform target;
	NavMeshAgent agent;
	Animator anim;
	GameObject playerPos;
	bool is_panic_situation=false;
	public AudioClip hitSound;
	public AudioClip DeathSound;

	public bool is_alive = true;

	void Start () {

		playerPos =GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		anim = GetComponent<Animator> ();
		agent = GetComponent<NavMeshAgent> ();
		// Random.Range(0,195) gives 0 to 194, and modulo 20 maps that to an index from 0 to 19, so
		// position needs at least 20 entries.
		target = position [Random.Range(0,195)%20];
	  
	}

	
	public void start_panic(){
	  agent.SetDestination(target.position);
	  anim.SetInteger("State",1);
	  anim.SetFloat("Translate",4.0f);
	  is_panic_situation = true;
	}
	
	
	public void stop_panic(){
		is_panic_situation = false;
	}


	void FixedUpdate(){
		// While the player stays near, this runs every physics step and sets the destination to
		// the current target each time.
		if(is_alive && Vector3.Distance(transform.position, playerPos.transform.position) < 5){
		  start_panic();	
		}
	   if(is_panic_situation && is_alive && Vector3.Distance(transform.position,target.position) <2){
			pickanothertarget ();
		}
	}

	private void pickanothertarget(){
		// 0 to 94 modulo 20 likewise gives an index from 0 to 19.
		target = position [Random.Range(0,95)%20];
		agent.SetDestination(target.position);
	} 

	public void die(){
		is_alive = false;
		anim.SetInteger("State",2);
		
		agent.enabled = false;
		playSound(DeathSound);

	} 

	private void playSound(AudioClip sound){
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}

}
