using UnityEngine;

public class MASHApplication {
	// Loads the scene of that name.
	public static void LoadLevel(string levelName) {
		Application.LoadLevel(levelName);
	}
}
