using UnityEngine;


/// <summary>
/// Contains the behavior for a touchpad.
/// </summary>
public class CNTouchpad : CNAbstractController 
{
	[SerializeField]
	[HideInInspector]
	bool _isAlwaysNormalized = true;
	
	
	public bool IsAlwaysNormalized 
	{
		get 
		{
			return _isAlwaysNormalized;
		}
		set 
		{
			_isAlwaysNormalized = value;
		}
	}
	
	
	public Vector3 PreviousPosition 
	{
		get;
		set;
	}
	
	
	#region Update callbacks
	
	protected virtual void Update() 
	{
		if (TweakIfNeeded())
			return;
		
	    Touch touch;
		
		if (IsTouchCaptured(out touch) == false)
			return;
		        	
       	// Determine the new position
       	PreviousPosition = ParentCamera.ScreenToWorldPoint(touch.position);
	}
	
	#endregion
	
	
	#region TweakControl implementation
				
	protected override void TweakControl(Vector2 touchPosition) 
	{
		Vector3 newPosition = ParentCamera.ScreenToWorldPoint(touchPosition);
       	// The axis is the frame-to-frame drag in world space; normalizing keeps only direction, so
       	// drag speed is lost.
       	Vector3 drag = (newPosition - PreviousPosition);
		        	
		if (IsAlwaysNormalized == true) 
			drag.Normalize();
		
		// Update the private CurrentAxisValues so that derived classes can modify them
		CurrentAxisValues = drag;
			
		// Determine the new transform and fire the event
		OnControllerMoved(drag);
		
		PreviousPosition = newPosition;
	}
	
	#endregion
}
