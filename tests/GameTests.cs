using System;
using System.IO;
using UnityEngine;
using Xunit;
using static GameManager.MainStates;

// Each test opens its scene through the host's own scene building, from empty PlayerPrefs, and
// drives the scripts as the host does: a click is the GUIManager method, then a frame.
public class GameTests
{
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Program.Open(1);
	}

	static GUIManager Gui { get { return GUIManager.Instance; } }
	static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }
	static void Run(params string[] commands) { foreach (string c in commands) Program.Run(c); }

	[Fact]
	public void PanelsAndEscape()
	{
		Run("OnOptions");
		Assert.True(Gui.OptionsObj.activeSelf);
		Run("BackTOMenu");
		Assert.Equal(MENU, State);
		Assert.True(Gui.mainMenuObj.activeSelf && !Gui.OptionsObj.activeSelf);
		Run("OnloadPanel");
		Assert.True(Gui.LoadObj.activeSelf);
		Run("escape");
		Assert.Equal(MENU, State);
		Run("escape");
		Assert.True(Gui.quitObj.activeSelf);
		Run("escape", "OnOptions", "escape");
		Assert.Equal(MENU, State);
		Program.Open(3);
		Run("BackTOMenu");
		Assert.Equal(PAUSE, State);
		Run("StartLevel", "escape");
		Assert.True(Gui.pauseObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void NextMissionOpensTheNextLevelAndAfterTheLastTheMenu()
	{
		Program.Open(8);
		Run("MissionComplete", "NextMission");
		Assert.Equal(9, Application.loadedLevel);
		Assert.True(SoundManager.Instance.m1[1].isPlaying);
		Program.Open(11);
		Run("MissionComplete", "NextMission");
		Assert.Equal(1, Application.loadedLevel);
	}
}
