/*
 * Holds one tile's movement settings: an axis flag, a value, and floating options.
 */
using UnityEngine;

public class TileMovement : MonoBehaviour
{
	public bool Xaxis;
	public float value;
	public bool is_floating;
	public bool is_misc;
	public float floating_speed;
}
