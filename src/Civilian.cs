/*
 * Drives a navmesh character that, on escape levels, walks toward the object tagged
 * TANK3D_TAG_PLAYER. It switches its animator between idle and moving by the remaining path
 * distance and turns to face its target. A coroutine watches the shared Constants.family_die flag
 * and clears it for the first few checks. After that, a raised flag plays a slow-motion death and
 * calls the HUD's game over. Trigger contacts make the body kinematic while inside a door, raise
 * the family_die flag, or report level completion to the HUD at the safe area.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Civilian : MonoBehaviour {

	public NavMeshAgent self;

	public bool isEscapeLevel;

	public GameObject cam;

	Transform target;

	Transform tempTarget;

	public Animator anim;

	public GameObject safeArea;

	bool checkPointReached;

	bool firsttime = true;

	public bool ismovingPartnerLevel;

	public bool isKeyLevel;

	int die_count ;

	bool alive = true;

	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		// The lookup runs only after the first frame has ended, and throws if no object carries
		// the player tag.
		tempTarget = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform;
		self.enabled = true;
		if(isEscapeLevel)
		{
			target = tempTarget;
		}

		// die_count is a grace counter: family_death lowers it on every check, so a flag raised
		// before it reaches zero is cleared rather than fatal.
		die_count = 4;

		StartCoroutine(family_death());
	}

	void Update()
	{
		GetComponent<Rigidbody>().WakeUp();

		if(isEscapeLevel && alive)
		{
			if(target != null)
			{
				self.enabled = true;
				if (self.enabled)
				{
					self.destination = target.transform.position;
				}


				if (self.remainingDistance<=1)
				{
					anim.SetInteger("State", 0);
				}
				else
				{
					anim.SetInteger("State", 1);
				}

				float rotationSpeed = 2;
				Quaternion rotationQuat = Quaternion.LookRotation(target.transform.position - gameObject.transform.position);

				gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotationQuat, Time.deltaTime * rotationSpeed);

			}
		}
	}


	IEnumerator family_death()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();

			if(Constants. family_die && die_count <= 0)
			{
				alive = false;

				anim.SetInteger("State", 2);

				// With timeScale at 0.2, the scaled 1.5 second wait below lasts about 7.5 real
				// seconds before game over.
				Time.timeScale = .2f;
				cam.SetActive(true);
				iTween.RotateBy(cam , iTween.Hash("y" , 0f, "time" , 3f));
				yield return new WaitForSeconds(1.5f);
				GameObject.FindGameObjectWithTag(Constants.T_HUD).GetComponent<HudScript>().gameOver();
				Constants.family_die = false;
				break;
			}
			die_count--;
			Constants.family_die = false;
		}
	}

	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.tag == Constants.Door)
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
    void OnTriggerEnter(Collider collision)
    {
		if(collision.gameObject.tag == Constants.Door)
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
		}

		if(collision.gameObject.tag == Constants.TANK3D_TAG_TEMP)
		{
			Constants.family_die = true;
		}

		if(collision.gameObject == safeArea)
		{
			reachSafeArea();
		}
    }


	public void reachSafeArea()
	{
		checkPointReached = true;
		target = safeArea.transform;

		GameObject.FindGameObjectWithTag(Constants.T_HUD).GetComponent<HudScript>().lvlComplete(true);
	}

}
