/*
 * Fires pooled Bullet objects from a transform given to setFire. Player cannons fire once after
 * startDelay; CPU cannons fire repeatedly on a coroutine until stopCPUFire. Each shot follows
 * mBulletPattern: STRAIGHT sends a bullet at bulletSpeed, and FOLLOW aims it at an object tagged
 * enemy or Player. Start builds the bullet pool and, for player cannons, reads the damage for the
 * selected gun from preferences.
 */
using UnityEngine;
using System.Collections;

public class Canon : MonoBehaviour {


	public bool isFiredByPlayer = true;
	public float rateOfFire = 0.25f;
	public float angleOfFire = 90.0f;
	public int numberOfBullets = 2;
	public float bulletSpeed = 10.0f;
	public float startDelay = 1.0f;
	public float followShotTolerance = 2.0f;
	
	public Bullet bulletPrefab;
	public bool isPlayerBullet = true;
	
	public  Constants.Bullet_Pattern mBulletPattern;
	
	public bool isTriggerOn = false;
	
	private Transform BulletTransform;
	public float mBulletDamage;
	
	private bool isFiring = false;

	// Use this for initialization
	void Start () {

		if (isFiredByPlayer) {
			setBulletDmaage();
		}

		if (!isFiredByPlayer) {
		}
		
		if (isTriggerOn) {
			triggerOn();
		}

		// The pool must exist before getBullet spawns from it, so setFire should only be called
		// after Start.
		ObjectPool.CreatePool<Bullet>(bulletPrefab);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	public void triggerOn()
	{
		isTriggerOn = true;
		
		if(!isFiring)
		{
			isFiring = true;
		}
	}
	
	public void triggerOff()
	{
		isTriggerOn = false;
	}
	
	
	public void setFire(Transform posTransform) {
		// Kept for later shots; getBullet reads its position and rotation at each spawn, so moving
		// this transform moves where later bullets appear.
		BulletTransform = posTransform;

		if (isFiredByPlayer) {
			Invoke("Fire", startDelay);
		}
		else {
			// CPU cannons start after startDelay and repeat every rateOfFire seconds until
			// stopCPUFire. The default 0.25 gives 4 shots per second.
			StartCoroutine("continuousFire", startDelay);
		}
	}

	public void stopCPUFire()
	{
		StopCoroutine ("continuousFire");
	}
	
	void Fire ()
	{
		if (!gameObject.activeSelf) {
			return;
		}
		
		switch (mBulletPattern) {			
		case Constants.Bullet_Pattern.STRAIGHT:
			straightFire ();
			break;
			
		case Constants.Bullet_Pattern.FOLLOW:
			followFire ();
			break;
		}
		
		if (!isTriggerOn) {
			isFiring = false;
		}
	}

	IEnumerator continuousFire(float delay)
	{
		yield return new WaitForSeconds(delay);
		while(true)
		{
			Fire();
			yield return new WaitForSeconds(rateOfFire);
		}
	}

	void straightFire()
	{
		Bullet bullet = getBullet ();
		bullet.shootSpeed = bulletSpeed;
		bullet.fire ();
	}
	
	void followFire ()
	{
		GameObject target;
		// A player follow shot is skipped when no enemy-tagged object exists. CPU shots target the
		// Player tag and are skipped likewise.
		if (isFiredByPlayer) {
			target = GameObject.FindGameObjectWithTag ("enemy");
			if(target == null)
			{
				return;
			}
		} else {
			target = GameObject.FindGameObjectWithTag ("Player");
			if(target == null)
			{
				return;
			}
		}
		
		Bullet bullet = getBullet ();
		bullet.shootSpeed = bulletSpeed;
		bullet.startFollowShot (target, bulletSpeed, followShotTolerance);
	}
	
	Bullet getBullet ()
	{
		Bullet bullet = ObjectPoolExtensions.Spawn<Bullet> (bulletPrefab, BulletTransform.position, BulletTransform.rotation);
		// Pooled instances can be reused, so ownership and damage are set again on every spawn.
		bullet.onSpawn (isPlayerBullet, mBulletDamage);
		return bullet;
	}
	
	void setBulletDmaage ()
	{
		mBulletDamage = PreferenceManager.getAirGunAttack (Constants.currentSelectedGunAttack);
	}
	
}
