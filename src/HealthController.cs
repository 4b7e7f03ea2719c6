using System;
using UnityEngine;

/// <summary>
/// Health of the player or of an enemy. The player's hits go to the HUD; an enemy dies once, at 0.
/// A body already at 0 health takes no further hit.
/// A death is handed on to a Tank3DLevelController when the scene has one.
/// </summary>
public class HealthController : MonoBehaviour
{
	public float health = 100f;
	public float TotalHealth = 100f;
	public int dropType;
	public int dropValue;

	/// <summary>
	/// Raised on every hit; GuardAlertbyPrisonerAI listens to its guard's hits.
	/// </summary>
	public event Action OnHit;

	public void getHitWithDamage(float damage, int hitType, bool showEffect)
	{
		if (health <= 0f)
		{
			return;
		}
		health -= damage;
		if (health < 0f)
		{
			health = 0f;
		}
		if (OnHit != null)
		{
			OnHit();
		}
		if (CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			Constants.getHud().onPlayerHit(health, TotalHealth);
			if (health == 0f)
			{
				GetComponent<Controller3DExample>().isDead = true;
				handOnDeath("PlayerDied");
			}
		}
		else if (health == 0f && CompareTag(Constants.TANK3D_TAG_ENEMY))
		{
			Constants.enemieskilledinSession++;
			Constants.lastSurvKilled++;
			GetComponent<Animator>().SetInteger("State", 2);
			GetComponent<AIController>().enabled = false;
			handOnDeath("EnemyDied");
		}
	}

	void handOnDeath(string message)
	{
		Tank3DLevelController level = FindObjectOfType<Tank3DLevelController>();
		if (level != null)
		{
			level.SendMessage(message);
		}
	}
}
