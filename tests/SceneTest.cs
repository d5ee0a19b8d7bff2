using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared scene and PlayerPrefs, at normal speed.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	// The Gameplay scene at that level, after its first frame.
	protected static GameplayScreensHandler Gameplay(int level)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
		GameplayScreensHandler screens = Scenes.Gameplay();
		Host.Frame();
		return screens;
	}

	protected static void Load(string scene)
	{
		Scenes.Build(scene);
		Host.Frame();
	}

	// Presses the key for a frame, and runs one more in which what it made starts.
	protected static void Press(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
		Host.Frame();
	}

	protected static int Logged(string line) { return Host.Log.Count(l => l == line); }
}
