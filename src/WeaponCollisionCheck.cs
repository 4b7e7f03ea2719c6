/*
 * Applies melee hits from the weapon's colliders to HealthController targets, depending on whether
 * the weapon belongs to the player. Start waits a frame, pairs each weapon collider with the
 * owner's enabled colliders through Physics.IgnoreCollision, and leaves the weapon colliders
 * disabled. enableCollider and disableCollider then switch them during an attack. A contact counts
 * only while canHit is set.
 */
using UnityEngine;
using System.Collections;

public class WeaponCollisionCheck : MonoBehaviour {
	public Collider self;
	public bool canHit ;
	public float totalHitDamage = 10;
	public float hitDamage = 10;
	public GameObject bloodSplat;
	private bool isPlayer = false;
	private bool enemyAttack = false;
	private bool isDownAnnim = false;

	Collider[] SelfColliders;
	public void setEnemyAttack(bool attack)
	{
		enemyAttack = attack;
	}

   IEnumerator Start () {

		yield return new WaitForEndOfFrame();

		// With no owner collider set in self, no pairs are made and Start leaves the weapon
		// colliders as they are.
		if (self) {
			SelfColliders = self.GetComponents<Collider> ();
			Collider[] cols = GetComponents<Collider> ();
			foreach (Collider col in cols) {
				if (SelfColliders != null) {
					foreach (Collider selfCol in SelfColliders) {
						// Each collider is enabled briefly so the ignore pair can be applied, then
						// left disabled, so the weapon stays inert until enableCollider.
						col.enabled = true;
						if (selfCol.enabled)
							Physics.IgnoreCollision (col, selfCol);
						col.enabled = false;
						
					}
				}
			}
		}
	}

	public void enableCollider()
	{
		Collider[] cols = GetComponents<Collider>();
		foreach (Collider col in cols) {
			col.enabled = true;
			// Pairs are applied again after enabling, because disabling dropped them. Before
			// Start has read the owner's colliders there are none to pair.
			if (SelfColliders != null)
			foreach (Collider selfCol in SelfColliders) {
				if (selfCol.enabled)
					Physics.IgnoreCollision (col, selfCol);
			}
		}

	}

	public void disableCollider()
	{
		Collider[] cols = GetComponents<Collider>();
		foreach (Collider col in cols) {
				col.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// If were called, then we've touched something
	void OnCollisionEnter(Collision collision)
	{
        print(gameObject.name);
		if (!canHit)
			return ;

        print(collision.gameObject.name);



		HealthController healthController = collision.gameObject.GetComponent<HealthController> ();
		if (healthController != null) {

			if (isPlayer) {
				GameObject  renderedBloodEffect= (GameObject)GameObject.Instantiate(bloodSplat);
				GameObject.Destroy(renderedBloodEffect,1);
				renderedBloodEffect.transform.position = collision.contacts[0].point;

				healthController.getHitWithDamage (hitDamage, 1,true);

				if(collision.gameObject.GetComponent<AIController>())
				{
					collision.gameObject.GetComponent<AIController>().isNeedToChase = true;
					collision.gameObject.GetComponent<AIController>().isAlert = true;
					// Hitting an AI marked is_prisoner alerts every object with the enemy tag, not
					// just the one struck; the loop reads an AIController from each of them.
					if(collision.gameObject.GetComponent<AIController>().is_prisoner == true)
					{
						GameObject[] AllEnemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
						for(int i=AllEnemies.Length-1 ; i>=0 ; i--)
						{
							AllEnemies[i].GetComponent<AIController>().isAlert = true;
							AllEnemies[i].GetComponent<AIController>().isNeedToChase = true;
						}
					}
					BgMusic2Enabler(true);
				}

			} else if(collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) {
				// Enemy weapons hurt the player only inside the window set by setEnemyAttack, so a
				// contact outside that window does nothing.
				if(enemyAttack) {
					GameObject renderedBloodEffect= (GameObject)GameObject.Instantiate(bloodSplat);
					GameObject.Destroy(renderedBloodEffect,1);
					renderedBloodEffect.transform.position = collision.contacts[0].point;
					
					healthController.getHitWithDamage (hitDamage, 1,true);
				}


			} else {
				// During the down animation, a non-player weapon damages anything with health;
				// otherwise only a family-tagged target is affected, and it only sets
				// Constants.family_die.
				if (isDownAnnim) {
					healthController.getHitWithDamage (hitDamage, 1,true);
				} else {

					if(collision.gameObject.tag.Equals(Constants.TANK3D_TAG_FAMILY))
					{
						Constants.family_die = true;
					}
				}
			}

		}



	}

	void OnCollisionStay(Collision collision)
	{
		EnemyController ec = collision.gameObject.GetComponent<EnemyController>();

		if(ec != null)
		{
		}
	}
	

	void OnCollisionExit(Collision collision)
	{
		EnemyController ec = collision.gameObject.GetComponent<EnemyController>();

		if(ec != null)
		{
		}
	}

	public void SetIsPlayer(bool isP)
	{
		isPlayer = isP;
	}
	public void SetIsDownAnim(bool isDown)
	{
		isDownAnnim = isDown;
	}

    /// <summary>
    /// Starts the AudioSource tagged BgMusic2 only if it is not already playing, so repeated hits
    /// don't restart the track; false stops it outright.
    /// </summary>
    public void BgMusic2Enabler(bool enable)
    {
        if (enable)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("BgMusic2");
            if (obj != null)
            {
                if (!obj.GetComponent<AudioSource>().isPlaying)
                {
                    obj.GetComponent<AudioSource>().Play();
                }
            }
        }
        else
        {
            GameObject obj = GameObject.FindGameObjectWithTag("BgMusic2");
            if (obj != null)
            {
                obj.GetComponent<AudioSource>().Stop();
            }
        }
    }
}
