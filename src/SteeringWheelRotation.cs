/*
 * Turns a steering wheel model each frame from horizontal input and the rigidbody's speed, giving
 * less wheel angle the faster it moves and adding a random wobble that grows with speed; the rest
 * rotation saved in Start is the base each new angle is applied on.
 */
using UnityEngine;

public class SteeringWheelRotation : MonoBehaviour
{
	private float angleChangeTimer;
	private float steerwheelOffset;
	private float currentSteerAngle;
	private float speed;
	private float timer;
	private float oldAngle;
	private float newAngle;
	public float lowestSpeedAtSteer = 45, steerWheelRotateFactor = 1, steerWheelAngle, lowSpeedSteerAngle = 32, highSpeedSteerAngle = 1;
	public Transform steerWheel;
	private Quaternion rot;
	public Rigidbody RB;
	public bool controlled = true;
	public GameObject Vehicle;
	void Awake()
	{
		Vehicle = FindObjectOfType<GameplayScreensHandler>().CurrentVehicle;
	}
	void Start () 
	{
		rot = steerWheel.transform.localRotation;
	}
	void Update ()
	{
		if (controlled == true) {
			SteerWheelControl ();
		} 
	}
	void SteerWheelControl ()
	{
		// Velocity in metres per second times 3.6 gives km/h.
		speed = RB.velocity.magnitude*3.6f;
		if(angleChangeTimer < 0){
			// Jitter scales with speed, so at 36 km/h it spans up to ±14.4 degrees.
			steerwheelOffset = UnityEngine.Random.Range (-0.4f, 0.4f) * speed;
			angleChangeTimer += UnityEngine.Random.Range (0.2f,1);
		}
		// Divides back to metres per second; Mathf.Lerp clamps x at 1, so at 22.5 m/s with
		// lowestSpeedAtSteer 45, x is 0.5 and the angle is 16.5.
		float x = ((speed / 3.6f)/lowestSpeedAtSteer);
		currentSteerAngle = Mathf.Lerp (lowSpeedSteerAngle, highSpeedSteerAngle, x);
		currentSteerAngle *= Input.GetAxis("Horizontal");
		timer += Time.deltaTime * steerWheelRotateFactor;
		newAngle = Mathf.Lerp(oldAngle, ((currentSteerAngle*10)+steerwheelOffset), timer);
		steerWheelAngle = newAngle;
		// Rotates about the local Y axis on top of the rest rotation, not replacing it.
		steerWheel.transform.localRotation = rot * Quaternion.Euler (new Vector3(0,steerWheelAngle,0));
		oldAngle = steerWheelAngle;
		if(oldAngle == newAngle){
			timer = 0;
		}
		angleChangeTimer -= Time.deltaTime;
	}
}
