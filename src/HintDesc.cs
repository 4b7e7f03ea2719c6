/*
 * Holds a hint's text and its flags, plus a count of enemies to kill.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour
{
	public string desc;
	public bool IsAcTive;
	public bool ShoutIconHint;
	public bool EnemyKillTutorial1;
	public bool JumpHint;
	public int enemiesNeedtokilled;
}
