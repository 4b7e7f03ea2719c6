/*
 * Holds one flag, overrideMovement, set separately on each door object.
 */
using UnityEngine;

public class EnterExitDoor : MonoBehaviour
{
	public bool overrideMovement;
}
