/*
 * While shake is positive, jitters the camera transform around the position captured on enable and
 * counts shake down by decreaseFactor per second. Once it runs out, the camera snaps back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	public Transform camTransform;
	public float shake = 0;


	// Use this for initialization
	void Awake () {
		if (camTransform == null) {
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable () {
		originalPos = camTransform.localPosition;
	}

	Vector3 originalPos;

	
	// Update is called once per frame
	void Update () {
		if (shake > 0) {
            Vector2 rnd = Random.insideUnitCircle;
            // The offset stays in the local XY plane within a radius of shakeAmount, for example
            // 0.7 units by default.
            camTransform.localPosition = originalPos + new Vector3(rnd.x, rnd.y, 0f) * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		} else {
			shake = 0.0f;
			camTransform.localPosition = originalPos;
		}
	}
}
