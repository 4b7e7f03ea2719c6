/*
 * Loops a tween from Start. Without a scaling object, it slides the depth mask toward the target
 * position after a random delay. With one, it ping-pongs that object's X scale.
 */
using UnityEngine;
using System.Collections;

public class AnimateMask : MonoBehaviour
{
	public GameObject depthMask;
	public Vector3 targetPosition;
	public float shineAnimTime = 2f;
	public GameObject ScalingObject;
	float delayTime;
	public bool IsPingPong;
	public float scaleX = 9f;	
	public float scaleTime = 3f;

	// Use this for initialization
	void Start ()
	{
		if (ScalingObject == null)
		{
			// These use the integer overload, whose max is exclusive, so the duration is 3 or 4
			// seconds and the delay is 4 to 7.
			shineAnimTime = Random.Range (3, 5);
			delayTime = Random.Range (4, 8);
			if (IsPingPong)
			{
				// Ping-pong plays the move forward and back, while the clamp loop below jumps back
				// to the start at each cycle.
				LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopPingPong ().setEase (LeanTweenType.easeInOutExpo).setDelay (delayTime);
			}
			else
			{
				LeanTween.moveLocal (depthMask, targetPosition, shineAnimTime).setLoopClamp ().setEase (LeanTweenType.easeInOutExpo).setDelay (delayTime);
			}
		}
		else
		{
						LeanTween.scaleX (ScalingObject, scaleX, scaleTime).setLoopPingPong ().setEase (LeanTweenType.easeInOutExpo).setDelay (1);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		StartCoroutine (randomizeValues ());
	}
	
	IEnumerator randomizeValues()
	{
		yield return new WaitForSeconds (3f);
		shineAnimTime = Random.Range (3, 6);
		delayTime = Random.Range (4, 8);
	}
}
