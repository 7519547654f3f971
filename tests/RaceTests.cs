/*
 * Tests for the race scenes: single race, tournament and knockout. Each test sets PlayerPrefs
 * keys, loads a scene through Scenes.Load and reads the returned controller's fields, often
 * through dynamic, because the tournament and knockout controllers expose the same field names.
 * Timed behaviour is checked by calling Host.Advance with amounts just below and just at a
 * boundary. Triggers are simulated by sending OnTriggerEnter with a tagged collider, and most are
 * sent twice to show the second call changes nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : Fresh
{
	static playUI UI() => (playUI)UnityEngine.Object.FindObjectOfType(typeof(playUI));

	static GameObject PlayUI(dynamic race) => ((GameObject)race.MainCanvas).transform.Find("PlayUI").gameObject;

	static GameObject Child(GameObject parent, string name) => parent.transform.Find(name).gameObject;

	/// <summary>
	/// Builds a fresh GameObject whose name and tag are both the given tag and returns a new
	/// Collider on it, so OnTriggerEnter handlers can branch on other.tag.
	/// </summary>
	static Collider Trigger(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

	[Theory]
	[InlineData(1, 3, true, false)]
	[InlineData(0, 4, false, false)]
	[InlineData(2, 1, false, true)]
	public void RaceShowsTheSavedCarAndSetsTheSavedControl(int control, int car, bool wheel, bool accelerometer)
	{
		PlayerPrefs.SetInt("Control", control);
		PlayerPrefs.SetInt("CarSelected", car);
		// Each flag is set to the opposite of the expected result, so the asserts only pass if
		// loading the scene writes both flags. Control 1 gives the wheel, 2 the accelerometer and
		// 0 neither.
		RCC_Settings.Instance.useSteeringWheelForSteering = !wheel;
		RCC_Settings.Instance.useAccelerometerForSteering = !accelerometer;
		Scenes.Load("SingleRace");
		GameObject[] cars = { UI().AvengerRace, UI().Dfire, UI().Forcez, UI().Bullet350, UI().Monster };
		// Exactly one car may be active, and it is the one at the saved index. For example,
		// CarSelected 3 leaves only Bullet350 on.
		Assert.Equal(new[] { cars[car] }, Array.FindAll(cars, c => c.activeSelf));
		Assert.Equal(wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(accelerometer, RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.True(AdsManager.Instance.bannerShown);
	}

	[Theory]
	[InlineData(1, 10f)]
	[InlineData(2, 17f)]
	[InlineData(3, 9.5f)]
	[InlineData(4, 9.5f)]
	[InlineData(5, 13f)]
	[InlineData(6, 21f)]
	[InlineData(7, 18f)]
	[InlineData(8, 21f)]
	[InlineData(9, 20f)]
	[InlineData(10, 20f)]
	public void SingleRaceLevelPlaysItsIntroThenTheCountdownThenItsRival(int level, float intro)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		GameObject map = race.Levels[level - 1];
		GameObject camera = Child(map, "Camera");
		// The race object itself is moved to the level's start position, indexed by level - 1
		// because levels are stored from zero.
		Assert.Equal(race.LevelStartPosition[level - 1].transform.position, race.transform.position);
		Assert.Equal(new[] { map }, Array.FindAll(race.Levels, l => l.activeSelf));
		Assert.True(camera.activeSelf && race.SkipPanel.activeSelf);
		Assert.False(PlayUI(race).activeSelf);

		// The two advances bracket the intro length. At level 2 the map camera is still on at 16.9
		// seconds and off at 17.
		Host.Advance(intro - 0.1f);
		Assert.True(camera.activeSelf);
		Host.Advance(0.1f);
		Assert.False(camera.activeSelf || race.SkipPanel.activeSelf);
		Assert.True(Child(race.Player, "RCCCamera").activeSelf && race.CountingPanel.activeSelf);
		Assert.True(Child(map, "StartingPoint").GetComponent<Animator>().enabled);

		// The rival's child name for this level comes from Scenes.SingleRaceRivals, indexed like
		// Levels.
		RCC_AICarController rival = Child(map, Scenes.SingleRaceRivals[level - 1]).GetComponent<RCC_AICarController>();
		// The single race countdown lasts 7 seconds: the rival stays disabled at 6.9 and starts at
		// 7.0 together with PlayUI.
		Host.Advance(6.9f);
		Assert.False(rival.enabled);
		Host.Advance(0.1f);
		Assert.False(race.CountingPanel.activeSelf);
		Assert.True(PlayUI(race).activeSelf && rival.enabled);
	}

	[Theory]
	[InlineData("SingleRace", "Level", 7f, "C3")]
	[InlineData("TornamentScene", "LevelTornament", 10f, "C3")]
	[InlineData("KnockOut", "LevelKnockOut", 10f, "C3")]
	public void SkipEndsTheIntroAtOnceAndOnlyOneCountdownRuns(string scene, string levelKey, float countdown, string rivalName)
	{
		PlayerPrefs.SetInt(levelKey, 2);
		dynamic race = Scenes.Load(scene);
		// Level key 2 selects Levels[1] in all three scenes.
		GameObject map = race.Levels[1];
		// Skip is pressed one second in, well before any intro ends.
		Host.Advance(1);
		((UnityEngine.UI.Button)race.Skip).onClick.Invoke();
		Assert.False(Child(map, "Camera").activeSelf || ((GameObject)race.SkipPanel).activeSelf);
		Assert.True(Child((GameObject)race.Player, "RCCCamera").activeSelf && ((GameObject)race.CountingPanel).activeSelf);

		// The countdown is 7 seconds in SingleRace and 10 in the other two scenes.
		Host.Advance(countdown);
		Assert.True(Child(map, rivalName).GetComponent<RCC_AICarController>().enabled);
		Assert.False(((GameObject)race.CountingPanel).activeSelf);
		// Advancing 20 more seconds passes the point where level 2's 17-second intro would have
		// ended. The panel staying hidden shows the skipped intro does not start a second
		// countdown.
		Host.Advance(20);
		Assert.False(((GameObject)race.CountingPanel).activeSelf);
	}

	[Fact]
	public void FallingCostsALifeStopsTheRivalAndShowsFailed()
	{
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("Live", 1);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		GameObject rival = Child(race.Levels[0], "C1");
		// Two Floor hits cost one life only: Live goes from 1 to 0, and the Replay button stays
		// usable.
		race.gameObject.SendMessage("OnTriggerEnter", Trigger("Floor"));
		race.gameObject.SendMessage("OnTriggerEnter", Trigger("Floor"));
		Assert.False(race.NotEnoghLives.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Live"));
		Assert.Equal("0", race.LivesText.text);
		Assert.False(rival.GetComponent<SingleRaceCras>().enabled);
		Assert.True(rival.GetComponent<Rigidbody>().isKinematic);
		Assert.True(race.LevelFailedPanel.activeSelf);
		Assert.True(Child(race.LevelFailedPanel, "Replay").GetComponent<UnityEngine.UI.Button>().interactable);
	}

	[Fact]
	public void FallingWithNoLivesShowsOutOfLivesThenFailedWithoutReplay()
	{
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("Live", 0);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		// With Live already 0, the out-of-lives panel shows first. After 2 seconds it gives way to
		// the failed panel, whose Replay is disabled, and Live does not drop below zero.
		race.gameObject.SendMessage("OnTriggerEnter", Trigger("Floor"));
		Assert.True(race.NotEnoghLives.activeSelf);
		Assert.False(race.LevelFailedPanel.activeSelf);
		Host.Advance(2);
		Assert.False(race.NotEnoghLives.activeSelf);
		Assert.True(race.LevelFailedPanel.activeSelf);
		Assert.False(Child(race.LevelFailedPanel, "Replay").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("Live"));
	}

	[Theory]
	[InlineData(3, 3, 4, "LevelCompletePanel")]
	[InlineData(3, 5, 5, "LevelCompletePanel")]
	[InlineData(10, 10, 11, "LevelCompleteTenPanel")]
	public void FinishUnlocksFromTheFurthestLevelAndRewardsAfterTwoSeconds(int level, int missionCheck, int unlocked, string panel)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("MissionCheck", missionCheck);
		PlayerPrefs.SetInt("Cash", 250);
		PlayerPrefs.SetInt("Live", 5);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		// The panel is read by field name through reflection, so one theory covers both panel
		// fields.
		GameObject shown = (GameObject)typeof(PlayerController).GetField(panel).GetValue(race);
		race.gameObject.SendMessage("OnTriggerEnter", Trigger("Finish"));
		race.gameObject.SendMessage("OnTriggerEnter", Trigger("Finish"));
		Assert.Equal(unlocked, PlayerPrefs.GetInt("MissionCheck"));
		Assert.True(race.Player.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Child(race.Levels[level - 1], Scenes.SingleRaceRivals[level - 1]).GetComponent<SingleRaceCras>().enabled);

		// The reward waits 2 seconds: at 1.9 the panel is hidden and Cash is still 250. At 2.0
		// Cash is 350, Live is 6 and TotalText reads 100, all counted once despite the two Finish
		// triggers.
		Host.Advance(1.9f);
		Assert.False(shown.activeSelf);
		Assert.Equal(250, PlayerPrefs.GetInt("Cash"));
		Host.Advance(0.1f);
		Assert.True(shown.activeSelf);
		Assert.Equal(level < 10, race.LevelCompletePanel.activeSelf);
		Assert.Equal(350, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(6, PlayerPrefs.GetInt("Live"));
		Assert.Equal("100", race.TotalText.text);
	}

	[Fact]
	public void RivalWinningASingleRaceCostsALifeAndStopsThePlayer()
	{
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("Live", 3);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		// The rival crossing Finish, then a Floor hit on the rival, costs the player one life in
		// total, 3 to 2. The player car is frozen, made kinematic and has its controller disabled.
		Child(race.Levels[0], "C1").SendMessage("OnTriggerEnter", Trigger("Finish"));
		Child(race.Levels[0], "C1").SendMessage("OnTriggerEnter", Trigger("Floor"));
		Assert.Equal(2, PlayerPrefs.GetInt("Live"));
		Assert.False(race.Player.GetComponent<RCC_CarControllerV3>().enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, race.Player.GetComponent<Rigidbody>().constraints);
		Assert.True(race.Player.GetComponent<Rigidbody>().isKinematic);
		Assert.True(race.LevelFailedPanel.activeSelf);
	}

	[Theory]
	[InlineData("TornamentScene", "LevelTornament", 1, 10f)]
	[InlineData("TornamentScene", "LevelTornament", 2, 17f)]
	[InlineData("TornamentScene", "LevelTornament", 3, 9.5f)]
	[InlineData("TornamentScene", "LevelTornament", 4, 9.5f)]
	[InlineData("TornamentScene", "LevelTornament", 5, 13f)]
	[InlineData("KnockOut", "LevelKnockOut", 1, 10f)]
	[InlineData("KnockOut", "LevelKnockOut", 2, 17f)]
	[InlineData("KnockOut", "LevelKnockOut", 3, 9.5f)]
	[InlineData("KnockOut", "LevelKnockOut", 4, 9.5f)]
	[InlineData("KnockOut", "LevelKnockOut", 5, 13f)]
	public void TournamentRaceRunsItsIntroAndCountdownAndAFallCostsALife(string scene, string levelKey, int level, float intro)
	{
		PlayerPrefs.SetInt(levelKey, level);
		PlayerPrefs.SetInt("Live", 3);
		dynamic race = Scenes.Load(scene);
		GameObject map = race.Levels[level - 1];
		// Unlike SingleRace, these scenes move the Player object to the start position rather than
		// the controller's own object.
		Assert.Equal(((GameObject)race.LevelStartPosition[level - 1]).transform.position, ((GameObject)race.Player).transform.position);
		Assert.True(map.activeSelf && Child(map, "Camera").activeSelf);
		Host.Advance(intro - 0.1f);
		Assert.True(Child(map, "Camera").activeSelf);
		Host.Advance(0.1f);
		Assert.False(Child(map, "Camera").activeSelf);
		Assert.True(((GameObject)race.CountingPanel).activeSelf);
		// The countdown here is 10 seconds. C1 is still off at 9.9, and all three rivals start at
		// 10.
		Host.Advance(9.9f);
		Assert.False(Child(map, "C1").GetComponent<RCC_AICarController>().enabled);
		Host.Advance(0.1f);
		foreach (string rival in new[] { "C1", "C2", "C3" })
		{
			Assert.True(Child(map, rival).GetComponent<RCC_AICarController>().enabled);
		}
		Assert.True(PlayUI(race).activeSelf);

		((GameObject)race.gameObject).SendMessage("OnTriggerEnter", Trigger("Floor"));
		((GameObject)race.gameObject).SendMessage("OnTriggerEnter", Trigger("Floor"));
		Assert.Equal(2, PlayerPrefs.GetInt("Live"));
		Assert.True(((GameObject)race.LevelFailedPanel).activeSelf);
	}

	[Theory]
	[InlineData("TornamentScene", "LevelTornament", "MissionCheckTornament", 1, false)]
	[InlineData("TornamentScene", "LevelTornament", "MissionCheckTornament", 5, false)]
	[InlineData("TornamentScene", "LevelTornament", "MissionCheckTornament", 5, true)]
	[InlineData("KnockOut", "LevelKnockOut", "MissionCheckKnockOut", 1, false)]
	[InlineData("KnockOut", "LevelKnockOut", "MissionCheckKnockOut", 5, false)]
	[InlineData("KnockOut", "LevelKnockOut", "MissionCheckKnockOut", 5, true)]
	public void TournamentFinishPaysThenDecidesByCompetitatorCars(string scene, string levelKey, string missionKey, int level, bool rivalFirst)
	{
		PlayerPrefs.SetInt(levelKey, level);
		PlayerPrefs.SetInt(missionKey, level);
		PlayerPrefs.SetInt("Live", 3);
		dynamic race = Scenes.Load(scene);
		GameObject map = race.Levels[level - 1];
		// The panels are read before any trigger so the asserts check the same objects.
		GameObject complete = race.LevelCompletePanel, five = race.LevelCompletePanelFive, failed = race.LevelFailedPanel;
		if (rivalFirst)
		{
			// A Finish on C2 before the player's Finish makes the rival the winner.
			Child(map, "C2").SendMessage("OnTriggerEnter", Trigger("Finish"));
		}
		((GameObject)race.gameObject).SendMessage("OnTriggerEnter", Trigger("Finish"));
		((GameObject)race.gameObject).SendMessage("OnTriggerEnter", Trigger("Finish"));
		Assert.True(((GameObject)race.Player).GetComponent<Rigidbody>().isKinematic);
		Host.Advance(1);
		// Cash is paid on either outcome and reads 100 one second after the player's finish.
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(rivalFirst, failed.activeSelf);
		// Without a rival win, the level 5 finish shows LevelCompletePanelFive and earlier levels
		// show LevelCompletePanel. The mission key then advances by one, for example 5 to 6, and a
		// life is gained, 3 to 4.
		Assert.Equal(!rivalFirst && level < 5, complete.activeSelf);
		Assert.Equal(!rivalFirst && level == 5, five.activeSelf);
		Assert.Equal(rivalFirst ? level : level + 1, PlayerPrefs.GetInt(missionKey));
		if (rivalFirst)
		{
			Assert.Equal(2, PlayerPrefs.GetInt("Live"));
		}
		else
		{
			// On a player win every rival's racing script is disabled and its body made kinematic.
			Assert.Equal(4, PlayerPrefs.GetInt("Live"));
			foreach (string rival in new[] { "C1", "C2", "C3" })
			{
				Assert.False(Child(map, rival).GetComponent<CompScriptRacingCars>().enabled);
				Assert.True(Child(map, rival).GetComponent<Rigidbody>().isKinematic);
			}
		}
	}

	[Fact]
	public void RivalReachingTheFinishRecordsItAndFreezesThePlayer()
	{
		PlayerPrefs.SetInt("LevelKnockOut", 3);
		PlayerControllerKnockOut race = (PlayerControllerKnockOut)Scenes.Load("KnockOut");
		// The time scale is lowered first so the assert shows the rival's finish resets it to 1.
		Time.timeScale = 0.001f;
		Child(race.Levels[2], "C3").SendMessage("OnTriggerEnter", Trigger("Finish"));
		// The rival's finish is recorded as 1 in CompetitatorCars.
		Assert.Equal(1, PlayerPrefs.GetInt("CompetitatorCars"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(RigidbodyConstraints.FreezeAll, race.Player.GetComponent<Rigidbody>().constraints);
		Assert.True(race.Player.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void PositionCountsPassedWaypointsAndShowsThePlace()
	{
		RCC_AIWaypointsContainer container = new GameObject("Waypoints").AddComponent<RCC_AIWaypointsContainer>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject waypoint = new GameObject("Waypoint" + i);
			// Three waypoints lie on the z axis at 10, 20 and 30.
			waypoint.transform.position = new Vector3(0, 0, 10 * i);
			container.waypoints.Add(waypoint.transform);
		}
		RCC_AICarController[] rivals = new RCC_AICarController[2];
		for (int i = 0; i < rivals.Length; i++)
		{
			// The rivals carry the CompetitatorCars tag and a pass radius of 5.
			rivals[i] = new GameObject("AI" + i) { tag = "CompetitatorCars" }.AddComponent<RCC_AICarController>();
			rivals[i].nextWaypointPassRadius = 5;
		}
		GameObject car = new GameObject("Player");
		RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
		controller.FrontLeftWheelCollider = new GameObject("Wheel").transform;
		controller.FrontLeftWheelCollider.parent = car.transform;
		PlayerPosition position = car.AddComponent<PlayerPosition>();
		position.PositionText = new GameObject("Position").AddComponent<UnityEngine.UI.Text>();
		// After Start the player's pass radius equals the rivals' value of 5.
		car.SendMessage("Start");
		Assert.Equal(5, position.nextWaypointPassRadius);

		controller.canControl = true;
		// At the origin the nearest waypoint is 10 away, beyond the radius of 5, so nothing is
		// counted.
		car.SendMessage("FixedUpdate");
		Assert.Equal(0, position.totalWaypointPassed);
		rivals[0].totalWaypointPassed = 2;
		// Place is one plus the rivals with more waypoints passed, out of three cars. A rival at 2
		// against the player's 0 gives 2/3.
		car.SendMessage("Update");
		Assert.Equal("2/3", position.PositionText.text);

		// The wheel sits at the car's position, so each stop is about 2.24 from a waypoint and
		// within 5 of it. Passes at z 18 and 28 count waypoints 2 and 3. The final z 8 counts
		// again after the target returns to waypoint 1, giving 4, which beats the rival's 2 for
		// 1/3.
		foreach (int z in new[] { 8, 18, 28, 8 })
		{
			car.transform.position = new Vector3(1, 0, z);
			car.SendMessage("FixedUpdate");
			car.SendMessage("Update");
		}
		Assert.Equal(4, position.totalWaypointPassed);
		Assert.Equal("1/3", position.PositionText.text);

		// With canControl off, FixedUpdate stops counting and the total stays 4. Update still
		// ranks, so rival 1 at 5 puts the player at 2/3.
		controller.canControl = false;
		rivals[1].totalWaypointPassed = 5;
		car.SendMessage("FixedUpdate");
		car.SendMessage("Update");
		Assert.Equal(4, position.totalWaypointPassed);
		Assert.Equal("2/3", position.PositionText.text);
	}

	[Theory]
	[InlineData("OnRetryButton", "SingleRace")]
	[InlineData("OnRetryButtonTornament", "TornamentScene")]
	[InlineData("OnRetryButtonKnockOut", "KnockOut")]
	[InlineData("OnHomeButton", "Loading")]
	public void RetryAndHomeRestoreTimeAndLoadTheirScene(string button, string scene)
	{
		// CompetitatorCars is set to 1 and the game is paused, so each button must restore the
		// time scale. Only OnRetryButton leaves the count at 1; the others reset it to 0.
		Scenes.Load("KnockOut");
		PlayerPrefs.SetInt("CompetitatorCars", 1);
		UI().OnPauseButton();
		// The button method is called by name through reflection so one theory covers all four.
		typeof(playUI).GetMethod(button).Invoke(UI(), null);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(scene, SceneManager.requestedScene);
		Assert.Equal(button == "OnRetryButton" ? 1 : 0, PlayerPrefs.GetInt("CompetitatorCars"));
	}

	[Fact]
	public void PauseSlowsTimeAndMutesAndResumeUndoesIt()
	{
		PlayerPrefs.SetInt("Level", 1);
		PlayerController race = (PlayerController)Scenes.Load("SingleRace");
		playUI ui = UI();
		PlayUI(race).SetActive(true);
		ui.OnPauseButton();
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(ui.LevelPausePanel.activeSelf && AdsManager.Instance.nativeShown);
		Assert.False(PlayUI(race).activeSelf);
		Assert.Equal(0f, AudioListener.volume);
		// The SkipPanel is still up after Advance(20), so the paused time scale of 0.001 keeps
		// level 1's 10-second intro from ending.
		Host.Advance(20);
		Assert.True(race.SkipPanel.activeSelf);

		ui.OnResumeButton();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ui.LevelPausePanel.activeSelf || AdsManager.Instance.nativeShown);
		Assert.True(PlayUI(race).activeSelf && AdsManager.Instance.bannerShown);
		Assert.Equal(1f, AudioListener.volume);

		// Both back buttons open the failed panel. It is hidden between the calls so the second
		// assert tests OnBackButtonKnockOut on its own.
		ui.OnBackButtonTornament();
		Assert.True(ui.LevelFailedPanel.activeSelf);
		ui.LevelFailedPanel.SetActive(false);
		ui.OnBackButtonKnockOut();
		Assert.True(ui.LevelFailedPanel.activeSelf);
	}
}
