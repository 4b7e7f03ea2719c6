/*
 * Each method changes only one prompt: EnemyKillTutorial1 shows enemyKillPrompt, and
 * JumpTutorialEnd hides jumpPrompt.
 */
using UnityEngine;

/// <summary>
/// The gameplay tutorials' prompts.
/// </summary>
public class tutorialScripts : MonoBehaviour
{
	public GameObject enemyKillPrompt;
	public GameObject jumpPrompt;

	public void EnemyKillTutorial1()
	{
		enemyKillPrompt.SetActive(true);
	}

	public void JumpTutorialEnd()
	{
		jumpPrompt.SetActive(false);
	}
}
