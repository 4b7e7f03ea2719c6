// Stand-in for the CN Controls package: the abstract controller the touchpads build on, the joystick
// (a drag on the stick gives the axes) and the follow-camera type. They read the host's touches.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	public Camera ParentCamera { get { return Camera.main; } }

	public Vector2 CurrentAxisValues { get; protected set; }

	public bool IsCurrentlyTweaking { get; protected set; }

	public float GetAxis(string axisName)
	{
		return axisName == "Horizontal" ? CurrentAxisValues.x : axisName == "Vertical" ? CurrentAxisValues.y : 0f;
	}

	public void Disable()
	{
		ResetControlState();
		enabled = false;
	}

	/// <summary>The package raises its moved and lifted events here; nothing in the game listens.</summary>
	protected void OnControllerMoved(Vector3 input) { }

	protected void OnFingerLifted() { }

	protected virtual void ResetControlState()
	{
		IsCurrentlyTweaking = false;
		CurrentAxisValues = Vector2.zero;
		OnFingerLifted();
	}

	/// <summary>While a finger is held, hands its position to TweakControl; a lifted finger resets.</summary>
	protected bool TweakIfNeeded()
	{
		if (!IsCurrentlyTweaking) return false;
		if (Input.touchCount == 0) ResetControlState();
		else TweakControl(Input.GetTouch(0).position);
		return true;
	}

	protected bool IsTouchCaptured(out Touch capturedTouch)
	{
		capturedTouch = Input.touchCount > 0 ? Input.GetTouch(0) : default(Touch);
		IsCurrentlyTweaking = Input.touchCount > 0;
		return IsCurrentlyTweaking;
	}

	protected abstract void TweakControl(Vector2 touchPosition);
}

/// <summary>The stick sits at the screen origin; a finger DragRadius away on an axis gives that axis in full.</summary>
public class CNJoystick : CNAbstractController
{
	const float DragRadius = 100f;

	void Update()
	{
		if (TweakIfNeeded()) return;
		Touch touch;
		if (IsTouchCaptured(out touch)) TweakControl(touch.position);
	}

	protected override void TweakControl(Vector2 touchPosition)
	{
		Vector3 axes = new Vector3(Math.Clamp(touchPosition.x / DragRadius, -1f, 1f), Math.Clamp(touchPosition.y / DragRadius, -1f, 1f), 0);
		CurrentAxisValues = axes;
		OnControllerMoved(axes);
	}
}

public class CameraFollowExample : MonoBehaviour { }
