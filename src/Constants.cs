/*
 * Shared string values for ad account identifiers and object tags. They are static fields, not
 * const, so any code can reassign them at runtime.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
	public static string AppID ="YOUR_APP_ID";
	public static string InterstitialZoneID ="YOUR_INTERSTITIAL_ZONE_ID";
	public static string CurrencyZoneID="YOUR_CURRENCY_ZONE_ID";

	public static string GameControllerTag ="GameController";
	public static string AsteroidConfigureTag="Asteroid Configure";
	public static string AsteroidRequestTag="Asteroid Request";
	public static string AsteroidPlayTag="Asteroid Play";
	public static string RocketTag="Rocket";
}
