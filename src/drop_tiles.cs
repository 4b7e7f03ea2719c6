/*
 * Holds two float settings for a tile: its drop time and its destroy time.
 */
using UnityEngine;

public class drop_tiles : MonoBehaviour
{
	public float drop_time;
	public float destroy_time;
}
