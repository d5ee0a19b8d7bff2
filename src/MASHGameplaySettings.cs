using UnityEngine;

public class MASHGameplaySettings {
	// The main menu scene, the one BackHandler goes back to by default.
	public static string getMAIN_MENU_NAME() {
		return "MainMenu";
	}
}
