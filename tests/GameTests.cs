/*
 * Drives the example through Program.Command as if lines were typed, then checks Program.Screen
 * and the captured console output. The constructor redirects Console and calls Engine.Load, which
 * resets time scale and platform and rebuilds the scene, so each test starts from the start
 * screen. Helpers chain commands, match screen lines by prefix and play through to a chosen
 * difficulty.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the example's scene afresh, as the example does, and types its commands.
public class GameTests
{
	/// <summary>
	/// Collects everything written to the console, including missing-receiver warnings, OpenURL
	/// calls and printed exceptions.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		Engine.Load(Program.Build);
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Command(line);
	}

	static bool Shows(string start)
	{
		// A prefix match lets a check ignore the position suffix, or include part of it, as in
		// "\"0\" white at 240".
		return Program.Screen().Exists(line => line.StartsWith(start));
	}

	static void Play(string level)
	{
		Run("touch btnStart.png", "touch go.png", "touch " + level);
	}

	/// <summary>
	/// Engine.Call finds these private methods by name through reflection, and each call appends to
	/// heard, so their order can be checked.
	/// </summary>
	class CameraSpy : MonoBehaviour
	{
		public string heard = "";
		void EnableCockpitCamera() { heard += "cockpit on;"; }
		void DisableCockpitCamera() { heard += "cockpit off;"; }
		void EnableChaseCamera() { heard += "chase on;"; }
		void DisableChaseCamera() { heard += "chase off;"; }
	}

	[Fact]
	public void StartScreen_StartOpensMissionSelect()
	{
		Assert.True(Shows("Title.png") && Shows("btnStart.png"));
		Run("touch btnStart.png");
		Assert.True(Shows("btnBack.png") && Shows("go.png"));
		Assert.False(Shows("btnStart.png"));
	}

	[Fact]
	public void MissionSelect_BackReturnsAndGoOpensPausedDifficultyMenu()
	{
		Run("touch btnStart.png", "touch btnBack.png");
		Assert.True(Shows("btnStart.png"));
		Assert.False(Shows("go.png"));
		Run("touch btnStart.png", "touch go.png");
		Assert.True(Shows("PAUSED") && Shows("btnEasy.png") && Shows("btnHard.png") && Shows("btnRealistic.png"));
		Assert.False(Shows("go.png") || Shows("btnBack.png"));
	}

	[Theory]
	[InlineData("btnEasy.png", "player: damage rate 0.2, ADF on, RADAR on")]
	[InlineData("btnHard.png", "player: damage rate 1, ADF on, RADAR on")]
	[InlineData("btnRealistic.png", "player: damage rate 1, ADF on, RADAR off")]
	public void Difficulty_SetsPlayerShowsHudAndResumes(string level, string player)
	{
		Play(level);
		Assert.Contains(player, Program.Screen());
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shows("btnPause.png") && Shows("btnCamera.png state 0"));
		Assert.False(Shows("icoGrenade.png"));
		// Single fails if two visible elements sit at that pixel position on the 960 by 640
		// screen.
		Assert.Single(Program.Screen(), line => line.EndsWith(" at 432,6"));
		Assert.False(Shows("btnEasy.png") || Shows("btnHard.png") || Shows("btnRealistic.png"));
		// No message sent with RequireReceiver went unanswered.
		Assert.DoesNotContain("has no receiver", log.ToString());
	}

	[Fact]
	public void Counter_TurnsRedAtThirtyPercentOfHighest()
	{
		Play("btnHard.png");
		// With 10 as the highest count, 4 (40%) stays white and 3 (30%) turns red.
		Run("rockets 10", "rockets 4");
		Assert.True(Shows("\"4\" white"));
		Run("rockets 3");
		Assert.True(Shows("\"3\" red"));
	}

	[Fact]
	public void Counter_ZeroFirstStaysWhiteAndNegativeClearsForGood()
	{
		Play("btnHard.png");
		Run("machinegun 0");
		Assert.True(Shows("\"0\" white at 240"));
		// Once a negative count arrives, a later positive count stays hidden, even after pausing
		// and resuming.
		Run("machinegun -1", "machinegun 5", "touch btnPause.png", "touch btnResume.png");
		Assert.False(Shows("icoMachineGun.png") || Shows("\"5\"") || Shows("\"-1\"") || Shows("\"0\" white at 240"));
	}

	[Fact]
	public void HealthBar_StartsFullAndTakesValue()
	{
		Play("btnHard.png");
		Assert.True(Shows("ProgressBar.png value 1 "));
		Run("health 0.25");
		Assert.True(Shows("ProgressBar.png value 0.25 "));
	}

	[Fact]
	public void CameraToggle_SwitchesCockpitAndChaseCameras()
	{
		Play("btnHard.png");
		// Added after play starts; its object is active, so it receives messages at once.
		CameraSpy spy = Program.player.AddComponent<CameraSpy>();
		Run("touch btnCamera.png");
		Assert.True(Shows("btnCamera.png state 1"));
		Assert.Equal("cockpit on;chase off;", spy.heard);
		Run("touch btnCamera.png");
		Assert.Equal("cockpit on;chase off;cockpit off;chase on;", spy.heard);
	}

	[Fact]
	public void Pause_HidesHudAndShowsMenu()
	{
		Play("btnHard.png");
		Run("rockets 7", "touch btnPause.png");
		Assert.True(Shows("PAUSED") && Shows("btnResume.png") && Shows("btnEndGame.png"));
		Assert.False(Shows("btnPause.png") || Shows("ProgressBar.png") || Shows("icoRocket.png") || Shows("\"7\""));
	}

	[Fact]
	public void PauseMenu_ResumeBringsEnabledCountsBackAndEndGameReloads()
	{
		Play("btnHard.png");
		Run("grenades 5", "rockets 7", "touch btnPause.png", "touch btnResume.png");
		Assert.True(Shows("\"7\" white") && Shows("icoRocket.png") && Shows("btnPause.png"));
		Assert.False(Shows("PAUSED") || Shows("btnResume.png") || Shows("\"5\"") || Shows("icoGrenade.png"));
		Run("touch btnPause.png", "touch btnEndGame.png");
		Assert.True(Shows("btnStart.png"));
		Assert.False(Shows("PAUSED") || Shows("btnPause.png") || Shows("btnEndGame.png"));
	}

	[Fact]
	public void MissionEnded_ShowsReportAndMainMenuReloads()
	{
		// The mission-ended view is switched on directly, so no difficulty has to be played.
		Run("touch btnStart.png", "end MISSION COMPLETE");
		Assert.True(Shows("\"MISSION COMPLETE\" red") && Shows("btnMainMenu.png") && Shows("btnRateNow.png"));
		Run("touch btnMainMenu.png");
		Assert.Contains("Reload Scene", log.ToString());
		// The reload requested by the button was built in the following frame, so the start screen
		// is back.
		Assert.True(Shows("btnStart.png"));
		Assert.False(Shows("btnMainMenu.png") || Shows("go.png"));
		Assert.DoesNotContain("has no receiver", log.ToString());
	}

	[Theory]
	[InlineData("IPhonePlayer", "OpenURL http://itunes.apple.com/")]
	[InlineData("Android", "OpenURL market://details?id=")]
	[InlineData("WindowsEditor", null)]
	public void RateNow_OpensStoreOnlyOnIPhoneAndAndroid(string platform, string url)
	{
		// The platform is set after the view opens but before the touch, so only the value at
		// touch time matters; Engine.Load resets it to WindowsEditor for each test.
		Run("end REPORT", "platform " + platform, "touch btnRateNow.png");
		if (url == null)
			Assert.DoesNotContain("OpenURL", log.ToString());
		else
			Assert.Contains(url, log.ToString());
	}

	[Fact]
	public void Swipe_LogsDirection()
	{
		// From 100,300 to 700,340 is dx 600 and dy 40, so Right; from 500,500 to 480,100 is dx -20
		// and dy -400, so Up, since y grows downward.
		Run("swipe 100 300 700 340", "swipe 500 500 480 100");
		Assert.Contains("swipe direction: Right", log.ToString());
		Assert.Contains("swipe direction: Up", log.ToString());
	}
}
