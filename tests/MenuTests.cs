/*
 * Loads the menu scenes and the AppLovin test panel one frame deep, then checks dialog timing,
 * back-button targets, the coin and diamond labels, and the ad lines written to the host log.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuExitDialogSlowsTimeNoClosesItAndYesQuits()
	{
		// The main menu opens its exit dialog at once, slowing time to 0.01 and logging its ad.
		Load("MainMenu");
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Equal(1, Logged("Ad: main menu exit dialog"));
		ExitButtonMainMenuHandler dialog = Object.FindObjectOfType<ExitButtonMainMenuHandler>();
		dialog.ExitGameplayYesPressed();
		Assert.True(Host.QuitCalled);
		// "No" restores normal speed, and the dialog is gone one frame later.
		dialog.ExitGameplayNoPressed();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Object.FindObjectOfType<ExitButtonMainMenuHandler>());
	}

	[Fact]
	public void BackButtonShowsTheBannerAndLoadsItsBackScene()
	{
		Load("LevelSelection");
		Assert.Equal(1, Logged("Ad: banner shown"));
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu", Host.SceneToLoad);
		Object.FindObjectOfType<BackHandler>().BackSceneName = "Garage";
		Press(KeyCode.Escape);
		Assert.Equal("Garage", Host.SceneToLoad);
	}

	[Fact]
	public void CoinsAndDiamondsFollowThePrefsEachFrame()
	{
		PlayerPrefs.SetInt("TotalCoins", 40);
		PlayerPrefs.SetInt("TotalDiamonds", 7);
		Load("LevelSelection");
		CoinsDiamondsDisplayCount display = Object.FindObjectOfType<CoinsDiamondsDisplayCount>();
		// Right after loading, coins read "0" while diamonds follow their pref. After one frame,
		// coins follow their pref too.
		Assert.Equal("0", display.CoinsCountDisplay.text);
		Assert.Equal("7", display.DiamondsCountDisplay.text);
		PlayerPrefs.SetInt("TotalCoins", 12);
		// With the diamonds label removed, the per-frame update still refreshes the coins label.
		display.DiamondsCountDisplay = null;
		Host.Frame();
		Assert.Equal("12", display.CoinsCountDisplay.text);
	}

	[Fact]
	public void AppLovinPanelReachesTheSdkAndHasReportsThePreload()
	{
		Load("AppLovinTest");
		AppLovinTest panel = Object.FindObjectOfType<AppLovinTest>();
		panel.InitializeAppLovin();
		panel.HasInterstetial();
		Assert.Equal(1, Logged("Has Interstitial"));
		panel.ShowInterstetial();
		// After a show, the panel reports "NO Interstitial" until it is preloaded again.
		panel.HasInterstetial();
		Assert.Equal(1, Logged("NO Interstitial"));
		panel.PreLoadInterstitial();
		panel.ShowRewardedInterstetial();
		Assert.Equal(1, Logged("AppLovin: showing rewarded interstitial"));
	}
}
