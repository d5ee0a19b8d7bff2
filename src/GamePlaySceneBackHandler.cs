/*
 * Hides the banner and requests an ad when the scene starts, then lets Escape toggle a single exit
 * dialog instance.
 */
using UnityEngine;

public class GamePlaySceneBackHandler : MonoBehaviour {
	public GameObject ExitDialogue;
	private GameObject ExitDialogueInstance;
	// Use this for initialization
	void Start () {
		AdInitializer.HideBannerView();
		AdInitializer.ShowGamePlayStartAdd();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Escape Button Pressed");

			// A second Escape while the dialog exists removes it and restores the speed the dialog
			// lowered. Otherwise a new copy of the prefab is created.
			if(ExitDialogueInstance!=null)
			{
				Time.timeScale=1.0f;
				Destroy(ExitDialogueInstance);
				Debug.Log("Destroy Exit Dialogue");

			}
			else
			{
				Debug.Log("Instantiating Exit Dialogue");
				ExitDialogueInstance=(GameObject) Instantiate(ExitDialogue);
			}
		}
	}
}
