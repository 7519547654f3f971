using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the engine's part for one player's first session. It launches the main menu,
/// clicks through to level 1 of the single race, plays that race to the finish and returns to the
/// main menu, printing what the player sees at each step.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Reset();
		LevelSelection menu = (LevelSelection)Scenes.Load("MainMenu");
		Show("First launch", menu);
		menu.OnPlaybutton();
		Show("Play", menu);
		menu.OnClickCarSelect();
		Show("Car selected", menu);
		menu.OnClickSingleRace();
		Show("Single race", menu);
		menu.b[0].onClick.Invoke();
		Show("Level 1", menu);
		while (SceneManager.requestedScene == null)
		{
			Host.Advance(1);
		}
		Console.WriteLine("Scene asked for: " + SceneManager.requestedScene);

		PlayerController race = (PlayerController)Scenes.Load(SceneManager.requestedScene);
		Show("Intro", race);
		Host.Advance(3);
		race.Skip.onClick.Invoke();
		Show("Skip", race);
		Host.Advance(7);
		Show("Countdown over", race);
		Console.WriteLine("Rival C1 driving: " + race.Levels[0].transform.Find("C1").GetComponent<RCC_AICarController>().enabled);
		GameObject finish = new GameObject("Finish") { tag = "Finish" };
		race.gameObject.SendMessage("OnTriggerEnter", finish.AddComponent<Collider>());
		Host.Advance(2);
		Show("Finish, reward " + race.TotalText.text, race);
		((playUI)UnityEngine.Object.FindObjectOfType(typeof(playUI))).OnClickNext();
		Console.WriteLine("Scene asked for: " + SceneManager.requestedScene);

		menu = (LevelSelection)Scenes.Load(SceneManager.requestedScene);
		Show("Back in the main menu", menu);
		Console.WriteLine("Single-race levels unlocked: " + Array.FindAll(menu.b, button => button.interactable).Length);
	}

	static void Show(string step, MonoBehaviour script)
	{
		Console.WriteLine($"{step}: cash {PlayerPrefs.GetInt("Cash")}, lives {PlayerPrefs.GetInt("Live")}; shown: {Scenes.Shown(script)}");
	}
}
