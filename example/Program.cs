// Plays the engine's part for the game's scripts on the stand-in engine: builds a scene, runs the
// frame loop and delivers the commands read from standard input, one a line, printing what each
// command changed. Start: dotnet run --project example -- [Scene] [Level]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] prefKeys = "SelectedLevel UnlockedLevelsCount Task TotalCoins TotalDiamonds HasHandPickedUp HasHandDropedDown".Split(' ');

	public static void Main(string[] args)
	{
		if (args.Length > 1)
			PlayerPrefs.SetInt("SelectedLevel", int.Parse(args[1]));
		Load(args.Length > 0 ? args[0] : "Gameplay");
		string line;
		while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Dictionary<string, string> before = Snapshot();
			try
			{
				if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
					Console.WriteLine("Cannot use this line; skipped.");
			}
			catch (Exception e)
			{
				Console.WriteLine("Cannot use this line (" + e.Message + "); skipped.");
			}
			Report(before);
			if (Host.SceneToLoad != null)
				Load(Host.SceneToLoad);
		}
		if (Host.QuitCalled)
			Console.WriteLine("The application quit.");
	}

	static void Load(string scene)
	{
		Console.WriteLine("Scene loaded: " + scene);
		Scenes.Build(scene);
		Dictionary<string, string> before = Snapshot();
		Host.Frame();
		Report(before);
	}

	// A key's name presses it; axis NAME VALUE; touch FINGER PHASE X Y; wait SECONDS; any other
	// word clicks the button of that name. Each but wait runs a frame, and one more in which what it
	// made starts.
	static bool Command(string[] words)
	{
		KeyCode key;
		if (words.Length == 2 && words[0] == "wait")
		{
			Host.Run(Number(words[1]));
			return true;
		}
		if (words.Length == 1 && Enum.TryParse(words[0], out key) && Enum.IsDefined(key))
			Host.Press(key);
		else if (words.Length == 3 && words[0] == "axis")
			Host.SetAxis(words[1], Number(words[2]));
		else if (words.Length == 5 && words[0] == "touch")
			Host.Touch(int.Parse(words[1]), Enum.Parse<TouchPhase>(words[2]), Number(words[3]), Number(words[4]));
		else if (words.Length != 1 || !Click(words[0]))
			return false;
		Host.Frame();
		Host.Frame();
		return true;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// As Unity's buttons are wired: the public method of that name on the script that has it.
	static bool Click(string method)
	{
		foreach (MonoBehaviour script in Host.Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()))
		{
			MethodInfo found = script.GetType().GetMethod(method, Type.EmptyTypes);
			if (found != null)
			{
				found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
				return true;
			}
		}
		return false;
	}

	static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> state = new Dictionary<string, string> { ["Time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture) };
		foreach (string key in prefKeys)
			state["PlayerPrefs " + key] = PlayerPrefs.GetInt(key).ToString();
		foreach (FieldInfo flag in typeof(GameplayScreensHandler).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(bool)))
			state[flag.Name] = flag.GetValue(null).ToString();
		foreach (GameObject o in Host.Objects)
		{
			state[o.name] = o.activeSelf ? "shown" : "hidden";
			state[o.name + " position"] = o.transform.position.ToString();
			state[o.name + " rotation"] = o.transform.rotation.eulerAngles.ToString();
			foreach (Component component in o.GetComponents<Component>())
			{
				string key = o.name + " " + component.GetType().Name;
				if (component is Behaviour behaviour)
					state[key] = behaviour.enabled ? "on" : "off";
				if (component is Text text)
					state[key] = text.text;
				if (component is RCC_CarControllerV3 car)
					state[key + " canControl"] = car.canControl.ToString();
				if (component is RCC_Camera camera)
					state[key + " playerCar"] = camera.playerCar == null ? "none" : camera.playerCar.gameObject.name;
				if (component is Rigidbody body)
					state[key + " isKinematic"] = body.isKinematic.ToString();
				if (component is AudioSource audio)
					state[key + " isPlaying"] = audio.isPlaying.ToString();
			}
		}
		return state;
	}

	static void Report(Dictionary<string, string> before)
	{
		Dictionary<string, string> after = Snapshot();
		foreach (string key in before.Keys.Union(after.Keys))
		{
			string was, now;
			before.TryGetValue(key, out was);
			after.TryGetValue(key, out now);
			if (was != now)
				Console.WriteLine("  " + key + ": " + (was ?? "none") + " -> " + (now ?? "gone"));
		}
	}
}
