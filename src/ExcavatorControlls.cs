using UnityEngine;

/// <summary>
/// The vertical joystick axis pitches FullArm about local X within limits; the horizontal axis yaws
/// ExcBase about local Y with no limit.
/// </summary>
public class ExcavatorControlls : MonoBehaviour
{
	
	//object references
	[HideInInspector]
	public CNJoystick JoyStick;
	
	[HideInInspector]
	public CNTouchpad TouchPad;
	
	[HideInInspector]
	public float VerticalMovement;
	[HideInInspector]
	public float HorizontalMovement;
	[HideInInspector]
	public float VerticalTouchPadMovement;
	[HideInInspector]
	public float HorizontalTouchPadMovement;
	
	
	//Rotation slider excavator
    public GameObject Excavator;
    public GameObject FullArm;
    public float UpperLimitFullArmAngle;
    public float LowerLimitFullArmAngle;

    public float LastFullArmAngle;
	
	public GameObject ExcBase;
    public float LastBaseAngle;
	
	private bool FingerDown;
	
	public float speed = 1;
	
	void Start()
    {
		GetJoyStick();
	}
	
	void GetJoyStick()
	{
		if(JoyStick == null)
		{
			JoyStick = gameObject.GetComponent<CNJoystick>();
		}
    }
	
	void GetInput()
	{
		VerticalMovement = JoyStick.GetAxis("Vertical");
		HorizontalMovement = JoyStick.GetAxis("Horizontal");
		
		if(HorizontalMovement != 0)
		{
			FingerDown = true;
		}
		else
		{
			// Angles are saved once, when the horizontal axis returns to zero; vertical-only moves
			// never save.
			if(FingerDown)
			{
				LastBaseAngle = ExcBase.transform.localEulerAngles.y;
				LastFullArmAngle = FullArm.transform.localEulerAngles.x;
			}
			FingerDown = false;
		}
	}
	
	void FixedUpdate()
	{
		GetInput();
		
		float tempY = VerticalMovement;
		float tempX = HorizontalMovement;
		
		
		//this is the full arm
		if(JoyStick.GetAxis("Vertical") != 0)
		{
			float tempX2 = FullArm.transform.localEulerAngles.x;
		
			tempX2 += tempY * speed;
				
			// localEulerAngles stays in 0..360, so one step can only leave that range slightly;
			// these wrap it back.
			if(tempX2 < 0 && tempY < 0)
				tempX2 = 359.99f;
				
			if(tempX2 > 360 && tempY > 0)
				tempX2 = 0;	
			
			// Moving negative into the 10 degrees below the upper limit holds the angle there; a
			// limit of 300 turns 295 into 300.
			if(tempY < 0 && tempX2 < UpperLimitFullArmAngle && tempX2 > UpperLimitFullArmAngle - 10)
				tempX2 = UpperLimitFullArmAngle;
			
			
			if(tempY > 0 && tempX2 > LowerLimitFullArmAngle && tempX2 < LowerLimitFullArmAngle + 10)
				tempX2 = LowerLimitFullArmAngle;
			
			
			FullArm.transform.localRotation = Quaternion.Euler(tempX2, FullArm.transform.localEulerAngles.y, FullArm.transform.localEulerAngles.z);
			
		}
		
		//this is the excavator base
		if(JoyStick.GetAxis("Horizontal") != 0 )
		{
			float tempY2 = ExcBase.transform.localEulerAngles.y;
		
			tempY2 += tempX * speed;
				
			if(tempY2 < 0 && tempX < 0)
				tempY2 = 359.99f;
				
			if(tempY2 > 360 && tempX > 0)
				tempY2 = 0;	
			
		
			ExcBase.transform.localRotation = Quaternion.Euler(ExcBase.transform.localEulerAngles.x, tempY2, ExcBase.transform.localEulerAngles.z);
		}
		
	}
	

    /// <summary>
    /// Linear remap: 5 in 0..10 becomes 150 in 100..200.
    /// </summary>
    public float convertRange (float originalStart, float originalEnd, float newStart, float newEnd, float value)
	{
      float orginalRange = (originalEnd - originalStart);
      float newRange = (newEnd - newStart);
      float NewValue = (((value - originalStart) * newRange) / orginalRange) + newStart;
 
      return (NewValue);
	}
}
