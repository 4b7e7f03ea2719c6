/*
 * Turns finger drags into a per-frame movement vector. Update records the touch's world position
 * in PreviousPosition when a touch is captured and no tweak is under way. TweakControl reports the
 * world-space change since that position and then advances it, so each report covers only the
 * movement since the previous one.
 */
using UnityEngine;

public class CNTouchpad : CNAbstractController
{    
    [SerializeField]
    [HideInInspector]
    bool _isAlwaysNormalized = true;

    public bool IsAlwaysNormalized 
    {
        get { return _isAlwaysNormalized; }
        set { _isAlwaysNormalized = value; }
    }
    
    public Vector3 PreviousPosition { get; set; }

    protected virtual void Update()
    {
        if (TweakIfNeeded()) return;
        
        Touch touch;
        if (!IsTouchCaptured(out touch)) return;

        // Seeding the position here makes the first delta start from where the finger touched, not
        // from an older position.
        PreviousPosition = ParentCamera.ScreenToWorldPoint(touch.position);
    }

 
    protected override void TweakControl(Vector2 touchPosition)
    {
        //get new world coordinates
        Vector3 newPosition = ParentCamera.ScreenToWorldPoint(touchPosition);

        //calculate delta position. this will be your direction / movement vector
        Vector3 deltaPosition = newPosition - PreviousPosition;

        // With normalization on, only direction survives: a drag of (3,4,0) world units reports
        // (0.6,0.8,0), and a zero delta stays zero.
        if (IsAlwaysNormalized)
        {
            deltaPosition.Normalize();
        }
      
        CurrentAxisValues = deltaPosition;

        OnControllerMoved(deltaPosition);

        //set the new position as previous
        PreviousPosition = newPosition;
    }

}
