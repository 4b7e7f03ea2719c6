/*
 * Gives three infantry animation states fixed integer values: running 1, fire 2, death 3.
 */
using UnityEngine;

public class ANIMSTATES {
	public enum Infantry {
		RUNNING = 1,
        FIRE = 2,
        DEATH=3
	}
}
