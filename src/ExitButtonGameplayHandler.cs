/*
 * On Start the dialog slows time to one hundredth, requests an exit ad and replaces the inspector
 * scene name with the main menu name. No restores normal speed and removes the dialog. Yes
 * restores speed, loads that scene, then requests an ad.
 */
using UnityEngine;

public class ExitButtonGameplayHandler : MonoBehaviour {
	public string GameplayExitSceneName;
	// Use this for initialization
	void Start () {
		Time.timeScale = 0.01f;
		AdInitializer.ShowGameplayExitDialogueAdd();
		GameplayExitSceneName=MASHGameplaySettings.getMAIN_MENU_NAME();
	}
	public void ExitGameplayNoPressed()
	{
		Time.timeScale = 1;
		Destroy(gameObject);
	}
	public void ExitGameplayYesPressed()
	{
		Time.timeScale = 1;
		MASHApplication.LoadLevel(GameplayExitSceneName);
		AdInitializer.ShowBackToMainMenuScreenAdd();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
