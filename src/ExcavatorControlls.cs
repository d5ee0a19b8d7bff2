/*
 * Turns joystick input into excavator rotations each physics step: the vertical axis tilts the
 * full arm about local x between two limit angles, and the horizontal axis spins the base about
 * local y, wrapping freely through 0/360.
 */
using UnityEngine;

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
		
		// FingerDown tracks only the horizontal axis, so the base and arm angles are saved once,
		// on the first step that axis returns to zero.
		if(HorizontalMovement != 0)
		{
			FingerDown = true;
		}
		else
		{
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
		
		
		//this is the full arm
		if(JoyStick.GetAxis("Vertical") != 0)
		{
			float fullArmX = FullArm.transform.localEulerAngles.x;
		
			fullArmX += VerticalMovement * speed;
				
			// localEulerAngles lies in 0 to 360, so a step below zero wraps to just under 360 and
			// one past 360 wraps to 0.
			if(fullArmX < 0 && VerticalMovement < 0)
				fullArmX = 359.99f;
				
			if(fullArmX > 360 && VerticalMovement > 0)
				fullArmX = 0;	
			
			// With UpperLimitFullArmAngle 300 and speed 1, moving down from 300 gives 299, inside
			// the 10-degree band below the limit, so it snaps back to 300; the lower limit does
			// the same for upward motion.
			if(VerticalMovement < 0 && fullArmX < UpperLimitFullArmAngle && fullArmX > UpperLimitFullArmAngle - 10)
				fullArmX = UpperLimitFullArmAngle;
			
			
			if(VerticalMovement > 0 && fullArmX > LowerLimitFullArmAngle && fullArmX < LowerLimitFullArmAngle + 10)
				fullArmX = LowerLimitFullArmAngle;
			
			
			FullArm.transform.localRotation = Quaternion.Euler(fullArmX, FullArm.transform.localEulerAngles.y, FullArm.transform.localEulerAngles.z);
			
		}
		
		//this is the excavator base
		if(JoyStick.GetAxis("Horizontal") != 0 )
		{
			float baseY = ExcBase.transform.localEulerAngles.y;
		
			baseY += HorizontalMovement * speed;
				
			if(baseY < 0 && HorizontalMovement < 0)
				baseY = 359.99f;
				
			if(baseY > 360 && HorizontalMovement > 0)
				baseY = 0;	
			
		
			ExcBase.transform.localRotation = Quaternion.Euler(ExcBase.transform.localEulerAngles.x, baseY, ExcBase.transform.localEulerAngles.z);
		}
		
	}
	

    public float convertRange (float originalStart, float originalEnd, float newStart, float newEnd, float value)
	{
      float orginalRange = (originalEnd - originalStart);
      float newRange = (newEnd - newStart);
      // Linear remap, e.g. 5 in 0 to 10 onto 0 to 100 gives (5 * 100) / 10 + 0 = 50.
      return (((value - originalStart) * newRange) / orginalRange) + newStart;
	}
}
