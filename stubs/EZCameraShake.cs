// Stand-in for the EZCameraShake package: a small working replacement of its shaker and shake
// instances, written from what the project's scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShakeInstance
	{
		public float Magnitude;
		public float ScaleMagnitude = 1;
		public bool DeleteOnInactive;
		// The fade, 0..1, and its change a second; ShakeOnce fades out once the fade is full.
		float fade, fadeSpeed, fadeOutWhenFull = -1;

		public CameraShakeInstance(float magnitude, float fadeInTime, float fadeOutTime)
		{
			Magnitude = magnitude;
			fadeOutWhenFull = fadeOutTime;
			StartFadeIn(fadeInTime);
		}

		// Faded out: it moves the camera no more.
		public bool IsInactive { get { return fade <= 0 && fadeSpeed <= 0; } }

		public void StartFadeIn(float seconds) { Fade(1, seconds); }
		public void StartFadeOut(float seconds) { Fade(0, seconds); }

		void Fade(float to, float seconds)
		{
			if (seconds <= 0)
				fade = to;
			fadeSpeed = seconds <= 0 ? 0 : (to - fade) / seconds;
		}

		internal Vector3 Step(float deltaTime)
		{
			fade = Mathf.Clamp01(fade + fadeSpeed * deltaTime);
			if (fade >= 1 && fadeOutWhenFull >= 0)
			{
				StartFadeOut(fadeOutWhenFull);
				fadeOutWhenFull = -1;
			}
			float size = Magnitude * ScaleMagnitude * fade;
			return new Vector3(Random.Range(-size, size), Random.Range(-size, size), Random.Range(-size, size));
		}
	}

	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;
		readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
		Vector3 offset;

		void Awake() { Instance = this; }

		// A sustained shake; roughness is not modelled.
		public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
		{
			CameraShakeInstance shake = new CameraShakeInstance(magnitude, fadeInTime, -1);
			shakes.Add(shake);
			return shake;
		}

		// A shake that fades in, then out, and is then removed.
		public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			CameraShakeInstance shake = new CameraShakeInstance(magnitude, fadeInTime, fadeOutTime) { DeleteOnInactive = true };
			shakes.Add(shake);
			return shake;
		}

		// The object rests where it was put, plus the sum of the shakes' offsets.
		void Update()
		{
			Vector3 sum = Vector3.zero;
			foreach (CameraShakeInstance shake in shakes)
				sum += shake.Step(Time.deltaTime);
			shakes.RemoveAll(s => s.DeleteOnInactive && s.IsInactive);
			transform.localPosition += sum - offset;
			offset = sum;
		}
	}
}
