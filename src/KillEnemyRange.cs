using UnityEngine;

/// <summary>
/// Keeps the enemy inside this trigger, for the strangle attack.
/// </summary>
public class KillEnemyRange : MonoBehaviour
{
	public const int STRANGLED = 2;

	public GameObject EnemyInKillRange;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag(Constants.TANK3D_TAG_ENEMY))
		{
			EnemyInKillRange = other.gameObject;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject == EnemyInKillRange)
		{
			EnemyInKillRange = null;
		}
	}

	/// <summary>
	/// Takes the enemy's whole health.
	/// </summary>
	public void KillEnemy(int how)
	{
		HealthController enemyHealth = EnemyInKillRange.GetComponent<HealthController>();
		enemyHealth.getHitWithDamage(enemyHealth.health, how, true);
	}
}
