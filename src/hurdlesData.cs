/*
 * Settings for one hurdle, identified by prefabID. Its fields match those of
 * rotate_revolving_spikes, spike_tiles, dragon_head, drop_tiles and TileMovement, so a single
 * record can hold the values for any of those components.
 */
using UnityEngine;

public class hurdlesData : MonoBehaviour
{
	public int prefabID;
	public float Float_range;
	public bool is_anti_clock_wise;
	public bool is_around_x_axis;
	public float Damage_cost;
	public bool is_floating_tile;
	public bool is_misc;
	public float floating_speed;
	public float Twean_value_up;
	public float Twean_value_down;
	public float spike_up_time;
	public float spike_down_time;
	public float spikes_ball_angle;
	public float spikes_ball_speed;
	public float flame_in_time;
	public float flame_out_time;
	public float flame_range;
	public float Tile_movement;
	public float tile_drop_time;
	public float tile_destroy_time;
}
