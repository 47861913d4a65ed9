// The host's part: builds the scene that Unity would load, runs its frames, turns typed lines into
// touches, swipes and the game's own calls, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public const string Usage = "commands: touch IMAGE | swipe X1 Y1 X2 Y2 | health V | machinegun N | rockets N | grenades N | end REPORT | platform NAME";
	/// <summary>
	/// Public so tests can add behaviours to the player after the scene is built.
	/// </summary>
	public static GameObject player;
	/// <summary>
	/// Reassigned by each Build, so after a reload these point at the new scene's objects.
	/// </summary>
	static GameObject missionEnded;
	static IngameManager hud;

	public static void Main()
	{
		// Invariant culture makes float.Parse accept "0.25" and makes printed numbers use a dot,
		// as in "damage rate 0.2".
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Engine.Load keeps Build as the scene and runs the first frame, which calls it; any later
		// LoadLevel makes the next frame call Build again.
		Engine.Load(Build);
		Print();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Command(line);
			Print();
		}
	}

	// The scene; all views start inactive. The old scene's UI goes first.
	public static void Build()
	{
		// UIObject.all is static, so without this a reload would leave the old scene's elements
		// listed and touchable.
		UIObject.all.Clear();
		UIToolkit mainMenu = new UIToolkit(), kitchenSink = new UIToolkit(), textKit = new UIToolkit();
		GameObject ui = new GameObject("UI", null, true);
		GameObject startScreen = new GameObject("StartScreen", ui, false);
		GameObject missionSelect = new GameObject("MissionSelect", ui, false);
		GameObject diffSelect = new GameObject("DiffSelect", ui, false);
		// As a child of DiffSelect, the pause menu is switched on and off together with it by
		// SetActiveRecursively.
		GameObject pauseMenu = new GameObject("PauseMenu", diffSelect, false);
		GameObject inGame = new GameObject("InGame", ui, false);
		missionEnded = new GameObject("MissionEnded", ui, false);
		GameObject playerSpawnSpot = new GameObject("PlayerSpawnSpot", null, true);
		// A message broadcast on the spawn spot reaches the player's LifeControl, ADF and RADAR,
		// because BroadcastMessage walks children.
		player = new GameObject("Player", playerSpawnSpot, true);

		// On the root, GameManager is reached by SendMessageUpwards from any view below it.
		ui.AddComponent<GameManager>();
		ui.AddComponent<MainmenuManager>().targetViews = new GameObject[] { startScreen };
		ui.AddComponent<SwipeManager>();
		startScreen.AddComponent<StartScreenManager>().goNextPage = missionSelect;
		missionSelect.AddComponent<MissionSelectManager>().prevPage = startScreen;
		missionSelect.AddComponent<MissionManager>().goNextPage = diffSelect;
		IngameDiffSelectManager diff = diffSelect.AddComponent<IngameDiffSelectManager>();
		diff.goNEXT = inGame;
		diff.playerSpawnSpot = playerSpawnSpot;
		diff.kitchenSinkToolkit = kitchenSink;
		diff.mainMenuToolkit = mainMenu;
		IngamePauseMenuManager pause = pauseMenu.AddComponent<IngamePauseMenuManager>();
		pause.goUIInGame = inGame;
		pause.goUIGamePause = pauseMenu;
		pause.kitchenSinkToolkit = kitchenSink;
		pause.mainMenuToolkit = mainMenu;
		pause.textToolkit = textKit;
		hud = inGame.AddComponent<IngameManager>();
		hud.goUIInGame = inGame;
		hud.goUIGamePause = pauseMenu;
		hud.playerSpawnSpot = playerSpawnSpot;
		hud.kitchenSinkToolkit = kitchenSink;
		hud.mainMenuToolkit = mainMenu;
		hud.textToolkit = textKit;
		IngameMissionEndedManager ended = missionEnded.AddComponent<IngameMissionEndedManager>();
		ended.kitchenSinkToolkit = kitchenSink;
		ended.mainMenuToolkit = mainMenu;
		ended.textToolkit = textKit;
		player.AddComponent<LifeControl>();
		player.AddComponent<ADF>();
		player.AddComponent<RADAR>();
	}

	// One typed line, then a frame.
	public static void Command(string line)
	{
		// Split gives at least one word, so words[0] is safe; an empty line reaches the default
		// case.
		string[] words = line.Split(' ');
		try
		{
			switch (words[0])
			{
				case "touch":
					if (!UIButton.touch(words[1]))
						Console.WriteLine("no visible button shows " + words[1]);
					break;
				case "swipe":
					UISwipeDetector.swipe(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
					break;
				case "health":
					hud.UpdateHealthBar(float.Parse(words[1]));
					break;
				case "machinegun":
					hud.UpdateMachineGunCount(int.Parse(words[1]));
					break;
				case "rockets":
					hud.UpdateRocketCount(int.Parse(words[1]));
					break;
				case "grenades":
					hud.UpdateGrenadeCount(int.Parse(words[1]));
					break;
				case "end":
					// Activating the view and running a frame first lets its behaviours get Start
					// before the report arrives.
					missionEnded.SetActiveRecursively(true);
					Engine.Frame();
					// Substring(4) drops "end ", and a typed backslash-n becomes a newline; a bare
					// "end" throws ArgumentOutOfRangeException, which lands in the usage branch.
					missionEnded.GetComponent<IngameMissionEndedManager>().UpdateKillReport(line.Substring(4).Replace("\\n", "\n"));
					break;
				case "platform":
					Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), words[1]);
					break;
				default:
					Console.WriteLine(Usage);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Bad numbers, missing words and unknown platform names print the usage instead of
			// failing.
			Console.WriteLine(Usage);
		}
		catch (Exception e)
		{
			Console.WriteLine(e);
		}
		// The frame runs even after a failed command, so a requested reload or newly activated
		// behaviours are handled before the screen is printed.
		Engine.Frame();
	}

	// What is on screen: PAUSED, each visible element and where, and the player's settings.
	public static List<string> Screen()
	{
		List<string> lines = new List<string>();
		if (Time.timeScale == 0)
			lines.Add("PAUSED");
		foreach (UIObject o in UIObject.all)
			if (!o.hidden && o.shown != null)
				lines.Add(o.shown + " at " + o.x.ToString("0") + "," + o.y.ToString("0"));
		lines.Add("player: damage rate " + player.GetComponent<LifeControl>().DamageRate + ", ADF " + (player.GetComponent<ADF>().enabled ? "on" : "off") + ", RADAR " + (player.GetComponent<RADAR>().enabled ? "on" : "off"));
		return lines;
	}

	static void Print()
	{
		Console.WriteLine("--- screen ---");
		Screen().ForEach(Console.WriteLine);
	}
}
