using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Fresh
{
	/// <summary>
	/// Each call clears every object and coroutine before rebuilding the menu, but PlayerPrefs
	/// stay, so a second call plays a later launch of the game.
	/// </summary>
	static LevelSelection Menu() => (LevelSelection)Scenes.Load("MainMenu");

	/// <summary>
	/// A button counts as locked only when it cannot be clicked and its lockimage child is shown.
	/// Only buttons for level 2 and up get that child, so this is called only on index 1 and above.
	/// </summary>
	static bool Locked(Button button) => !button.interactable && button.transform.Find("lockimage").gameObject.activeSelf;

	[Fact]
	public void FirstLaunchGrantsCashAndLivesOnce()
	{
		// With nothing saved, the first load starts the player with 250 cash and 5 lives.
		LevelSelection menu = Menu();
		Assert.Equal("250", menu.CashText.text);
		Assert.Equal("5", menu.LivesText.text);

		// The second load shows the saved 40 rather than granting 250 again, and lives stay at 5.
		PlayerPrefs.SetInt("Cash", 40);
		menu = Menu();
		Assert.Equal("40", menu.CashText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("Live"));
	}

	[Theory]
	[InlineData("SingleRace", "OnClickNext", "LevelPanelSingleRace")]
	[InlineData("TornamentScene", "OnClickNextTornament", "LevelPanelTournament")]
	[InlineData("KnockOut", "OnClickNextKnockOut", "LevelPanelKnockOut")]
	[InlineData("SingleRace", "OnClickNextTen", "ModePanel")]
	[InlineData("KnockOut", "OnClickNextFive", "ModePanel")]
	public void BackFromRaceOpensThePanelNextAskedFor(string race, string next, string panel)
	{
		// The race scene is loaded first so that its playUI exists and can ask for the menu scene,
		// as it does after a race.
		Scenes.Load(race);
		typeof(playUI).GetMethod(next).Invoke(Object.FindObjectOfType(typeof(playUI)), null);
		// The scene name the playUI asked for is loaded as the menu, so a wrong name fails here
		// with an ArgumentException.
		LevelSelection menu = (LevelSelection)Scenes.Load(SceneManager.requestedScene);

		Assert.True(((GameObject)typeof(LevelSelection).GetField(panel).GetValue(menu)).activeSelf);
		Assert.False(menu.MainPanel.activeSelf);
		Assert.True(menu.CashWindow.activeSelf && menu.LivesWindow.activeSelf);
		Assert.True(AdsManager.Instance.bannerShown);
	}

	[Fact]
	public void LevelButtonsBelowMissionCheckAreUnlocked()
	{
		// Each saved count unlocks levels up to that number. Single race 3 opens levels 2 and 3
		// (indexes 1 and 2) and keeps level 4 locked. Tournament 2 opens index 1 only. Knockout 5
		// opens all five.
		PlayerPrefs.SetInt("MissionCheck", 3);
		PlayerPrefs.SetInt("MissionCheckTornament", 2);
		PlayerPrefs.SetInt("MissionCheckKnockOut", 5);
		LevelSelection menu = Menu();

		Assert.False(Locked(menu.b[1]) || Locked(menu.b[2]));
		Assert.True(Locked(menu.b[3]) && Locked(menu.b[9]));
		Assert.False(Locked(menu.TornamentButtons[1]));
		Assert.True(Locked(menu.TornamentButtons[2]));
		Assert.False(Locked(menu.KnockOutButtons[4]));
	}

	[Fact]
	public void MenuNavigationOpensAndClosesPanels()
	{
		LevelSelection menu = Menu();
		menu.OnPlaybutton();
		Assert.True(menu.CarSelectionPanel.activeSelf && menu.CashWindow.activeSelf && menu.LivesWindow.activeSelf);
		Assert.False(menu.MainPanel.activeSelf);
		menu.OnClickCarSelectionBack();
		Assert.True(menu.MainPanel.activeSelf);
		Assert.False(menu.CarSelectionPanel.activeSelf || menu.CashWindow.activeSelf);

		menu.OnPlaybutton();
		menu.OnClickCarSelect();
		Assert.True(menu.ModePanel.activeSelf);
		menu.OnClickModeBack();
		Assert.True(menu.CarSelectionPanel.activeSelf);
		Assert.False(menu.ModePanel.activeSelf);
		menu.OnClickCarSelect();
		menu.OnClickSingleRace();
		Assert.True(menu.LevelPanelSingleRace.activeSelf);
		menu.OnCllickLevelBack();
		menu.OnClickTornamentMode();
		Assert.True(menu.LevelPanelTournament.activeSelf);
		menu.OnCllickLevelBackTornament();
		menu.OnClickKnockOut();
		Assert.True(menu.LevelPanelKnockOut.activeSelf);
		menu.OnCllickLevelBackKnockOut();
		Assert.True(menu.ModePanel.activeSelf);
		Assert.False(menu.LevelPanelSingleRace.activeSelf || menu.LevelPanelTournament.activeSelf || menu.LevelPanelKnockOut.activeSelf);

		menu.OnSettingPanelOnbutton();
		Assert.True(menu.SettingPanel.activeSelf);
		menu.OnClickCoins();
		Assert.True(menu.PaidCoinPanel.activeSelf);
		menu.OnClickFreeCoins();
		Assert.True(menu.FreeCoinPanel.activeSelf);
		Assert.False(menu.PaidCoinPanel.activeSelf);
		menu.OnClickCoinsBack();
		menu.OnClickCoins();
		menu.OnClickPaidCoinsBack();
		Assert.False(menu.FreeCoinPanel.activeSelf || menu.PaidCoinPanel.activeSelf);
		menu.OnClickLIvesEarn();
		Assert.True(menu.LivesPanel.activeSelf);
		menu.OnClickLIvesEarnBack();
		Assert.False(menu.LivesPanel.activeSelf);
	}

	[Fact]
	public void CarSelectionCyclesTheFiveCarsAndShowsTheLockedOnes()
	{
		LevelSelection menu = Menu();
		menu.OnPlaybutton();
		// The cars in the order OnBikeSelect shows them. CarSelected steps 1, 2, 3, 4, 0, so the
		// fifth press wraps to AvengerRace, which has no price.
		GameObject[] cars = { menu.DfireCar, menu.ForceZ, menu.Bullet350, menu.Monster, menu.AvengerRace };
		GameObject[] prices = { menu.BessHazar, menu.TeesHazar, menu.ChaleesHazar, menu.PachasHazar, null };
		for (int i = 0; i < cars.Length; i++)
		{
			menu.OnBikeSelect();
			Assert.Equal((i + 1) % 5, PlayerPrefs.GetInt("CarSelected"));
			Assert.Equal(new[] { cars[i] }, System.Array.FindAll(cars, car => car.activeSelf));
			// The first four cars are shown locked, and only the fifth may go on.
			Assert.Equal(i < 4, menu.LockImage.activeSelf);
			Assert.Equal(i == 4, menu.NextButton.activeSelf);
			Assert.True(prices[i] == null || prices[i].activeSelf);
		}
		Assert.False(menu.PachasHazar.activeSelf || menu.PachasBuyButton.activeSelf);

		// Only Chalees is owned and cash is enough for any car. The next press returns to
		// DfireCar, the car that OnBuyClick20000 buys.
		PlayerPrefs.SetInt("Cash", 5000);
		PlayerPrefs.SetInt("Chalees", 1);
		menu.OnBikeSelect();
		menu.OnBuyClick20000();
		menu.OnBikeSelect();
		// ForceZ is not owned, so its buy button and lock are shown.
		Assert.True(menu.TeesBuyButton.activeSelf && menu.LockImage.activeSelf);
		menu.OnBikeSelect();
		// Bullet350 is owned through Chalees, so no price, buy button or lock is shown and the
		// player may go on.
		Assert.False(menu.TeesBuyButton.activeSelf || menu.TeesHazar.activeSelf || menu.LockImage.activeSelf);
		Assert.True(menu.NextButton.activeSelf);
		menu.OnBikeSelect();
		menu.OnBuyClick50000();
		menu.OnBikeSelect();
		Assert.True(menu.AvengerRace.activeSelf && menu.NextButton.activeSelf);
	}

	[Theory]
	[InlineData("OnBuyClick20000", 500, "Bees")]
	[InlineData("OnBuyClick30000", 700, "Tees")]
	[InlineData("OnBuyClick40000", 1000, "Chalees")]
	[InlineData("OnBuyClick50000", 1500, "Pachas")]
	public void BuyingACarTakesItsPriceOrShowsNoCoins(string buy, int price, string key)
	{
		LevelSelection menu = Menu();
		MethodInfo click = typeof(LevelSelection).GetMethod(buy);
		// Cash is one short, so the purchase shows NoCoinsPanel for less than 2 s and changes
		// neither cash nor the ownership key.
		PlayerPrefs.SetInt("Cash", price - 1);
		click.Invoke(menu, null);
		Assert.True(menu.NoCoinsPanel.activeSelf);
		Host.Advance(2);
		Assert.False(menu.NoCoinsPanel.activeSelf);
		Assert.Equal(price - 1, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt(key));

		PlayerPrefs.SetInt("Cash", price + 20);
		// The lock is shown first so that the test can see the purchase hide it.
		menu.LockImage.SetActive(true);
		click.Invoke(menu, null);
		// The price plus 20 leaves 20 in both the saved value and the label.
		Assert.Equal(20, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("20", menu.CashText.text);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.False(menu.LockImage.activeSelf);
		Assert.True(menu.NextButton.activeSelf);
	}

	[Theory]
	[InlineData(0, "Level", "SingleRace")]
	[InlineData(1, "LevelTornament", "TornamentScene")]
	[InlineData(2, "LevelKnockOut", "KnockOut")]
	public void LevelButtonLoadsTheRaceAfterEightSeconds(int mode, string key, string scene)
	{
		LevelSelection menu = Menu();
		Button[] buttons = new[] { menu.b, menu.TornamentButtons, menu.KnockOutButtons }[mode];
		// Index 0 is level 1, which has no lockimage, so it can be clicked with the starting 5
		// lives.
		buttons[0].onClick.Invoke();
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.True(menu.LoadingPanel.activeSelf);
		Assert.False(buttons[0].transform.parent.gameObject.activeSelf);
		// At 7.9 s there is still no scene. The remaining 0.1 s is five 0.02 s frames, and the
		// coroutine becomes due on the last one.
		Host.Advance(7.9f);
		Assert.Null(SceneManager.requestedScene);
		Host.Advance(0.1f);
		Assert.Equal(scene, SceneManager.requestedScene);
		Assert.Equal(1, AdsManager.Instance.interstitialsAsked);
	}

	[Fact]
	public void WithNoLivesALevelButtonShowsNotEnoughLivesAndLoadsNothing()
	{
		LevelSelection menu = Menu();
		// Lives are set to zero after the menu has loaded, so the first-launch grant cannot refill
		// them.
		PlayerPrefs.SetInt("Live", 0);
		menu.TornamentButtons[0].onClick.Invoke();
		Assert.True(menu.NoEnoughLives.activeSelf);
		Assert.False(menu.LoadingPanel.activeSelf);
		Host.Advance(2);
		Assert.False(menu.NoEnoughLives.activeSelf);
		Host.Advance(10);
		Assert.Null(SceneManager.requestedScene);
	}

	[Fact]
	public void ControlsCycleAndAreSavedWhenSettingsClose()
	{
		LevelSelection menu = Menu();
		menu.OnSettingPanelOnbutton();
		// Closing the settings without choosing anything saves control 1, the default.
		menu.OnSettingsClose();
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		// Each press moves the control from 1 to 0, then to 2, then back to 1.
		foreach (int control in new[] { 0, 2, 1 })
		{
			menu.OnSettingPanelOnbutton();
			menu.OnControlSelect();
			menu.OnSettingsClose();
			Assert.Equal(control, PlayerPrefs.GetInt("Control"));
			Assert.True(menu.MainPanel.activeSelf);
			Assert.False(menu.SettingPanel.activeSelf);
		}
	}

	[Fact]
	public void LivesShopSellsTwoLivesForHundredCash()
	{
		LevelSelection menu = Menu();
		menu.OnClickLIvesEarn();
		// The purchase takes the starting 250 cash down to 150 and raises 5 lives to 7.
		menu.OnHundredCoins();
		Assert.Equal("150", menu.CashText.text);
		Assert.Equal("7", menu.LivesText.text);

		PlayerPrefs.SetInt("Cash", 99);
		// With 99 cash the no-coins message replaces the lives panel for 3 s, then the lives panel
		// returns. Cash and lives stay as they were.
		menu.OnHundredCoins();
		Assert.True(menu.NoCoinsPanel.activeSelf);
		Assert.False(menu.LivesPanel.activeSelf);
		Host.Advance(2.9f);
		Assert.True(menu.NoCoinsPanel.activeSelf);
		Host.Advance(0.1f);
		Assert.False(menu.NoCoinsPanel.activeSelf);
		Assert.True(menu.LivesPanel.activeSelf);
		Assert.Equal(99, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(7, PlayerPrefs.GetInt("Live"));
	}

	[Fact]
	public void RewardsAddCashAndLives()
	{
		LevelSelection menu = Menu();
		// Each reward adds to the starting values: 100 cash and 2 lives.
		menu.OnHundredCoinsRewarded();
		menu.OnLivesRewarded();
		Assert.Equal("350", menu.CashText.text);
		Assert.Equal("7", menu.LivesText.text);
		Assert.Equal(7, PlayerPrefs.GetInt("Live"));
	}

	[Fact]
	public void QuitAsksForAnInterstitialAndYesQuits()
	{
		LevelSelection menu = Menu();
		// Opening the quit dialog asks for one interstitial. No closes it without quitting, and
		// Yes quits.
		menu.OnExitbutton();
		Assert.True(menu.QuitPanel.activeSelf);
		Assert.Equal(1, AdsManager.Instance.interstitialsAsked);
		menu.OnNo();
		Assert.True(menu.MainPanel.activeSelf);
		Assert.False(menu.QuitPanel.activeSelf || Application.quitRequested);
		menu.OnExitbutton();
		menu.OnYes();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		LevelSelection menu = Menu();
		// Each link is recorded in the order the buttons were pressed.
		menu.RateUs();
		menu.OnMoreByDev();
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.racinggame", "https://play.google.com/store/apps/developer?id=Example%20Studio" }, Application.openedURLs);
	}
}
