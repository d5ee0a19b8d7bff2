using EZCameraShake;
using UnityEngine;
using Xunit;

public class ControlsTests : SceneTest
{
	static GameObject ShakingCamera()
	{
		GameObject camera = Scenes.Make("Camera");
		camera.AddComponent<CameraShaker>();
		return camera;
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
		Host.Trigger(zone, "OnTriggerEnter", player);
		Host.Run(1);
		Assert.True(camera.transform.localPosition.magnitude > 1e-2f);
		Host.Trigger(zone, "OnTriggerExit", player);
		Host.Run(3.1f);
		Assert.True(camera.transform.localPosition.magnitude < 1e-4f);
	}
}
