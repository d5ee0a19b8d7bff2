using UnityEngine;

public class ExitButtonMainMenuHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Slows the menu to almost nothing while the dialog is open. Answering No restores normal
		// speed.
		Time.timeScale = 0.01f;
		AdInitializer.ShowMainMenuExitDialogueAdd();
		Debug.Log("Exit Dialogue");
	}

	public void ExitGameplayNoPressed()
	{

		Time.timeScale = 1;

		Destroy(gameObject);
	}

	public void ExitGameplayYesPressed()
	{
		Time.timeScale = 1;
		Debug.Log("Quting Application");
		// Quit has no effect when running inside the editor.
		Application.Quit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
