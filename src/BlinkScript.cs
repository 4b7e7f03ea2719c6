/*
 * Pins the object to a shared height at start and toggles its renderer every BlinkTime seconds
 * while enabled.
 */
using UnityEngine;
using System.Collections;

public class BlinkScript : MonoBehaviour {
    public float BlinkTime;
    public static float WarningDiscHeight = -0.1f;
	// Use this for initialization
	void Start () {
        transform.position = new Vector3(transform.position.x, WarningDiscHeight, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        // Each enable starts a new endless toggle loop by name.
        StartCoroutine("StartBlinking");
    }
    void OnDisable()
    {
    }
    IEnumerator StartBlinking()
    {
        while (true)
        {
            yield return new WaitForSeconds(BlinkTime);
            renderer.enabled = !renderer.enabled;
        }
    }
}
