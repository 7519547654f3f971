using UnityEngine;
using Xunit;

public class MainMenuTests : Fresh
{
	static LevelSelection Menu() => (LevelSelection)Scenes.Load("MainMenu");

	[Fact]
	public void FirstLaunchGrantsCashAndLivesOnce()
	{
		LevelSelection menu = Menu();
		Assert.Equal("250", menu.CashText.text);
		Assert.Equal("5", menu.LivesText.text);

		PlayerPrefs.SetInt("Cash", 40);
		menu = Menu();
		Assert.Equal("40", menu.CashText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("Live"));
	}
}
