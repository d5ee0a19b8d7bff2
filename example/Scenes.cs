// The game's scenes as a Unity scene load would lay them out for the scripts: the objects that the
// scripts look up or are handed, with their components and fields set. A plain empty object stands
// for any art.
using System;
using System.Linq;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	public static void Build(string scene)
	{
		Host.Clear();
		switch (scene)
		{
			case "Gameplay": Gameplay(); break;
			case "LevelSelection": Make("BackHandler").AddComponent<BackHandler>(); CoinsDisplay(); break;
			case "MainMenu": CoinsDisplay(); Make("ExitDialogue").AddComponent<ExitButtonMainMenuHandler>(); break;
			case "AppLovinTest": Make("AppLovinTest").AddComponent<AppLovinTest>(); break;
			default: throw new ArgumentException("No scene named " + scene);
		}
	}

	public static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.SetActive(active);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject[] Several(string name, int count, GameObject parent = null)
	{
		return Enumerable.Range(0, count).Select(i => Make(name + i, false, parent)).ToArray();
	}

	static void CoinsDisplay()
	{
		CoinsDiamondsDisplayCount display = Make("CoinsDiamonds").AddComponent<CoinsDiamondsDisplayCount>();
		display.CoinsCountDisplay = Make("CoinsText").AddComponent<Text>();
		display.DiamondsCountDisplay = Make("DiamondsText").AddComponent<Text>();
	}

	// The level is PlayerPrefs SelectedLevel; the other prefs are left as a level selection leaves them.
	public static GameplayScreensHandler Gameplay()
	{
		PlayerPrefs.SetInt("TotalLevels", 5);
		if (PlayerPrefs.GetInt("UnlockedLevelsCount") == 0)
			PlayerPrefs.SetInt("UnlockedLevelsCount", 1);
		GameplayScreensHandler screens = Make("GameplayScreensHandler").AddComponent<GameplayScreensHandler>();
		foreach (string name in "PauseScreen GCScreen GFScreen VehicleControlsObj ExplodeButton ExplosiveSite BigRocksParent".Split(' '))
			typeof(GameplayScreensHandler).GetField(name).SetValue(screens, Make(name));
		foreach (string name in "RandomCardScreen CrusherButton BladerButton TruckLiftButton VehicleControlButton ExcavatorControlButton TruckLifterControl ExcavatorControlHook CrushControl BladeerControl LevelInfoTextObj AreaRailsOne AreaRailTwo Character CharacterJoyStick ExplosionCollider RoughAreaObj BombParent".Split(' '))
			typeof(GameplayScreensHandler).GetField(name).SetValue(screens, Make(name, false));
		screens.LevelInfoText = screens.LevelInfoTextObj.AddComponent<Text>();
		screens.Levels = Several("Level", 5);
		screens.Rocks = Several("Rock", 3);
		screens.RailwayTracks = Several("RailwayTrack", 2);
		screens.ExplosionParticles = Several("ExplosionParticles", 2);
		Several("Marker", 3, screens.RoughAreaObj);
		screens.ExplosiveSite.transform.position = new Vector3(40, 5, 60);
		Make("MainCamFollow");
		Make("Driller").AddComponent<AudioSource>();

		screens.Vehicles = "RockBreaker Excavator RoadRoller Truck Blading".Split(' ').Select(name => Make(name)).ToArray();
		foreach (GameObject vehicle in screens.Vehicles)
		{
			vehicle.AddComponent<Rigidbody>();
			vehicle.AddComponent<RCC_CarControllerV3>();
		}
		GameObject excavator = screens.Vehicles[1];
		excavator.transform.position = new Vector3(10, 0, 0);
		Make("MainCamPos", true, excavator).transform.localPosition = new Vector3(0, 4, -8);
		screens.ExcavatorHand = Make("ExcavatorHand", true, excavator);
		screens.ExcavatorHook = Make("ExcavatorHook", false, excavator);
		screens.CrusherObj = Make("CrusherObj", true, screens.Vehicles[0]);
		screens.CrusherObj.AddComponent<CapsuleCollider>();
		SteeringWheelRotation wheel = screens.Vehicles[3].AddComponent<SteeringWheelRotation>();
		wheel.steerWheel = Make("SteeringWheel", true, screens.Vehicles[3]).transform;
		wheel.RB = screens.Vehicles[3].GetComponent<Rigidbody>();

		screens.MainCamera = Make("MainCamera");
		screens.MainCamera.AddComponent<RCC_Camera>();
		screens.MainCamera.AddComponent<DragMouseOrbit>();
		screens.MainCamera.AddComponent<SmoothFollow>();
		screens.MainCamera.AddComponent<CameraShaker>().enabled = false;
		screens.MainCamera.AddComponent<ShakeOnKeyPress>();

		GameObject exitDialogue = Make("ExitDialogue");
		exitDialogue.AddComponent<ExitButtonGameplayHandler>();
		Host.MakePrefab(exitDialogue);
		Make("BackHandler").AddComponent<GamePlaySceneBackHandler>().ExitDialogue = exitDialogue;

		// The excavator's joysticks, on a camera of their own, each at its place on the screen.
		GameObject controlsCamera = Make("ControlsCamera");
		controlsCamera.AddComponent<Camera>();
		screens.ExcavatorControl1 = Joystick("ExcavatorControl1", controlsCamera, 150);
		ExcavatorControlls boom = screens.ExcavatorControl1.AddComponent<ExcavatorControlls>();
		boom.Excavator = excavator;
		boom.ExcBase = Make("ExcBase", true, excavator);
		boom.FullArm = Make("FullArm", true, boom.ExcBase);
		boom.UpperLimitFullArmAngle = 320;
		boom.LowerLimitFullArmAngle = 40;
		screens.ExcavatorControl2 = Joystick("ExcavatorControl2", controlsCamera, 650);
		ExcavatorControllsDigging digging = screens.ExcavatorControl2.AddComponent<ExcavatorControllsDigging>();
		digging.ExcavatorArm = Make("ExcavatorArm", true, boom.FullArm);
		digging.ExcavatorHand = screens.ExcavatorHand;
		digging.ExcavatorArmAngleLimitUpper = 300;
		digging.ExcavatorArmAngleLimitLower = 60;
		digging.ExcavatorHandAngleLimitUpper = 330;
		digging.ExcavatorHandAngleLimitLower = 80;
		return screens;
	}

	static GameObject Joystick(string name, GameObject camera, float x)
	{
		GameObject joystick = Make(name, false, camera);
		joystick.transform.localPosition = new Vector3(x, 150, 0);
		joystick.AddComponent<CNJoystick>();
		return joystick;
	}
}
