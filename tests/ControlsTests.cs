/*
 * Drives the excavator joysticks, the touchpads, the steering wheel and the camera shakers through
 * the simulated host. Each test feeds in touches, axes, keys or trigger calls, runs frames or
 * seconds, and then checks angles, PlayerPrefs flags, axis values or the camera's local offset.
 * The excavator tests call Gameplay(4) and then ExcavatorControlling() first, so the joystick
 * objects are active before a finger lands on them. The shake tests build a bare camera carrying
 * CameraShaker, and a shake shows up as a non-zero local position.
 */
using EZCameraShake;
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
	// Touches a joystick of the Gameplay scene at its centre and drags the finger by (dx, dy).
	static void Drag(GameObject joystick, float dx, float dy)
	{
		// The joystick's transform position is used as the touch point. A frame runs between Began
		// and Moved so the press and the drag arrive in separate frames, and the finger stays down
		// when this returns.
		Vector3 centre = joystick.transform.position;
		Host.Touch(0, TouchPhase.Began, centre.x, centre.y);
		Host.Frame();
		Host.Touch(0, TouchPhase.Moved, centre.x + dx, centre.y + dy);
	}

	[Fact]
	public void BoomJoystickPitchesTheArmWithinItsLimitAndYawsTheBasePastZero()
	{
		GameplayScreensHandler screens = Gameplay(4);
		screens.ExcavatorControlling();
		ExcavatorControlls boom = screens.ExcavatorControl1.GetComponent<ExcavatorControlls>();
		// Dragging 100 upward for 1.2 s is expected to drive the arm's pitch onto
		// LowerLimitFullArmAngle and hold it there, to two decimals.
		Drag(screens.ExcavatorControl1, 0, 100);
		Host.Run(1.2f);
		Assert.Equal(boom.LowerLimitFullArmAngle, boom.FullArm.transform.localEulerAngles.x, 2);
		Host.Touch(0, TouchPhase.Moved, 50, 150);
		Host.Run(0.2f);
		// A yaw between 340 and 360 means the base has turned below zero and wrapped, because
		// localEulerAngles reports angles from 0 to 360.
		Assert.InRange(boom.ExcBase.transform.localEulerAngles.y, 340, 360);
		Host.Touch(0, TouchPhase.Ended, 50, 150);
		Host.Run(0.1f);
		// Releasing the finger is expected to store the base yaw and arm pitch of that moment as
		// LastBaseAngle and LastFullArmAngle.
		Assert.Equal(boom.ExcBase.transform.localEulerAngles.y, boom.LastBaseAngle);
		Assert.Equal(boom.LowerLimitFullArmAngle, boom.LastFullArmAngle, 2);
	}

	[Fact]
	public void DiggingJoystickPitchesHandAndArmWithinLimitsAndFlagsTheHand()
	{
		GameplayScreensHandler screens = Gameplay(4);
		screens.ExcavatorControlling();
		ExcavatorControllsDigging digging = screens.ExcavatorControl2.GetComponent<ExcavatorControllsDigging>();
		// A purely sideways drag of 100 pitches the hand. Reaching the lower hand limit sets the
		// HasHandPickedUp pref to 1.
		Drag(screens.ExcavatorControl2, 100, 0);
		Host.Run(2);
		Assert.Equal(digging.ExcavatorHandAngleLimitLower, digging.ExcavatorHand.transform.localEulerAngles.x, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("HasHandPickedUp"));
		// Moving the finger further right drives the hand to its upper limit and swaps the flags:
		// picked-up goes to 0 and dropped-down to 1.
		Host.Touch(0, TouchPhase.Moved, 550, 150);
		Host.Run(3);
		Assert.Equal(digging.ExcavatorHandAngleLimitUpper, digging.ExcavatorHand.transform.localEulerAngles.x, 2);
		Assert.Equal(0, PlayerPrefs.GetInt("HasHandPickedUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("HasHandDropedDown"));
		Host.Touch(0, TouchPhase.Moved, 650, 250);
		Host.Run(2);
		Assert.Equal(digging.ExcavatorArmAngleLimitLower, digging.ExcavatorArm.transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void ConvertRangeRemapsLinearly()
	{
		// Both classes map linearly: 5 is halfway through 0..10, so it lands halfway through
		// 100..200, at 100 + 5 × (200 − 100) / 10 = 150.
		Assert.Equal(150, new GameObject("Boom").AddComponent<ExcavatorControlls>().convertRange(0, 10, 100, 200, 5));
		Assert.Equal(150, new GameObject("Digging").AddComponent<ExcavatorControllsDigging>().convertRange(0, 10, 100, 200, 5));
	}

	[Fact]
	public void TouchpadsGiveANormalizedAxisAndTheThrowableOneDecaysToZero()
	{
		GameObject camera = Scenes.Make("Camera");
		camera.AddComponent<Camera>();
		CNTouchpad pad = Scenes.Make("Touchpad", true, camera).AddComponent<CNTouchpad>();
		CNThrowableTouchpad throwable = Scenes.Make("ThrowableTouchpad", true, camera).AddComponent<CNThrowableTouchpad>();
		int moves = 0, thrownMoves = 0;
		pad.ControllerMoved += axes => moves++;
		throwable.ControllerMoved += axes => thrownMoves++;
		Host.Touch(0, TouchPhase.Began, 10, 10);
		Host.Frame();
		Host.Touch(0, TouchPhase.Moved, 40, 50);
		Host.Frame();
		// Each pad raises ControllerMoved exactly once for the single Moved frame.
		Assert.Equal(1, moves);
		Assert.Equal(1, thrownMoves);
		// The finger moved by (30, 40), a length of 50. Normalised, that is (0.6, 0.8), so the
		// vertical axis reads 0.8.
		Assert.Equal(0.8f, pad.GetAxis("Vertical"), 4);
		Assert.Equal(1f, throwable.CurrentAxisValues.magnitude, 4);
		Host.Touch(0, TouchPhase.Ended, 40, 50);
		Host.Frame();
		// One frame after release the throwable pad keeps moving at 0.9 of its last magnitude and
		// is no longer being tweaked. Within a second it has decayed to exactly zero.
		Assert.Equal(0.9f, throwable.CurrentAxisValues.magnitude, 4);
		Assert.False(throwable.IsCurrentlyTweaking);
		Host.Run(1);
		Assert.Equal(Vector2.zero, throwable.CurrentAxisValues);
	}

	[Fact]
	public void SteeringWheelTurnsWithTheAxisLessAtSpeed()
	{
		GameplayScreensHandler screens = Gameplay(0);
		SteeringWheelRotation wheel = screens.Vehicles[3].GetComponent<SteeringWheelRotation>();
		Host.SetAxis("Horizontal", 1);
		Host.Run(4);
		float slow = wheel.steerWheelAngle;
		// With full right input held for 4 s at rest, the wheel angle settles between 250 and 320.
		// The steering wheel's local yaw mirrors it.
		Assert.InRange(slow, 250, 320);
		Assert.Equal(slow, wheel.steerWheel.localEulerAngles.y, 2);
		wheel.RB.velocity = new Vector3(0, 0, 20);
		Host.Run(4);
		// At a forward speed of 20, the same input must leave the wheel more than 50 below its
		// resting angle.
		Assert.True(wheel.steerWheelAngle < slow - 50);
	}

	static GameObject ShakingCamera()
	{
		GameObject camera = Scenes.Make("Camera");
		camera.AddComponent<CameraShaker>();
		return camera;
	}

	[Fact]
	public void LeftShiftShakesOnceAndDistanceScalesTheShake()
	{
		GameObject camera = ShakingCamera();
		camera.AddComponent<ShakeOnKeyPress>();
		Press(KeyCode.LeftShift);
		Host.Run(1);
		// One press shakes the camera within a second. By 5.1 s the shake has faded to under 1e-4.
		Assert.NotEqual(Vector3.zero, camera.transform.localPosition);
		Host.Run(4.1f);
		Assert.True(camera.transform.localPosition.magnitude < 1e-4f);

		Host.Clear();
		camera = ShakingCamera();
		ShakeByDistance byDistance = Scenes.Make("Shaker").AddComponent<ShakeByDistance>();
		byDistance.Player = Scenes.Make("Player");
		// A player placed exactly at Distance gives no shake. Moving it to the shaker's origin
		// gives one above 1e-2.
		byDistance.Player.transform.position = new Vector3(0, 0, byDistance.Distance);
		Host.Run(1);
		Assert.True(camera.transform.localPosition.magnitude < 1e-4f);
		byDistance.Player.transform.position = Vector3.zero;
		Host.Run(1);
		Assert.True(camera.transform.localPosition.magnitude > 1e-2f);
	}

	[Fact]
	public void TriggerShakesTheCameraOnlyWhileThePlayerIsInside()
	{
		GameObject camera = ShakingCamera();
		GameObject zone = Scenes.Make("Zone");
		zone.AddComponent<ShakeOnTrigger>();
		Collider stone = Scenes.Make("Stone").AddComponent<CapsuleCollider>();
		Collider player = Scenes.Make("Player").AddComponent<CapsuleCollider>();
		player.gameObject.tag = "Player";
		Host.Trigger(zone, "OnTriggerEnter", stone);
		Host.Run(1);
		Assert.Equal(Vector3.zero, camera.transform.localPosition);
		// The stone entering has no effect because only the collider tagged "Player" starts the
		// shake.
		Host.Trigger(zone, "OnTriggerEnter", player);
		Host.Run(1);
		Assert.True(camera.transform.localPosition.magnitude > 1e-2f);
		Host.Trigger(zone, "OnTriggerExit", player);
		// After the player leaves, the shake is expected to fade out within 3.1 s.
		Host.Run(3.1f);
		Assert.True(camera.transform.localPosition.magnitude < 1e-4f);
	}
}
