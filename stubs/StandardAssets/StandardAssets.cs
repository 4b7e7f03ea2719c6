// Stand-in for Standard Assets and the CameraFade script: MouseLook is only a type here; CameraFade
// holds a screen overlay colour and fades it to a target colour over the given seconds.
using UnityEngine;

public class MouseLook : MonoBehaviour { }

public class CameraFade : MonoBehaviour
{
	internal Color overlay, from, to;
	float duration, passed;

	public void SetScreenOverlayColor(Color color)
	{
		overlay = to = color;
		duration = 0;
	}

	public void StartFade(Color newScreenOverlayColor, float fadeDuration)
	{
		from = overlay;
		to = newScreenOverlayColor;
		duration = fadeDuration;
		passed = 0;
	}

	void Update()
	{
		if (duration <= 0) return;
		passed += Time.deltaTime;
		overlay = Color.Lerp(from, to, System.Math.Min(passed / duration, 1f));
		if (passed >= duration) duration = 0;
	}
}
