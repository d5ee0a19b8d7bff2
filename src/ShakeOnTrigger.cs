/*
 * Keeps a shake that starts silenced, fading it in over one second when a Player-tagged collider
 * enters and out over three when it leaves.
 */
using UnityEngine;

public class ShakeOnTrigger : MonoBehaviour
{
	EZCameraShake.CameraShakeInstance _shakeInstance;
	
	void Start()
	{
		_shakeInstance = EZCameraShake.CameraShaker.Instance.StartShake(2.0f, 15.0f, 2.0f);
		_shakeInstance.StartFadeOut(0);
	}
	
	void OnTriggerEnter(Collider c)
	{
		if (c.CompareTag("Player"))
		{
			_shakeInstance.StartFadeIn(1.0f);
		}
	}
	
	void OnTriggerExit(Collider c)
	{
		if (c.CompareTag("Player"))
		{
			_shakeInstance.StartFadeOut(3.0f);
		}
	}
}
