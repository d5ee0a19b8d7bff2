/*
 * Tilts the excavator's hand and arm about local x from joystick input each physics step, with the
 * horizontal axis driving the hand and the vertical axis the arm; each wraps through 0/360 and
 * stops at two limit angles. It also flags whether the hand angle lies in a pick-up or drop-down
 * band, which LateUpdate writes to PlayerPrefs as 1 or 0.
 */
using UnityEngine;

public class ExcavatorControllsDigging : MonoBehaviour
{
	
	//object references
	[HideInInspector]
	public CNJoystick JoyStick;
	
	[HideInInspector]
	public float VerticalMovement;
	[HideInInspector]
	public float HorizontalMovement;

	//VARIABLES


	//excavator HAND
	public GameObject ExcavatorHand;
	public float MaxExcavatorHandAngleSingleTime; //Max Amount to "hit Gas"
	public float ExcavatorHandAngleLimitLower;
	public float ExcavatorHandAngleLimitUpper;
	public float ExcavatorHandNormalizedValue;


	//excavator ARM
	public GameObject ExcavatorArm;
	public float MaxExcavatorArmAngleSingleTime; //Max Amount to "hit Gas"
	public float ExcavatorArmAngleLimitLower;
	public float ExcavatorArmAngleLimitUpper;

	public float LastHandAngle;
	public float LastArmAngle;

	private bool FingerDown;

	public float handX;

	public bool HasHandPickedUp;
	public bool HasHandDropedDown;
	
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
		// VerticalMovement holds the horizontal axis and HorizontalMovement the vertical one; the
		// hand uses the first, the arm the second.
		VerticalMovement = JoyStick.GetAxis("Horizontal");
		HorizontalMovement = JoyStick.GetAxis("Vertical");
		
		// Release is detected on the vertical axis only; the arm and hand angles are saved on the
		// first step it returns to zero.
		if(HorizontalMovement != 0)
		{
			FingerDown = true;
		}
		else
		{
			if(FingerDown)
			{
				LastArmAngle = ExcavatorArm.transform.localEulerAngles.x;
				LastHandAngle = ExcavatorHand.transform.localEulerAngles.x;
			}
			FingerDown = false;
		}
	}



	void SetHasHandPickedUp()
	{
		if (handX >= 50 && handX <= 90)
		{
			HasHandPickedUp = true;
		}
		else
		{
			HasHandPickedUp = false;
		}
	}

	void SetHasHandDropedDown()
	{
		if (handX <= 350 && handX >= 330)
		{
			HasHandDropedDown = true;
		}
		else
		{
			HasHandDropedDown = false;
		}
	}

	void LateUpdate()
	{
		if (HasHandPickedUp)
		{
			PlayerPrefs.SetInt("HasHandPickedUp", 1);
		}
		else
		{
			PlayerPrefs.SetInt("HasHandPickedUp", 0);
		}

		if (HasHandDropedDown)
		{
			PlayerPrefs.SetInt("HasHandDropedDown", 1);
		}
		else
		{
			PlayerPrefs.SetInt("HasHandDropedDown", 0);
		}

	}
	
	void FixedUpdate()
	{
		// The flags are set before handX is updated below, so they reflect the hand angle from the
		// previous step; handX also keeps its last value while the horizontal axis is zero.
		SetHasHandPickedUp();
		SetHasHandDropedDown();
		GetInput();
		

		//this is the Excavator hand
		if(JoyStick.GetAxis("Horizontal") != 0)
		{
			//Left HAND
			handX = ExcavatorHand.transform.localEulerAngles.x;
		
			handX += VerticalMovement * speed;
				
			if(handX < 0 && VerticalMovement < 0)
				handX = 359.99f;
				
			if(handX > 360 && VerticalMovement > 0)
				handX = 0;	
			
			// Same snapping as the arm: moving negatively into the 10 degrees under the upper
			// limit pins handX to it, and moving positively into the 10 degrees over the lower
			// limit pins it to the lower one.
			if(VerticalMovement < 0 && handX < ExcavatorHandAngleLimitUpper  && handX > ExcavatorHandAngleLimitUpper - 10)
				handX = ExcavatorHandAngleLimitUpper;
			
			
			if(VerticalMovement > 0 && handX > ExcavatorHandAngleLimitLower && handX < ExcavatorHandAngleLimitLower + 10)
				handX = ExcavatorHandAngleLimitLower;

			ExcavatorHand.transform.localRotation = Quaternion.Euler(handX, ExcavatorHand.transform.localEulerAngles.y, ExcavatorHand.transform.localEulerAngles.z);
			
			// With limits 20 and 80 and handX 50 this gives 0.5; outside the limits it drops below
			// 0 or rises above 1.
			ExcavatorHandNormalizedValue =  (handX - ExcavatorHandAngleLimitLower) / (ExcavatorHandAngleLimitUpper - ExcavatorHandAngleLimitLower);
			
		}
		
		//this is the Excavator Arm
		if(JoyStick.GetAxis("Vertical") != 0)
		{
			float armX = ExcavatorArm.transform.localEulerAngles.x;
		
			armX += HorizontalMovement * speed ;
				
			if(armX < 0 && HorizontalMovement < 0)
				armX = 359.99f;
				
			if(armX > 360 && HorizontalMovement > 0)
				armX = 0;	
			
			if(HorizontalMovement < 0 && armX < ExcavatorArmAngleLimitUpper  && armX > ExcavatorArmAngleLimitUpper - 10)
				armX = ExcavatorArmAngleLimitUpper;
			
			
			if(HorizontalMovement > 0 && armX > ExcavatorArmAngleLimitLower && armX < ExcavatorArmAngleLimitLower + 10)
				armX = ExcavatorArmAngleLimitLower;
			
			
			ExcavatorArm.transform.localRotation = Quaternion.Euler(armX, ExcavatorArm.transform.localEulerAngles.y, ExcavatorArm.transform.localEulerAngles.z);
		}
	}

	
    public float convertRange (float originalStart, float originalEnd, float newStart, float newEnd, float value)
	{
      float orginalRange = (originalEnd - originalStart);
      float newRange = (newEnd - newStart);
      return (((value - originalStart) * newRange) / orginalRange) + newStart;
	}
}
