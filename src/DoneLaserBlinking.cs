using UnityEngine;

/// <summary>
/// While enabled, the laser's renderer and light are on for onTime seconds, then off for offTime.
/// </summary>
public class DoneLaserBlinking : MonoBehaviour
{
	public float onTime = 1f;
	public float offTime = 1f;
	private float timer;

	void Update()
	{
		timer += Time.deltaTime;
		if (timer >= (renderer.enabled ? onTime : offTime))
		{
			timer = 0f;
			renderer.enabled = !renderer.enabled;
			GetComponent<Light>().enabled = renderer.enabled;
		}
	}
}
