/*
 * Walks the scripts through a player's path: main menu, mode choice, level list, one two-lap race,
 * then home and the level list again. Each step loads a build index, which clears every object and
 * waiting coroutine, then rebuilds that scene's objects with the fields its scripts read.
 * Engine.Frame then lets Start and Update act, buttons are pressed by calling their handlers, and
 * the prints show active flags, PlayerPrefs and the loaded build.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays Unity's part: builds each scene of a walk from the main menu through a race as its scene
// file would, runs its frames, presses its buttons and prints what the scripts did.
static class Example
{
	static void Main()
	{
		// Engine.Frame and GameObject.Find skip inactive objects, so dialogs and loading screens
		// start hidden and the prints show which ones a script switched on.
		GameObject Hidden(string name)
		{
			var gameObject = new GameObject(name);
			gameObject.SetActive(false);
			return gameObject;
		}

		Exc_LevelSelection LevelSelection()
		{
			// The build is loaded before any object is made, since loading clears the scene list
			// and would drop them.
			SceneManager.LoadScene(3);
			var list = new GameObject("LevelSelection").AddComponent<Exc_LevelSelection>();
			list.Levelpage1 = new GameObject("Levelpage1");
			list.Levelpage2 = Hidden("Levelpage2");
			list.loading = Hidden("Loading");
			list.newImage = new Sprite();
			list.totalLevels = 4;
			list.levels = new Button[4];
			for (int i = 0; i < 4; i++)
			{
				var level = new GameObject("Level" + i);
				level.AddComponent<Image>();
				list.levels[i] = level.AddComponent<Button>();
				// Buttons start disabled so the printed flags show which ones Start opened.
				list.levels[i].enabled = false;
			}
			Engine.Frame();
			Console.WriteLine("Build 3, levels open: " + string.Join(" ", list.levels.Select(b => b.enabled)));
			return list;
		}

		SceneManager.LoadScene(0);
		var menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		menu.loading = Hidden("Loading");
		menu.ExitDia = Hidden("ExitDia");
		menu.buttons = new[] { new GameObject("Race"), new GameObject("Exit") };
		Engine.Frame();
		menu.Exit();
		Console.WriteLine($"Exit: ExitDia {menu.ExitDia.activeSelf}, buttons {menu.buttons[0].activeSelf}, Pause {PlayerPrefs.GetInt("Pause")}");
		menu.exitNoButton();
		Console.WriteLine($"No: ExitDia {menu.ExitDia.activeSelf}, buttons {menu.buttons[0].activeSelf}");
		// The load empties the scene, but menu still holds its objects, so the print can read
		// them.
		menu.RacButton();
		Console.WriteLine($"Race: loading {menu.loading.activeSelf}, build {Application.loadedLevel}");

		// Build 1, the car choice, holds no script of src/: its button loads build 2.
		SceneManager.LoadScene(2);
		var modes = new GameObject("ModeSelection").AddComponent<ModeSelection>();
		modes.Loading = Hidden("Loading");
		Engine.Frame();
		modes.GoToLevels();
		Console.WriteLine($"Levels: loading {modes.Loading.activeSelf}, build {Application.loadedLevel}");

		var list = LevelSelection();
		list.OpenLevelb(1);
		list.OpenLevel(5);
		Console.WriteLine($"Level 1: Level {PlayerPrefs.GetInt("Level")}, build {Application.loadedLevel}");

		var finish = new GameObject("FinishLine") { tag = "Finish" };
		finish.AddComponent<Collider>();
		var line = finish.AddComponent<finishLineScript>();
		var finishLine = finish.AddComponent<FinishLine>();
		// Both lap limits are 2, so the two crossings below end the race.
		line.totalLap = finishLine.totalLaps = 2;
		finishLine.lapCompleted = new GameObject("LapCompleted").AddComponent<Text>();
		var camera = new GameObject("RCCCamera").AddComponent<RCC_Camera>();
		// The tags pick the outcome: laps by Player win and laps by Player1 lose, as the tests
		// expect.
		var cars = new[] { "Player", "Player1" }.Select(tag => new GameObject(tag) { tag = tag }.AddComponent<LapHandling>()).ToArray();
		foreach (var car in cars)
		{
			car.gameObject.AddComponent<Collider>();
			car.pos = line;
			car.clearLapText = new GameObject("LapText").AddComponent<Text>();
		}
		var arrows = cars[0].gameObject.AddComponent<LeftRightArrow>();
		arrows.left = Hidden("Left");
		arrows.right = Hidden("Right");
		var ui = new GameObject("UI").AddComponent<UIScript>();
		ui.PauseDialogue = Hidden("PauseDialogue");
		ui.SuccessDia = Hidden("SuccessDia");
		ui.FailedDia = Hidden("FailedDia");
		ui.Controlls = new GameObject("Controlls");
		Engine.Frame();

		arrows.OnTriggerEnter(new GameObject("Sign") { tag = "left" }.AddComponent<Collider>());
		Console.WriteLine($"Left sign: left {arrows.left.activeSelf}, right {arrows.right.activeSelf}");
		// Three seconds of game time at timeScale 1 let the hint's wait run out.
		Engine.Frame(3);
		Console.WriteLine($"3 s later: left {arrows.left.activeSelf}");
		// No physics runs, so each crossing calls both sides' OnTriggerEnter by hand.
		for (int lap = 0; lap < 2; lap++)
		{
			cars[0].OnTriggerEnter(finish.GetComponent<Collider>());
			finishLine.OnTriggerEnter(cars[0].GetComponent<Collider>());
		}
		// This frame lets UIScript react to the win stored by the last lap.
		Engine.Frame();
		Console.WriteLine($"Laps: player {cars[0].clearLapText.text}, lapCompleted {finishLine.lapCompleted.text}, camera {camera.enabled}");
		Console.WriteLine($"SuccessDia {ui.SuccessDia.activeSelf}, Controlls {ui.Controlls.activeSelf}, unlockedLevels {PlayerPrefs.GetInt("unlockedLevels")}, TotalEarning {PlayerPrefs.GetInt("TotalEarning")}");

		ui.HomeButton();
		Console.WriteLine($"Home: build {Application.loadedLevel}");
		// Reloading the level list prints which buttons the win opened.
		LevelSelection();
	}
}
