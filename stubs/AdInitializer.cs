// Plain stand-in for the game's ad layer (AdInitializer and its Brand): shows no ads, and logs each
// placement that the scripts ask for through Debug.Log. ApplicationUploadBrand is set by its caller.
using UnityEngine;

public enum Brand { Zappy, Lornetec, Tortavik, ZalteNex, SelleNex, WeldaRo, VallaVo, BrasaLix, DorlaTor, PelvoVik, Zensaria, CalbeTra, GarnoVio, FenriTor, EvreNex, DalvaRio, TalvoRix, CalmeRo }

public static class AdInitializer
{
	public static Brand ApplicationUploadBrand;

	public static void ShowBannerView() { Placement("banner shown"); }
	public static void HideBannerView() { Placement("banner hidden"); }
	public static void ShowGamePlayStartAdd() { Placement("gameplay start"); }
	public static void ShowGameplayExitDialogueAdd() { Placement("gameplay exit dialog"); }
	public static void ShowBackToMainMenuScreenAdd() { Placement("back to main menu"); }
	public static void ShowMainMenuExitDialogueAdd() { Placement("main menu exit dialog"); }
	public static void ShowGamePausedAdd() { Placement("game paused"); }
	public static void ShowGameCompleteScreenAdd() { Placement("game complete"); }
	public static void ShowGameFaillScreenAdd() { Placement("game fail"); }

	static void Placement(string placement) { Debug.Log("Ad: " + placement); }
}
