/*
 * Keeps reporting motion after the finger lifts: each frame the last axis values shrink by
 * SpeedDecay and are re-sent until they fall near zero.
 */
using UnityEngine;

public class CNThrowableTouchpad : CNTouchpad
{
    [HideInInspector]
    [SerializeField]
    float _speedDecay = 0.9f;

    public float SpeedDecay
    {
        get { return _speedDecay; }
        set { _speedDecay = value; }
    }


    protected override void ResetControlState()
    {
        IsCurrentlyTweaking = false;
        OnFingerLifted();
    }


	protected override void Update () {
        base.Update();
        // A squared magnitude of 0.001 is a length of about 0.0316. A unit vector decaying by 0.9
        // per frame reaches it after about 33 frames, then snaps to zero and stops reporting.
        if (CurrentAxisValues.sqrMagnitude <= 0.001f)
        {
            CurrentAxisValues = Vector2.zero;
            return;
        }

        CurrentAxisValues *= SpeedDecay;

        OnControllerMoved(CurrentAxisValues);
	}
}
