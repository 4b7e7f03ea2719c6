/*
 * Moves the object back and forth between P1 and P2 on one axis, with the chosen ease, in a
 * ping-pong loop started once in Start.
 */
using UnityEngine;

public class BGFlareAnimaton : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}
	public Direction selectedDir = Direction.Horizontal;
	public float P1;
	public float P2;
	public float time = 1f;
	public LeanTweenType ease = LeanTweenType.easeInBack;
	
	void Start ()
	{
				LeanTween.value (gameObject, delegate(float val) {
			// Horizontal writes the local X, but vertical writes the world Y, so the two
			// directions use different coordinate spaces.
			if (selectedDir == Direction.Horizontal) {
				gameObject.transform.localPosition = new Vector3 (val, transform.localPosition.y, transform.localPosition.z);
			} else {
				gameObject.transform.position = new Vector3 (transform.position.x, val, transform.position.z);
			}
				}, P1, P2, time).setLoopPingPong ().setEase (ease);
	}
}
