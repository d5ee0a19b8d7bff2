using UnityEngine;

/// <summary>
/// Contains the behavior for a throwable touchpad. Inertia has been added so that the input keeps
/// going and fades out over time. The strength of this effect can be changed in the inspector by
/// altering the SpeedDecay value.
/// </summary>

public class CNThrowableTouchpad : CNTouchpad 
{		
	[SerializeField]
	[HideInInspector]
	float _speedDecay = .9f;
	
	
	public float SpeedDecay 
	{
		get 
		{
			return _speedDecay;
		}
		set 
		{
			_speedDecay = value;
		}
	}
	
	
	#region Update callback
	
	protected override void ResetControlState()
	{
		IsCurrentlyTweaking = false;
		OnFingerLifted();
	}
	

	protected override void Update() 
	{
        base.Update();
		
		// While a finger drags, the base update has set the axis and fired the event.
		if (IsCurrentlyTweaking)
			return;
		
		// Below a squared length of 0.001 the axis snaps to zero and events stop.
		if (CurrentAxisValues.sqrMagnitude <= .001f)
		{
			CurrentAxisValues = Vector2.zero;
			return;
		}
		
		// At 0.9, an axis of 1 decays to about 0.35 after ten frames.
		CurrentAxisValues *= SpeedDecay;
		OnControllerMoved(CurrentAxisValues);
	}
	
	#endregion
}
