/*
 * Sends the splatter back to its pool recycleTime seconds after each enable.
 */
using UnityEngine;

public class BloodSplatterStickMan : MonoBehaviour {
	public float recycleTime;


	public void OnEnable() {
		
			Invoke("recycleSplat", recycleTime);
		
	}
	
	void recycleSplat() {
		this.Recycle();
	}
	
}
