/*
 * Holds a range, a direction, an axis and a damage cost, the same fields hurdlesData has.
 */
using UnityEngine;

public class rotate_revolving_spikes : MonoBehaviour
{
	public float float_range;
	public bool is_anti_clock_wise;
	public bool is_around_x_axis;
	public float damage_cost;
}
