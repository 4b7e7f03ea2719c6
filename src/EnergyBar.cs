using UnityEngine;

/// <summary>
/// The bar's x scale shows the energy out of 10.
/// </summary>
public class EnergyBar : MonoBehaviour
{
	public void updateBar(float value)
	{
		transform.localScale = new Vector3(value / 10f, 1f, 1f);
	}
}
