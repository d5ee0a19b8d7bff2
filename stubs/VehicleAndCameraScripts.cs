// Plain stand-ins for the camera and vehicle scripts of outside packages (the realistic car
// controller's camera and car, a mouse orbit camera, Unity's standard SmoothFollow): they hold what
// the project's scripts set, and move nothing.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;

	public void SetPlayerCar(GameObject player) { playerCar = player.transform; }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}

public class DragMouseOrbit : MonoBehaviour
{
	public Transform target;
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour { }
}
