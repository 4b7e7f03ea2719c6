using UnityEngine;

/// <summary>
/// A pooled bullet: it flies forward, or homes on a target, and hurts the other side's
/// HealthController it hits, then goes back to the pool.
/// </summary>
public class Bullet : MonoBehaviour
{
	public float shootSpeed;
	private bool isPlayerBullet;
	private float damage;
	private GameObject target;
	private float tolerance;

	public void onSpawn(bool isPlayerBullet, float damage)
	{
		this.isPlayerBullet = isPlayerBullet;
		this.damage = damage;
		target = null;
	}

	public void fire()
	{
		target = null;
	}

	public void startFollowShot(GameObject target, float speed, float tolerance)
	{
		this.target = target;
		shootSpeed = speed;
		this.tolerance = tolerance;
	}

	void Update()
	{
		// Within tolerance of the target the bullet stops turning and flies on straight.
		if (target != null && Vector3.Distance(transform.position, target.transform.position) > tolerance)
		{
			transform.LookAt(target.transform);
		}
		transform.position = transform.position + transform.forward * shootSpeed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider other)
	{
		HealthController health = other.GetComponent<HealthController>();
		if (health != null && isPlayerBullet != other.CompareTag(Constants.T_PLAYER))
		{
			health.getHitWithDamage(damage, 0, true);
			this.Recycle();
		}
	}
}
