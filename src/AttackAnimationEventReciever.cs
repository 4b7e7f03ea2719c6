/*
 * Turns weapon swing, kick and defense callbacks into collider switching, hit permission and
 * sounds on WeaponCollisionCheck components, and gates further attacks through the shared
 * Constants.AttackEnabled flag. Start passes isPlayer to the weapons. Each start callback enables
 * colliders and canHit, and the matching end callback disables them. Enemy weapons also get
 * setEnemyAttack toggled, while player weapons play a sound and set Constants.isAttackStart.
 * Attacks stay disabled until changeAttackState runs or a three-second timer restores them.
 */
using UnityEngine;

using System.Collections;

public class AttackAnimationEventReciever : MonoBehaviour {
    public WeaponCollisionCheck sword2;
    public AudioSource swingSound;
    public AudioSource PunchSound;
	public WeaponCollisionCheck weapon;
	public WeaponCollisionCheck LegWeapon;
	float blendVal;

    public GameObject LightningEffect;
	public bool isPlayer = true;

    /// <summary>
    /// Handle of the pending three-second re-enable timer, kept so each new swing can stop and
    /// restart it.
    /// </summary>
    IEnumerator attackResetRoutine;
	// Use this for initialization
	void Start () {
		if (weapon != null)
			weapon.SetIsPlayer (isPlayer);

		if (LegWeapon != null)
			LegWeapon.SetIsPlayer (isPlayer);
	}


    void OnKickAttackStart()
    {
        LegWeapon.enableCollider();
        LegWeapon.canHit = true;
        if (!isPlayer) {
            LegWeapon.setEnemyAttack(true);
        } else {
            PunchSound.Play();
        }
    }

    void OnKickAttackEnd()
    {
        if (LegWeapon != null)
        {
            LegWeapon.disableCollider();
            LegWeapon.canHit = false;

            if (!isPlayer)
            {
                LegWeapon.setEnemyAttack(false);
            }
        }
    }



	void OnDownDefenseStart()
	{
		weapon.disableCollider();
		weapon.SetIsDownAnim(true);
	}

	void OnDownDefenseEnd()
	{
		weapon.enableCollider();
		weapon.SetIsDownAnim(false);
	}


	void OnWeaponAttackStart()
	{
        // Blocks new attacks at once; the restarted timer below sets the flag back to true within
        // three seconds even if changeAttackState is never called.
        Constants.AttackEnabled = false;
        if (attackResetRoutine != null)
            StopCoroutine(attackResetRoutine);
        attackResetRoutine = EnableAttackOnException();
        StartCoroutine(attackResetRoutine);
		if (weapon != null) {
			weapon.enableCollider();
			weapon.canHit = true;

            // The second sword joins only while its object is active, but at attack end its
            // collider is switched off either way.
            if (sword2 != null)
                if (sword2.gameObject.activeSelf)
                {
                    sword2.enableCollider();
                    sword2.canHit = true;
                }

			AIController aiController = GetComponent <AIController>();
		
			if (!isPlayer) 
			{
				weapon.setEnemyAttack (true);
			} 
			else 
			{
                Constants.isAttackStart = true;

                if (PreferenceManager.getWeaponEquipped() == 1)
                {
                    swingSound.Play();
                }
                else {
                    PunchSound.Play();
                }
			}
		}

	}

	void OnWeaponAttackEnd()
	{
		if (weapon != null) {
            weapon.disableCollider();
            weapon.canHit = false;
            if (sword2 != null)
            {
                sword2.disableCollider();
                sword2.canHit = false;
            }
			
			if (!isPlayer) {
				
				weapon.setEnemyAttack(false);
			}
            else {
                Constants.isAttackStart = false;
            }
		}
	}

	public void disableWeaponObject()
	{
		weapon.canHit = false;
		Destroy (weapon.gameObject);
	}

	void changeAttackState()
	{
		Constants.AttackEnabled = true;
	}

    public IEnumerator EnableAttackOnException()
    {
        yield return new WaitForSeconds(3);
            Constants.AttackEnabled = true;
    }

}
