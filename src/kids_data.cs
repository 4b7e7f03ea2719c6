/*
 * Holds a prefab index, limited to 0 or 1 in the Inspector, and a follow-player flag.
 */
using UnityEngine;

public class kids_data : MonoBehaviour
{
	[Range(0,1)]
	public int prefabID;
	public bool is_follow_player; 
	
	
}
