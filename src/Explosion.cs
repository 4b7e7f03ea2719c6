/*
 * Each time the object is enabled, it shrinks from full size by one minus the animation curve over
 * duration seconds, then returns itself through Recycle.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour 
{
	public AnimationCurve animationCurve;
	public float duration;

	private void OnEnable() 
	{
		StartCoroutine(Shrink());
	}

	private IEnumerator Shrink()
	{
		transform.localScale = Vector3.one;
		float elapsed = 0;
		while(elapsed < duration)
		{
			float scale = 1 - animationCurve.Evaluate(elapsed / duration);
			transform.localScale = new Vector3(scale,scale,scale);
			elapsed += Time.deltaTime;
			yield return 0;
		}
		this.Recycle<Explosion>();
	}
}
