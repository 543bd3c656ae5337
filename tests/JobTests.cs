/*
 * Checks each script on its own: a test builds only the objects that script reads, calls
 * Engine.Frame where Start or Update must act, presses handlers directly, and asserts on active
 * flags, PlayerPrefs, the loaded build, Time.timeScale and the captured output. The engine's state
 * is static and shared, so the constructor redirects output, loads a build to drop every object
 * and waiting coroutine, and resets timeScale. PlayerPrefs survives all of this, so each test
 * first sets the keys it asserts on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// A test for each job of ../shared/JOBS.md, with the rules it rests on. The engine's stand-in
// holds static state, so these run one at a time in this one class.
public class JobTests
{
	/// <summary>
	/// Gets every Debug.Log line, so the asserts can compare the whole output.
	/// </summary>
	readonly StringWriter printed = new();

	public JobTests()
	{
		Console.SetOut(printed);
		// Loading any build clears objects and coroutines a previous test left.
		SceneManager.LoadScene(5);
		Time.timeScale = 1;
	}

	static GameObject Hidden(string name)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>
	/// Makes a tagged collider to hand to OnTriggerEnter as the thing a car crosses.
	/// </summary>
	static Collider Crossing(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

	static MainMenuScript MainMenu()
	{
		var menu = new GameObject("Menu").AddComponent<MainMenuScript>();
		menu.loading = Hidden("Loading");
		menu.ExitDia = Hidden("ExitDia");
		menu.buttons = new[] { new GameObject("Race") };
		return menu;
	}

	[Fact]
	public void MainMenuShowsAnInterstitial()
	{
		MainMenu();
		Engine.Frame();
		// Start caches and then shows the main-menu interstitial, and logs nothing else.
		Assert.Equal("cacheInterstitial MainMenu\nshowInterstitial MainMenu\n", printed.ToString());
	}

	[Fact]
	public void RaceLoadsCarChoice()
	{
		var menu = MainMenu();
		menu.RacButton();
		Assert.True(menu.loading.activeSelf && Application.loadedLevel == 1);
	}

	[Fact]
	public void MoreGamesAndRateUsOpenStorePages()
	{
		var menu = MainMenu();
		menu.moreGames();
		menu.RateUs();
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=ExampleGameStudio\n"
			+ "OpenURL https://play.google.com/store/apps/details?id=com.example.racing.game\n", printed.ToString());
	}

	[Fact]
	public void ExitAsksThenNoGoesBackAndYesQuits()
	{
		var menu = MainMenu();
		// PlayerPrefs outlives earlier tests, so Pause is zeroed to show that Exit sets it.
		PlayerPrefs.SetInt("Pause", 0);
		menu.Exit();
		Assert.True(menu.ExitDia.activeSelf && !menu.buttons[0].activeSelf && PlayerPrefs.GetInt("Pause") == 1);
		menu.exitNoButton();
		Assert.True(!menu.ExitDia.activeSelf && menu.buttons[0].activeSelf);
		menu.exitYesButton();
		Assert.Equal("Quit\n", printed.ToString());
	}

	[Fact]
	public void ModeSelectionLoadsEachMode()
	{
		var modes = new GameObject("Modes").AddComponent<ModeSelection>();
		modes.Loading = Hidden("Loading");
		Engine.Frame();
		Assert.Equal("cacheInterstitial Default\nshowInterstitial Default\n", printed.ToString());
		// Each handler is paired with the build it must load; Loading is hidden again before each
		// press, so every press must show it itself.
		foreach (var (press, build) in new (Action, int)[] { (modes.EndlessButton, 4), (modes.SingleLap, 5), (modes.GoToLevels, 3), (modes.BackButton, 1) })
		{
			modes.Loading.SetActive(false);
			press();
			Assert.True(modes.Loading.activeSelf && Application.loadedLevel == build);
		}
	}

	// Three locked level buttons and totalLevels 1: "o" marks each button that Start opens.
	static string OpenLevels(int unlockedLevels)
	{
		PlayerPrefs.SetInt("unlockedLevels", unlockedLevels);
		var list = new GameObject("Levels").AddComponent<Exc_LevelSelection>();
		list.totalLevels = 1;
		list.newImage = new Sprite();
		list.levels = new Button[3];
		for (int i = 0; i < 3; i++)
		{
			var level = new GameObject("Level" + i);
			level.AddComponent<Image>();
			list.levels[i] = level.AddComponent<Button>();
			list.levels[i].enabled = false;
		}
		// Frame runs Start, which reads unlockedLevels; objects from an earlier call stay in the
		// scene, but their Start already ran, so only the new list starts.
		Engine.Frame();
		return string.Concat(list.levels.Select(b => b.enabled && b.GetComponent<Image>().sprite == list.newImage ? "o" : "-"));
	}

	[Fact]
	public void LevelSelectionOpensTheUnlockedLevels()
	{
		// Level, GameOverAd and timeScale are preset to other values to show that the first frame
		// sets each to 1.
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetInt("GameOverAd", 0);
		Time.timeScale = 0;
		Assert.Equal("o--", OpenLevels(0));
		Assert.True(PlayerPrefs.GetInt("Level") == 1 && PlayerPrefs.GetInt("GameOverAd") == 1 && Time.timeScale == 1);
		Assert.Equal("oo-", OpenLevels(5));
	}

	[Fact]
	public void ChoosingALevelStoresItAndLoadsItsBuild()
	{
		var list = new GameObject("Levels").AddComponent<Exc_LevelSelection>();
		list.loading = Hidden("Loading");
		// Level is stored before OpenLevel loads build 6 and survives the load, because loading
		// clears objects, not PlayerPrefs.
		list.OpenLevelb(2);
		list.OpenLevel(6);
		Assert.True(PlayerPrefs.GetInt("Level") == 2 && list.loading.activeSelf && Application.loadedLevel == 6);
	}

	[Fact]
	public void PagesTurnAndBackLoadsModeSelection()
	{
		var list = new GameObject("Levels").AddComponent<Exc_LevelSelection>();
		list.Levelpage1 = new GameObject("Page1");
		list.Levelpage2 = Hidden("Page2");
		list.RightButton();
		Assert.True(list.Levelpage2.activeSelf && !list.Levelpage1.activeSelf);
		list.LeftButton();
		Assert.True(list.Levelpage1.activeSelf && !list.Levelpage2.activeSelf);
		list.ButtonBack();
		Assert.Equal(2, Application.loadedLevel);
	}

	static LapHandling Car(string tag)
	{
		var car = new GameObject("Car") { tag = tag }.AddComponent<LapHandling>();
		car.clearLapText = new GameObject("Laps").AddComponent<Text>();
		// Each car gets its own finishLineScript with totalLap left at its default.
		car.pos = new GameObject("Line").AddComponent<finishLineScript>();
		return car;
	}

	[Fact]
	public void LapsDecideTheResultByTag()
	{
		// Success and failed start at 1, so the first assert shows they were reset before any
		// result.
		PlayerPrefs.SetInt("Success", 1);
		PlayerPrefs.SetInt("failed", 1);
		var player = Car("Player");
		var rival = Car("Player1");
		var other = Car("Untagged");
		Engine.Frame();
		var finish = Crossing("Finish");
		// Trace: Player's first Finish crossing makes the text 1; the left crossing and the
		// untagged car's two crossings set no result; Player's second gives 2 and Success 1; with
		// Success cleared, a third Player crossing leaves it 0, and the rival's two crossings set
		// failed.
		player.OnTriggerEnter(finish);
		player.OnTriggerEnter(Crossing("left"));
		other.OnTriggerEnter(finish);
		other.OnTriggerEnter(finish);
		Assert.True(player.clearLapText.text == "1" && PlayerPrefs.GetInt("Success") + PlayerPrefs.GetInt("failed") == 0);
		player.OnTriggerEnter(finish);
		Assert.True(player.clearLapText.text == "2" && PlayerPrefs.GetInt("Success") == 1);
		PlayerPrefs.SetInt("Success", 0);
		player.OnTriggerEnter(finish);
		rival.OnTriggerEnter(finish);
		rival.OnTriggerEnter(finish);
		Assert.True(PlayerPrefs.GetInt("Success") == 0 && PlayerPrefs.GetInt("failed") == 1);
	}

	[Fact]
	public void TheFinishLineStopsTheCameraOnTheLastLap()
	{
		var camera = new GameObject("RCCCamera").AddComponent<RCC_Camera>();
		var line = new GameObject("FinishLine").AddComponent<FinishLine>();
		line.totalLaps = 2;
		line.lapCompleted = new GameObject("Laps").AddComponent<Text>();
		// Only Player crossings count: after Player and Player1 the text is 1 and the camera runs;
		// Player's second reaches totalLaps 2 and turns it off; once re-enabled, a further
		// crossing leaves it on.
		line.OnTriggerEnter(Crossing("Player"));
		line.OnTriggerEnter(Crossing("Player1"));
		Assert.True(line.lapCompleted.text == "1" && camera.enabled);
		line.OnTriggerEnter(Crossing("Player"));
		Assert.True(line.lapCompleted.text == "2" && !camera.enabled);
		camera.enabled = true;
		line.OnTriggerEnter(Crossing("Player"));
		Assert.True(camera.enabled);
	}

	static UIScript RaceScreen(int build)
	{
		SceneManager.LoadScene(build);
		var ui = new GameObject("UI").AddComponent<UIScript>();
		ui.PauseDialogue = Hidden("PauseDialogue");
		ui.SuccessDia = Hidden("SuccessDia");
		ui.FailedDia = Hidden("FailedDia");
		ui.Controlls = new GameObject("Controlls");
		// failed and GameOverAd are zeroed because they outlive earlier tests and the asserts read
		// them.
		PlayerPrefs.SetInt("failed", 0);
		PlayerPrefs.SetInt("GameOverAd", 0);
		return ui;
	}

	[Fact]
	public void AWinOrALossShowsItsDialog()
	{
		var ui = RaceScreen(7);
		PlayerPrefs.SetInt("Success", 1);
		PlayerPrefs.SetInt("unlockedLevels", 1);
		PlayerPrefs.SetInt("TotalEarning", 500);
		// One frame at build 7 with Success set shows the ad, sets GameOverAd to 1, clears
		// Success, and raises unlockedLevels from 1 to 3 and TotalEarning from 500 to 2500.
		Engine.Frame();
		Assert.Equal("cacheInterstitial Default\nshowInterstitial Default\n", printed.ToString());
		Assert.Equal(new[] { 1, 0, 3, 2500 }, new[] { "GameOverAd", "Success", "unlockedLevels", "TotalEarning" }.Select(PlayerPrefs.GetInt));
		Assert.True(ui.SuccessDia.activeSelf && !ui.FailedDia.activeSelf && !ui.Controlls.activeSelf);
		RaceScreen(6).Dia_Success();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevels"));

		// A loss at build 5: failed is cleared and the failed dialog replaces the controls.
		ui = RaceScreen(5);
		PlayerPrefs.SetInt("failed", 1);
		Engine.Frame();
		Assert.Equal(new[] { 1, 0 }, new[] { "GameOverAd", "failed" }.Select(PlayerPrefs.GetInt));
		Assert.True(ui.FailedDia.activeSelf && !ui.SuccessDia.activeSelf && !ui.Controlls.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndResumeStartsIt()
	{
		var ui = RaceScreen(6);
		PlayerPrefs.SetInt("Pause", 0);
		ui.PauseButton();
		Assert.True(PlayerPrefs.GetInt("Pause") == 1 && Time.timeScale == 0 && ui.PauseDialogue.activeSelf);
		ui.ResumeButton();
		Assert.True(Time.timeScale == 1 && !ui.PauseDialogue.activeSelf);
	}

	[Fact]
	public void RestartHomeAndNextLoadTheirBuilds()
	{
		var ui = RaceScreen(6);
		// timeScale is zeroed first so each load is shown to set it back to 1; NextButton from
		// build 6 goes to 7.
		Time.timeScale = 0;
		ui.RestartButton();
		Assert.True(Application.loadedLevel == 6 && Time.timeScale == 1);
		ui.NextButton();
		Assert.Equal(7, Application.loadedLevel);
		Time.timeScale = 0;
		ui.HomeButton();
		Assert.True(Application.loadedLevel == 0 && Time.timeScale == 1);
	}

	[Fact]
	public void ATurnHintShowsUntilThreeSecondsAfterTheLastCrossing()
	{
		var arrows = new GameObject("Car").AddComponent<LeftRightArrow>();
		arrows.left = Hidden("Left");
		arrows.right = new GameObject("Right");
		// Timeline in game seconds: left crossing at 0, still shown at 2; a right crossing at 2
		// shows right and hides left, seen at 3; at 5, three seconds after the right crossing,
		// both are hidden.
		arrows.OnTriggerEnter(Crossing("left"));
		Engine.Frame(2);
		Assert.True(arrows.left.activeSelf && !arrows.right.activeSelf);
		arrows.OnTriggerEnter(Crossing("right"));
		Engine.Frame(1);
		Assert.True(arrows.right.activeSelf && !arrows.left.activeSelf);
		Engine.Frame(2);
		Assert.False(arrows.left.activeSelf || arrows.right.activeSelf);
	}
}
