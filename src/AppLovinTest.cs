/*
 * Each public method logs a message and forwards to a static AppLovin call. InitializeAppLovin
 * starts the SDK and at once requests an interstitial preload. HasInterstetial only logs whether
 * one is ready and shows nothing.
 */
using UnityEngine;

public class AppLovinTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void InitializeAppLovin(){
		Debug.Log ("Initializing App Lovin");
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
	}
	public void PreLoadInterstitial(){
		Debug.Log ("Pre Loading Inters");
		AppLovin.PreloadInterstitial ();
	}
	public void HasInterstetial(){
		if (AppLovin.HasPreloadedInterstitial ()) {
			Debug.Log ("Has Interstitial");
		} else {
			Debug.Log ("NO Interstitial");
	
	}
	}
	public void ShowInterstetial(){
		Debug.Log ("Showing Inters"); 
		AppLovin.ShowInterstitial ();
	}
	public void ShowRewardedInterstetial(){
		Debug.Log ("Showing Rewarded Inters"); 
		AppLovin.ShowRewardedInterstitial ();
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
