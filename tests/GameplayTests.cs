using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	static bool CanControl(GameObject vehicle) { return vehicle.GetComponent<RCC_CarControllerV3>().canControl; }

	[Theory]
	[InlineData(0, 3, "Throw Tracks on the target Point")]
	[InlineData(1, 0, "Crush The Stones With Crusher")]
	[InlineData(2, 4, "Use Blader to Destroy Medium Sized Rocks")]
	[InlineData(3, 3, "Use Truck to throw grain sand in the area")]
	[InlineData(4, 1, "Set Middle rail patches in the area")]
	public void LevelStartSetsUpItsFirstStep(int level, int vehicle, string hint)
	{
		GameplayScreensHandler screens = Gameplay(level);
		Assert.True(screens.Levels[level].activeSelf);
		Assert.Equal(new[] { vehicle }, Enumerable.Range(0, 5).Where(i => CanControl(screens.Vehicles[i])));
		Assert.Same(screens.Vehicles[vehicle].transform, screens.MainCamera.GetComponent<RCC_Camera>().playerCar);
		Assert.Same(screens.Vehicles[vehicle].transform, screens.MainCamera.GetComponent<DragMouseOrbit>().target);
		Assert.Equal(0, PlayerPrefs.GetInt("Task"));
		Assert.Equal(hint, screens.LevelInfoText.text);
		Assert.False(screens.PauseScreen.activeSelf || screens.GCScreen.activeSelf || screens.GFScreen.activeSelf);
		// The hint hides 3 s of scaled time later.
		Time.timeScale = 0.5f;
		Host.Run(5.9f);
		Assert.True(screens.LevelInfoTextObj.activeSelf);
		Host.Run(0.2f);
		Assert.False(screens.LevelInfoTextObj.activeSelf);
	}
}
