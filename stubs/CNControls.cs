// Stand-in for the CN Controls package: a small working replacement of its base control and its
// joystick, written from what the project's touchpads and excavator scripts call.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	// The touch zone: a rectangle of this size around the control's position.
	public Vector2 TouchZoneSize = new Vector2(200, 200);
	public event Action<Vector2> ControllerMoved;
	public event Action FingerLifted;
	Camera parentCamera;
	int heldFinger = -1;

	public Vector2 CurrentAxisValues { get; protected set; }
	public bool IsCurrentlyTweaking { get; protected set; }

	public Camera ParentCamera
	{
		get
		{
			if (parentCamera == null)
				parentCamera = transform.parent.GetComponent<Camera>();
			return parentCamera;
		}
	}

	public float GetAxis(string axisName) { return axisName == "Horizontal" ? CurrentAxisValues.x : CurrentAxisValues.y; }

	// Takes a touch that has just begun inside the touch zone, and holds its finger.
	protected bool IsTouchCaptured(out Touch capturedTouch)
	{
		foreach (Touch touch in Input.touches)
		{
			Vector2 offset = (Vector2)ParentCamera.ScreenToWorldPoint(touch.position) - (Vector2)transform.position;
			if (touch.phase == TouchPhase.Began && Math.Abs(offset.x) <= TouchZoneSize.x / 2 && Math.Abs(offset.y) <= TouchZoneSize.y / 2)
			{
				heldFinger = touch.fingerId;
				IsCurrentlyTweaking = true;
				capturedTouch = touch;
				return true;
			}
		}
		capturedTouch = default(Touch);
		return false;
	}

	// Follows the held finger; false when no finger is held.
	protected bool TweakIfNeeded()
	{
		if (heldFinger < 0)
			return false;
		foreach (Touch touch in Input.touches)
		{
			if (touch.fingerId != heldFinger)
				continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				heldFinger = -1;
				ResetControlState();
			}
			else
				TweakControl(touch.position);
		}
		return true;
	}

	protected virtual void ResetControlState()
	{
		CurrentAxisValues = Vector2.zero;
		IsCurrentlyTweaking = false;
		OnFingerLifted();
	}

	protected void OnControllerMoved(Vector2 axisValues)
	{
		if (ControllerMoved != null)
			ControllerMoved(axisValues);
	}

	protected void OnFingerLifted()
	{
		if (FingerLifted != null)
			FingerLifted();
	}

	protected abstract void TweakControl(Vector2 touchPosition);
}

public class CNJoystick : CNAbstractController
{
	public float DragRadius = 100;

	protected virtual void Update()
	{
		if (TweakIfNeeded())
			return;
		Touch touch;
		if (IsTouchCaptured(out touch))
			TweakControl(touch.position);
	}

	// The axes are the finger's offset from the centre, clamped to the drag radius and divided by it.
	protected override void TweakControl(Vector2 touchPosition)
	{
		Vector2 offset = (Vector2)ParentCamera.ScreenToWorldPoint(touchPosition) - (Vector2)transform.position;
		if (offset.magnitude > DragRadius)
			offset = offset * (DragRadius / offset.magnitude);
		CurrentAxisValues = offset / DragRadius;
		OnControllerMoved(CurrentAxisValues);
	}
}
