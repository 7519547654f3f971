using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part in loading a scene. Scenes are not written: this builds the objects
/// that each scene the game loads would hold, named and nested as the scripts look them up, fills
/// each script's public fields as the scene would, and sends Awake and Start.
/// </summary>
public static class Scenes
{
	// The rival that each single-race level holds, as PlayerController names it.
	public static readonly string[] SingleRaceRivals = { "C1", "C3", "C2", "C3", "C2", "C1", "C2", "C3", "C2", "C1" };

	public static MonoBehaviour Load(string scene)
	{
		Host.ClearScene();
		MonoBehaviour script = scene switch
		{
			"MainMenu" => MainMenu(),
			"SingleRace" => Race<PlayerController>(10, level => new[] { SingleRaceRivals[level] }),
			"TornamentScene" => Race<PlayerControllerTornament>(5, level => new[] { "C1", "C2", "C3" }),
			"KnockOut" => Race<PlayerControllerKnockOut>(5, level => new[] { "C1", "C2", "C3" }),
			_ => throw new ArgumentException("No such scene: " + scene)
		};
		Host.Send("Awake");
		Host.Send("Start");
		return script;
	}

	static LevelSelection MainMenu()
	{
		LevelSelection menu = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		Fill(menu);
		menu.b = LevelButtons(menu.LevelPanelSingleRace, 10, menu.OnLevelSelect);
		menu.TornamentButtons = LevelButtons(menu.LevelPanelTournament, 5, menu.OnLevelSelectTournamentButtons);
		menu.KnockOutButtons = LevelButtons(menu.LevelPanelKnockOut, 5, menu.OnLevelSelectKnockOutButtons);
		Nest(menu.CarSelectionPanel, menu.AvengerRace, menu.DfireCar, menu.ForceZ, menu.Bullet350, menu.Monster, menu.NextButton,
			menu.LockImage, menu.BessHazar, menu.TeesHazar, menu.ChaleesHazar, menu.PachasHazar,
			menu.BeesBuyButton, menu.TeesBuyButton, menu.ChaleesBuyButton, menu.PachasBuyButton);
		Nest(menu.SettingPanel, menu.Steering, menu.Touch, menu.Tilt);
		Nest(menu.CashWindow, menu.CashText.gameObject);
		Nest(menu.LivesWindow, menu.LivesText.gameObject);
		Activate(menu.MainPanel, menu.AvengerRace, menu.NextButton, menu.Steering);
		return menu;
	}

	static Button[] LevelButtons(GameObject panel, int count, Action<int> select)
	{
		Button[] buttons = new Button[count];
		for (int i = 0; i < count; i++)
		{
			int level = i + 1;
			buttons[i] = Child("Level" + level, panel).AddComponent<Button>();
			if (level > 1)
			{
				Child("lockimage", buttons[i].gameObject);
			}
			buttons[i].onClick.AddListener(() => select(level));
		}
		return buttons;
	}

	/// <summary>
	/// A race scene: the player's car (with the five car models the race can show), one object per
	/// level holding its intro camera, starting point and rivals, the canvas and the panels.
	/// </summary>
	static T Race<T>(int count, Func<int, string[]> rivals) where T : MonoBehaviour, new()
	{
		GameObject canvas = new GameObject("MainCanvas");
		Child("PlayUI", canvas);
		GameObject car = new GameObject("Player") { tag = "Player" };
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCC_CarControllerV3>();
		Child("RCCCamera", car).AddComponent<Camera>().gameObject.SetActive(false);
		T controller = car.AddComponent<T>();
		Set(controller, "MainCanvas", canvas);
		Set(controller, "Player", car);
		Fill(controller);

		playUI ui = new GameObject("playUI").AddComponent<playUI>();
		ui.LevelCompletePanel = (GameObject)Get(controller, "LevelCompletePanel");
		ui.LevelFailedPanel = (GameObject)Get(controller, "LevelFailedPanel");
		ui.MainCanvas = canvas;
		Fill(ui);
		Nest(car, ui.Monster, ui.AvengerRace, ui.Bullet350, ui.Forcez, ui.Dfire);
		Activate(ui.Monster, ui.AvengerRace, ui.Bullet350, ui.Forcez, ui.Dfire);
		Child("Replay", ui.LevelFailedPanel).AddComponent<Button>();
		foreach (string panel in new[] { "LevelCompletePanel", "LevelCompleteTenPanel", "LevelCompletePanelFive" })
		{
			(Get(controller, panel) as GameObject)?.AddComponent<Complete>();
		}
		ui.LevelFailedPanel.AddComponent<Fail>();
		ui.LevelPausePanel.AddComponent<Pause>();

		GameObject[] levels = new GameObject[count];
		GameObject[] starts = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			levels[i] = new GameObject("Level" + (i + 1));
			levels[i].SetActive(false);
			Child("Camera", levels[i]).AddComponent<Camera>().gameObject.SetActive(false);
			Child("StartingPoint", levels[i]).AddComponent<Animator>().enabled = false;
			string[] names = rivals(i);
			for (int r = 0; r < names.Length; r++)
			{
				GameObject rival = Child(names[r], levels[i]);
				rival.tag = r == 0 ? "CompetitatorCars" : "CompetitatorCars" + (r + 1);
				rival.AddComponent<Rigidbody>();
				rival.AddComponent<RCC_AICarController>().enabled = false;
				if (controller is PlayerController)
				{
					rival.AddComponent<SingleRaceCras>().FailedPanel = ui.LevelFailedPanel;
				}
				else
				{
					rival.AddComponent<CompScriptRacingCars>().player = car;
				}
			}
			starts[i] = new GameObject("Start" + (i + 1));
			starts[i].transform.position = new Vector3(100 * (i + 1), 0, 0);
		}
		Set(controller, "Levels", levels);
		Set(controller, "LevelStartPosition", starts);
		return controller;
	}

	/// <summary>The names of the script's GameObject fields that the player can see now.</summary>
	public static string Shown(MonoBehaviour script)
	{
		List<string> shown = new List<string>();
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.GetValue(script) is GameObject gameObject && gameObject && gameObject.activeInHierarchy)
			{
				shown.Add(field.Name);
			}
		}
		return string.Join(", ", shown);
	}

	/// <summary>
	/// Gives each empty GameObject, Text and Button field of the script an object named after the
	/// field; a GameObject starts hidden.
	/// </summary>
	static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.GetValue(script) != null || field.IsStatic)
			{
				continue;
			}
			if (field.FieldType == typeof(GameObject))
			{
				GameObject gameObject = new GameObject(field.Name);
				gameObject.SetActive(false);
				field.SetValue(script, gameObject);
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
			}
			else if (field.FieldType == typeof(Button))
			{
				field.SetValue(script, new GameObject(field.Name).AddComponent<Button>());
			}
		}
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Nest(GameObject parent, params GameObject[] children)
	{
		foreach (GameObject child in children)
		{
			child.transform.parent = parent.transform;
		}
	}

	static void Activate(params GameObject[] objects)
	{
		foreach (GameObject gameObject in objects)
		{
			gameObject.SetActive(true);
		}
	}

	static object Get(MonoBehaviour script, string field) => script.GetType().GetField(field)?.GetValue(script);

	static void Set(MonoBehaviour script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
