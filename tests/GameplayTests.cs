/*
 * Plays the Gameplay scene level by level and checks how GameplayScreensHandler drives it. The
 * checks cover which vehicle is controllable and followed by the camera, the "Task" pref that
 * counts steps, the hint text, the pause, complete, fail and card screens, Time.timeScale, the ad
 * lines written to the host log, and the scene chosen by each button. Several checks depend on
 * static fields of the handler (Pick, Drop, countMarkers, CrusherRotate, BladerRotate,
 * ObitCamCheck), so a test sets these itself when it depends on their start value. Timed steps are
 * checked on both sides of their deadline, for example 2.9 s and then 3.1 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	static bool CanControl(GameObject vehicle) { return vehicle.GetComponent<RCC_CarControllerV3>().canControl; }
	static bool Kinematic(GameObject vehicle) { return vehicle.GetComponent<Rigidbody>().isKinematic; }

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
		// Of the five vehicles, only the level's first vehicle may have canControl set. Both
		// camera scripts must target that same vehicle.
		Assert.Equal(new[] { vehicle }, Enumerable.Range(0, 5).Where(i => CanControl(screens.Vehicles[i])));
		Assert.Same(screens.Vehicles[vehicle].transform, screens.MainCamera.GetComponent<RCC_Camera>().playerCar);
		Assert.Same(screens.Vehicles[vehicle].transform, screens.MainCamera.GetComponent<DragMouseOrbit>().target);
		Assert.Equal(0, PlayerPrefs.GetInt("Task"));
		Assert.Equal(hint, screens.LevelInfoText.text);
		Assert.False(screens.PauseScreen.activeSelf || screens.GCScreen.activeSelf || screens.GFScreen.activeSelf);
		// The hint hides 3 s of scaled time later.
		Time.timeScale = 0.5f;
		// At half speed, 3 s of scaled time take 6 s of run time, so the hint is still visible at
		// 5.9 s and hidden by 6.1 s.
		Host.Run(5.9f);
		Assert.True(screens.LevelInfoTextObj.activeSelf);
		Host.Run(0.2f);
		Assert.False(screens.LevelInfoTextObj.activeSelf);
	}

	[Theory]
	[InlineData(0, 2)]
	[InlineData(1, 3)]
	[InlineData(2, 2)]
	[InlineData(3, 2)]
	[InlineData(4, 1)]
	public void LevelCompletesAfterItsSteps(int level, int steps)
	{
		GameplayScreensHandler screens = Gameplay(level);
		// Every step before the last advances "Task" by one without completing the level. The last
		// call to TaskHandler shows the complete screen.
		for (int step = 1; step < steps; step++)
		{
			screens.TaskHandler();
			Assert.Equal(step, PlayerPrefs.GetInt("Task"));
			Assert.False(screens.GCScreen.activeSelf);
		}
		screens.TaskHandler();
		Assert.True(screens.GCScreen.activeSelf);
	}

	[Fact]
	public void LevelFourCompletesOnlyAtTaskZero()
	{
		GameplayScreensHandler screens = Gameplay(4);
		// Level 4 has a single step, so a "Task" of 1 must not count as completion.
		PlayerPrefs.SetInt("Task", 1);
		screens.TaskHandler();
		Assert.False(screens.GCScreen.activeSelf);
	}

	[Theory]
	[InlineData(0, 1, "Move Tracks on the target Point")]
	[InlineData(2, 2, "Use Road Roller to level the area")]
	[InlineData(3, 1, "Set Side Railing in the area")]
	public void NextStepHandsOverToItsVehicle(int level, int vehicle, string hint)
	{
		GameplayScreensHandler screens = Gameplay(level);
		GameObject first = screens.CurrentVehicle;
		screens.TaskHandler();
		Assert.Same(screens.Vehicles[vehicle], screens.CurrentVehicle);
		Assert.True(CanControl(screens.Vehicles[vehicle]));
		// The handover disables control of the previous vehicle and deactivates it.
		Assert.False(CanControl(first) || first.activeSelf);
		Assert.Same(screens.Vehicles[vehicle].transform, screens.MainCamera.GetComponent<RCC_Camera>().playerCar);
		Assert.Equal(hint, screens.LevelInfoText.text);
	}

	[Fact]
	public void MinesAdvanceOnTheThirdDropAndTheExplosionCompletesLevelOne()
	{
		// These flags are static and outlive a test, so they are cleared before the scene starts.
		GameplayScreensHandler.Pick = GameplayScreensHandler.Drop = false;
		GameplayScreensHandler screens = Gameplay(1);
		screens.TaskHandler();
		// Step one of level 1 swaps the first vehicle for the walking character that carries the
		// bombs.
		Assert.True(screens.Character.activeSelf && !screens.Vehicles[0].activeSelf);
		screens.PickBomb();
		screens.DropBomb();
		screens.DropBomb();
		// After a pick and two drops, both flags are set, and within 3 s "Task" becomes 1.
		Assert.True(GameplayScreensHandler.Pick && GameplayScreensHandler.Drop);
		Host.Run(3);
		Assert.Equal(1, PlayerPrefs.GetInt("Task"));
		screens.DropBomb();
		screens.DropBomb();
		Host.Run(1.9f);
		// Two more drops move "Task" to 2 only after 1.9 s have passed; by 4.9 s it has advanced.
		// The explosion collider then appears, but the level is not yet complete.
		Assert.Equal(1, PlayerPrefs.GetInt("Task"));
		Host.Run(3);
		Assert.Equal(2, PlayerPrefs.GetInt("Task"));
		Assert.True(screens.ExplosionCollider.activeSelf && !screens.GCScreen.activeSelf);

		screens.ExplosionButton();
		// The explosion reparents the main camera under MainCamFollow and puts it at the explosive
		// site. It also fires every particle object and hides the bombs, the big rocks and the
		// button.
		Assert.Same(GameObject.Find("MainCamFollow").transform, screens.MainCamera.transform.parent);
		Assert.Equal(screens.ExplosiveSite.transform.position, screens.MainCamera.transform.position);
		Assert.True(screens.ExplosionParticles.All(p => p.activeSelf));
		Assert.False(screens.BombParent.activeSelf || screens.BigRocksParent.activeSelf || screens.ExplodeButton.activeSelf);
		Host.Run(2.9f);
		// By 2.9 s the camera has left the site. The complete screen appears between 2.9 s and 3.1
		// s.
		Assert.NotEqual(screens.ExplosiveSite.transform.position, screens.MainCamera.transform.position);
		Assert.False(screens.GCScreen.activeSelf);
		Host.Run(0.2f);
		Assert.True(screens.GCScreen.activeSelf);
	}

	[Fact]
	public void MarkersAdvanceTheRoadRollerOnlyWhenAllArePlaced()
	{
		GameplayScreensHandler screens = Gameplay(2);
		screens.TaskHandler();
		GameplayScreensHandler.countMarkers = 2;
		// TaskChecker completes the road-roller step only at three placed markers. With 2 nothing
		// happens even after 5 s, and with 3 the level completes between 3.9 s and 4.1 s.
		screens.TaskChecker();
		Host.Run(5);
		Assert.False(screens.GCScreen.activeSelf);
		GameplayScreensHandler.countMarkers = 3;
		screens.TaskChecker();
		Host.Run(3.9f);
		Assert.False(screens.GCScreen.activeSelf);
		Host.Run(0.2f);
		Assert.True(screens.GCScreen.activeSelf);
	}

	[Fact]
	public void PauseSlowsTimeWithItsAdOncePerOpening()
	{
		GameplayScreensHandler screens = Gameplay(0);
		screens.PauseButtonPressed();
		// A second press while already paused must not log a second pause ad. Reopening after a
		// resume logs again.
		screens.PauseButtonPressed();
		Assert.Equal(0.01f, Time.timeScale);
		Assert.True(screens.PauseScreen.activeSelf);
		Assert.Equal(1, Logged("Ad: game paused"));
		screens.ResumeButtonPressed();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(screens.PauseScreen.activeSelf);
		screens.PauseButtonPressed();
		Assert.Equal(2, Logged("Ad: game paused"));
	}

	[Theory]
	[InlineData(1, 0, 2)]
	[InlineData(3, 1, 3)]
	[InlineData(5, 4, 5)]
	public void OnlyTheHighestUnlockedLevelUnlocksTheNext(int unlocked, int level, int expected)
	{
		PlayerPrefs.SetInt("UnlockedLevelsCount", unlocked);
		GameplayScreensHandler screens = Gameplay(level);
		// The instance and static completion calls are both made, yet the count rises at most once
		// and one ad is logged. Worked cases: level 0 with 1 unlocked gives 2, while level 1 with
		// 3 unlocked stays 3. Level 4 with 5 unlocked also stays 5.
		screens.LevelDidCompletedNonStatic();
		GameplayScreensHandler.LevelDidCompleted();
		Assert.Equal(expected, PlayerPrefs.GetInt("UnlockedLevelsCount"));
		Assert.True(screens.GCScreen.activeSelf);
		Assert.Equal(1, Logged("Ad: game complete"));
		Assert.Equal(0.01f, Time.timeScale);
	}

	[Fact]
	public void CardScreenComesBeforeTheCompleteScreen()
	{
		GameplayScreensHandler screens = Gameplay(0);
		screens.GiveCardOnLevelComplete = true;
		// With a card to give, completion first shows the card screen. GiftDidGivenNonStatic then
		// swaps it for the complete screen and logs the completion ad.
		GameplayScreensHandler.LevelDidCompleted();
		Assert.True(screens.RandomCardScreen.activeSelf);
		Assert.False(screens.GCScreen.activeSelf);
		screens.GiftDidGivenNonStatic();
		Assert.False(screens.RandomCardScreen.activeSelf);
		Assert.True(screens.GCScreen.activeSelf);
		Assert.Equal(1, Logged("Ad: game complete"));
	}

	[Fact]
	public void FailShowsItsScreenAndAdOnce()
	{
		GameplayScreensHandler screens = Gameplay(0);
		screens.LevelDidFailedNonStatic();
		// The instance call pauses time. The static call, made after time is reset to 1, shows the
		// fail screen without pausing again, and only one fail ad is logged in total.
		Assert.Equal(0.01f, Time.timeScale);
		Time.timeScale = 1;
		GameplayScreensHandler.LevelDidFailed();
		Assert.True(screens.GFScreen.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Logged("Ad: game fail"));
	}

	[Fact]
	public void RestartHomeAndNextLoadTheirScenesAtNormalSpeed()
	{
		GameplayScreensHandler screens = Gameplay(3);
		Time.timeScale = 0.01f;
		screens.RestartButtonPressed();
		Assert.Equal("Gameplay", Host.SceneToLoad);
		// Restart must restore normal speed even when called while paused.
		Assert.Equal(1f, Time.timeScale);
		screens.HomeButtonPressed();
		Assert.Equal("LevelSelection", Host.SceneToLoad);
		Assert.Equal(1, Logged("Ad: back to main menu"));
		screens.NextLevelButtonPressed();
		Assert.Equal("Gameplay", Host.SceneToLoad);
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
		screens.NextLevelButtonPressed();
		// From level 3, Next selects level 4. Pressing it again still leaves 4 selected.
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void ToolControlsReplaceDrivingUntilVehicleControlling()
	{
		GameplayScreensHandler screens = Gameplay(0);
		screens.TruckBackControl();
		// Truck tool mode freezes the truck's body as kinematic and swaps the driving controls for
		// the lifter controls. VehicleControlling undoes each of these.
		Assert.True(Kinematic(screens.Vehicles[3]) && screens.TruckLifterControl.activeSelf && screens.VehicleControlButton.activeSelf);
		Assert.False(screens.VehicleControlsObj.activeSelf || screens.TruckLiftButton.activeSelf);
		screens.VehicleControlling();
		Assert.False(Kinematic(screens.Vehicles[3]) || screens.TruckLifterControl.activeSelf || screens.VehicleControlButton.activeSelf);
		Assert.True(screens.VehicleControlsObj.activeSelf && screens.TruckLiftButton.activeSelf);
	}

	[Fact]
	public void ExcavatorTakesTheHookOnLevelZeroStepOneAndVehicleControllingGoesByName()
	{
		GameplayScreensHandler screens = Gameplay(0);
		// Step one of level 0 hands over to vehicle 1, the excavator, whose controls come with the
		// hook but without the digging joystick.
		screens.TaskHandler();
		screens.ExcavatorControlling();
		Assert.True(Kinematic(screens.Vehicles[1]) && screens.ExcavatorControl1.activeSelf && screens.ExcavatorControlHook.activeSelf);
		Assert.False(screens.ExcavatorControl2.activeSelf);
		screens.CurrentVehicle.name = "Renamed";
		// VehicleControlling picks what to undo from the current vehicle's name. Under another
		// name the excavator controls stay on, and they only go once the name is "Excavator"
		// again.
		screens.VehicleControlling();
		Assert.True(screens.ExcavatorControl1.activeSelf);
		screens.CurrentVehicle.name = "Excavator";
		screens.VehicleControlling();
		Assert.False(Kinematic(screens.Vehicles[1]) || screens.ExcavatorControl1.activeSelf || screens.ExcavatorControlHook.activeSelf);
	}

	[Fact]
	public void CrusherDrillPlaysAndBladerTurns()
	{
		GameplayScreensHandler screens = Gameplay(1);
		AudioSource drill = GameObject.Find("Driller").GetComponent<AudioSource>();
		screens.CrusherControlOn();
		// The crusher's rotate flag and the Driller audio start and stop together. The blader has
		// only its flag.
		Assert.True(GameplayScreensHandler.CrusherRotate && drill.isPlaying);
		screens.CrusherControlOff();
		Assert.False(GameplayScreensHandler.CrusherRotate || drill.isPlaying);
		screens.BladerOn();
		Assert.True(GameplayScreensHandler.BladerRotate);
		screens.BladerOff();
		Assert.False(GameplayScreensHandler.BladerRotate);
	}

	[Fact]
	public void CameraChangeAlternatesOrbitAndCarCamera()
	{
		GameplayScreensHandler screens = Gameplay(0);
		RCC_Camera carCamera = screens.MainCamera.GetComponent<RCC_Camera>();
		DragMouseOrbit orbit = screens.MainCamera.GetComponent<DragMouseOrbit>();
		// Each change swaps which camera script is enabled, so three calls end on the orbit
		// camera.
		screens.CameraChange();
		Assert.True(orbit.enabled && !carCamera.enabled);
		screens.CameraChange();
		Assert.True(carCamera.enabled && !orbit.enabled);
		screens.CameraChange();
		Assert.True(orbit.enabled && !carCamera.enabled);
		screens.OrbitCamOn();
		Assert.True(GameplayScreensHandler.ObitCamCheck);
		screens.OrbitCamOff();
		Assert.False(GameplayScreensHandler.ObitCamCheck);
	}

	[Fact]
	public void EscapeTogglesTheExitDialogAndNoLetsTheNextEscapeOpenANewOne()
	{
		Gameplay(0);
		// Starting the scene hides the banner and logs the gameplay-start ad, each exactly once.
		Assert.Equal(1, Logged("Ad: banner hidden"));
		Assert.Equal(1, Logged("Ad: gameplay start"));
		Press(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("ExitDialogue(Clone)"));
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Equal(1, Logged("Ad: gameplay exit dialog"));
		Press(KeyCode.Escape);
		Assert.Null(GameObject.Find("ExitDialogue(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Press(KeyCode.Escape);
		// "No" removes the dialog on the following frame and restores normal speed, so the next
		// Escape opens a fresh dialog. "Yes" loads the main menu.
		GameObject.Find("ExitDialogue(Clone)").GetComponent<ExitButtonGameplayHandler>().ExitGameplayNoPressed();
		Host.Frame();
		Assert.Null(GameObject.Find("ExitDialogue(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Press(KeyCode.Escape);
		GameObject.Find("ExitDialogue(Clone)").GetComponent<ExitButtonGameplayHandler>().ExitGameplayYesPressed();
		Assert.Equal("MainMenu", Host.SceneToLoad);
		Assert.Equal(1, Logged("Ad: back to main menu"));
	}
}
