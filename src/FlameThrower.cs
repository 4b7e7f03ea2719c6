/*
 * Turns flame particle emission on or off when asked, and drains health from enemy-tagged
 * colliders it hits.
 */
using UnityEngine;

public class FlameThrower : MonoBehaviour
{
	
	public ParticleSystem Flame;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Fire(bool trigger){
		if(trigger){
			Flame.enableEmission = true;
		}else{
			Flame.enableEmission = false;
		}
	}
	
	 void OnCollisionEnter(Collision collision)
    {
		HealthController enemyHealth = collision.collider.GetComponent<HealthController>();
		if(enemyHealth && enemyHealth.CompareTag (Constants.TANK3D_TAG_ENEMY)){
			// The damage is scaled by frame time. At 50 frames per second, each contact removes
			// 0.02 health.
			enemyHealth.health -= 1 * Time.deltaTime; 
		}
    }
	
}
