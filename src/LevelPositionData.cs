/*
 * Settings for one position in a level: a pose type, a prefab id, combat values, carried items and
 * alert links. Its health, dropType and dropValue share names and types with the fields of
 * HealthController. Its aiID, guardsIDs, canReportToGuards and targetCellposition pair with id,
 * guardIDs, shouldReportGuard and targetCellposition in GuardAlertbyPrisonerAI.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour
{
	public enum PositionType
	{
		STANDING,
		STANDINGANGRY
	}

	public PositionType type;
	public int prefabID;
	public float damage;
	public float health;
	public int dropType;
	public int dropValue;
	public float runThreshold;
	public bool have_key;
	public bool have_card;
	public bool have_gun;
	public bool dropUniform;
	public bool hasAlertAI;
	public int aiID;
	public int[] guardsIDs;
	public bool canReportToGuards;
	public Transform targetCellposition;
	public float ActivateAfter;
}
