/*
 * Holds one flag that tells whether this object follows the player.
 */
using UnityEngine;

public class follow_player : MonoBehaviour
{
	public bool is_follow_player;
}
