using UnityEngine;

public class BackHandler : MonoBehaviour {
	public string BackSceneName="MainMenu";
	// Use this for initialization
	void Start () {
		AdInitializer.ShowBannerView();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Escape is also what Unity reports for the Android back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("selectionscene Back1 ");
			// BackSceneName defaults to MainMenu but can be overridden per scene in the inspector.
			Application.LoadLevel(BackSceneName);
			Debug.Log ("selectionscene Back 2");
		} 
	
	}
}
