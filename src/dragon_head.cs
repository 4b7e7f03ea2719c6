/*
 * Holds a damage cost, the flame in and out times, and a fire range.
 */
using UnityEngine;

public class dragon_head : MonoBehaviour
{
	public float damage_cost;
	public float flame_in_time;
	public float flame_out_time;
	public float fire_range;
}
