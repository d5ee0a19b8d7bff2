/*
 * Each Left Shift press fires one camera shake with no fade-in that fades out over FadeOutTime.
 */
using UnityEngine;

public class ShakeOnKeyPress : MonoBehaviour
{
	public float Magnitude = 2;
	public float Roughness = 10;
	public float FadeOutTime = 5;
	
	void Update() 
	{
		if (Input.GetKeyDown(KeyCode.LeftShift))
		{
			EZCameraShake.CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0, FadeOutTime);
		}
	}
}
