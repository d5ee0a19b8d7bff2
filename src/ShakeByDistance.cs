/*
 * Runs one endless camera shake scaled by distance to Player: full at zero, none from Distance on,
 * half at Distance/2.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeByDistance : MonoBehaviour
{
	public GameObject Player;
	public float Distance = 10.0f;
	
	CameraShakeInstance _shakeInstance;
	
	void Start()
	{
		_shakeInstance = CameraShaker.Instance.StartShake(2, 14, 0);
	}
	
	void Update()
	{
		float distFromPlayer = Vector3.Distance(Player.transform.position, transform.position);
		_shakeInstance.ScaleMagnitude = 1 - Mathf.Clamp01(distFromPlayer / Distance);
	}
}
