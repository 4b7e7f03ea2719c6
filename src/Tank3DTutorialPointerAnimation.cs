/*
 * From Start, loops the object in a half-second ping-pong tween: a scale to ScaleFactor times one,
 * or, if scaling is off, a local move by TranslationVector.
 */
using UnityEngine;

public class Tank3DTutorialPointerAnimation : MonoBehaviour {
    public bool IsScaleAnimation, IsTranslationAnimation;
    public Vector3 TranslationVector;
    public float ScaleFactor;
	// Use this for initialization
	void Start () {
        if (IsScaleAnimation)
        {
            LeanTween.scale(gameObject, Vector3.one * ScaleFactor, 0.5f).setLoopPingPong();
        }
        else if (IsTranslationAnimation)
        {
            LeanTween.moveLocal(gameObject, transform.localPosition + TranslationVector, 0.5f).setLoopPingPong();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
