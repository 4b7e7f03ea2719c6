using System;
using UnityEngine;

/// <summary>
/// Slides a panel between its positions: by the game's use, 0 shows it and 1 hides it.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;

	/// <summary>
	/// Every caller passes false for the flag, and nothing is done with it.
	/// </summary>
	public void MoveToPostion(int index, bool flag = false, float delay = 0f, Action onComplete = null)
	{
		LeanTween.moveLocal(gameObject, positions[index], 0.5f).setDelay(delay).setOnComplete(onComplete);
	}
}
