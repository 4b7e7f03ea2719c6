/*
 * A component whose State field takes one of two values, ENABLED or DISABLED.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public enum ObjecState
	{
		ENABLED,
		DISABLED
	}

	public ObjecState State;
}
