using UnityEngine;

/// <summary>
/// When this guard is hit and may report, the guards whose ids it lists become alert and chase.
/// </summary>
public class GuardAlertbyPrisonerAI : MonoBehaviour
{
	public int id;
	public int[] guardIDs;
	public bool shouldReportGuard;
	public Transform targetCellposition;

	public void SetupHitCallBack(HealthController health)
	{
		health.OnHit += onHit;
	}

	void onHit()
	{
		if (!shouldReportGuard)
		{
			return;
		}
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY))
		{
			GuardAlertbyPrisonerAI guard = enemy.GetComponent<GuardAlertbyPrisonerAI>();
			if (guard != null && System.Array.IndexOf(guardIDs, guard.id) >= 0)
			{
				enemy.GetComponent<AIController>().isAlert = true;
				enemy.GetComponent<AIController>().isNeedToChase = true;
			}
		}
	}
}
