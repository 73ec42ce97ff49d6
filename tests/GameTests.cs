/*
 * Runs the game's scripts through the same host that reads typed commands, with Console output
 * captured so that Debug.Log lines, such as ad requests and opened links, can be counted and
 * searched. Each test starts from the main menu with empty PlayerPrefs, issues commands through
 * Program.Run (one frame each, or a number of frames for "wait"), then checks GUIManager's
 * objects, PlayerPrefs, the loaded build index, Time.timeScale and which AudioSources are playing.
 * Some tests call a GUIManager method directly, with no frame, to see its effects before any
 * Update or Invoke runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static GameManager.MainStates;

// Each test opens its scene through the host's own scene building, from empty PlayerPrefs, and
// drives the scripts as the host does: a click is the GUIManager method, then a frame.
public class GameTests
{
	/// <summary>
	/// Collects everything written to Console, which includes every Debug.Log line, for Asked and
	/// the link checks.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Redirection must come before Open, so that lines logged while the first scene wakes are
		// captured too.
		Console.SetOut(log);
		// Clears only the values held in memory; the file is rewritten only when Save runs.
		PlayerPrefs.DeleteAll();
		Program.Open(1);
	}

	static GUIManager Gui { get { return GUIManager.Instance; } }
	static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }
	static void Run(params string[] commands) { foreach (string c in commands) Program.Run(c); }
	/// <summary>
	/// Splitting on the marker gives one more piece than it has occurrences, so nine requests give
	/// ten pieces and return 9.
	/// </summary>
	int Asked(string ad) { return log.ToString().Split("Ad asked for: " + ad).Length - 1; }

	[Fact]
	public void MenuOpensWithTheLocksUpToLockLevelHidden()
	{
		Assert.True(Gui.mainMenuObj.activeSelf);
		// Build shows every unLockN and HealthN object, so with no LockLevel stored all the locks
		// start shown.
		Assert.True(Gui.unLock2.activeSelf && Gui.unLock9.activeSelf);
		PlayerPrefs.SetInt("LockLevel", 4);
		Program.Open(1);
		// With LockLevel 4, locks 2 to 4 are expected hidden and lock 5 still shown.
		Assert.False(Gui.unLock2.activeSelf || Gui.unLock3.activeSelf || Gui.unLock4.activeSelf);
		Assert.True(Gui.unLock5.activeSelf);
	}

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
		// The first escape closes the load panel and returns to the menu; the second, on the menu
		// itself, opens the quit prompt.
		Run("escape");
		Assert.Equal(MENU, State);
		Run("escape");
		Assert.True(Gui.quitObj.activeSelf);
		Run("escape", "OnOptions", "escape");
		Assert.Equal(MENU, State);
		Program.Open(3);
		Run("BackTOMenu");
		// In a level, BackTOMenu is expected to leave the game in PAUSE rather than MENU.
		Assert.Equal(PAUSE, State);
		Run("StartLevel", "escape", "OnOptions", "escape");
		Assert.Equal(PAUSE, State);
		Assert.True(Gui.pauseObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void NextMissionOpensTheNextLevelAndAfterTheLastTheMenu()
	{
		Program.Open(8);
		// Build index 8 is Level6, so the next mission is index 9; index 11 is the last entry, and
		// after it the menu at index 1 is expected.
		Run("MissionComplete", "NextMission");
		Assert.Equal(9, Application.loadedLevel);
		Assert.True(SoundManager.Instance.m1[1].isPlaying);
		Program.Open(11);
		Run("MissionComplete", "NextMission");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ControlsAreStoredAndOptionsShowsTheStoredChoice()
	{
		PlayerPrefs.SetInt("Controls", 0);
		Run("OnOptions");
		Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
		Run("OnTOuch");
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
		Run("OnTilt");
		// The choice is expected on disk at once, not only when the program quits.
		Assert.Contains("Controls=0", File.ReadAllText("PlayerPrefs.txt"));
		Assert.True(Gui.TiltButton.activeSelf && Gui.TouchButtonOFF.activeSelf);
		Program.Open(3);
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
		Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
	}

	[Fact]
	public void NewGameResetsTheKitsAndOpensTheFirstLevel()
	{
		PlayerPrefs.SetInt("Kits", 0);
		AudioSource menuMusic = SoundManager.Instance.m1[0];
		// Called directly, without a frame, so the music stopping and the loading image can be
		// checked before the scene changes.
		Gui.OnPlayBtn();
		Assert.False(menuMusic.isPlaying);
		Assert.True(Gui.LoadingImg.activeSelf);
		// "wait 0.1" runs frames at t = 0, 1/32, 2/32 and 3/32, four in all, which is 0.125 s of
		// scaled time, enough for the pending load to run.
		Run("wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		// The stored Kits value of 0 is expected to be reset, so Start reads 2.
		Assert.Equal(2, energymenager.Instance.HealthKits);
	}

	[Fact]
	public void LevelSelectOpensEachLevelAfterAnInterstitialUnlessNoAds()
	{
		for (int i = 1; i <= 9; i++)
		{
			Program.Open(1);
			Run("level" + i);
			// levelN opens build index N + 2; for example, level4 opens index 6, Level04.
			Assert.Equal(i + 2, Application.loadedLevel);
		}
		Assert.Equal(9, Asked("interstitial"));
		PlayerPrefs.SetInt("NoAds", 1);
		Program.Open(1);
		Run("level2");
		// With NoAds set, the count stays at 9, so no further interstitial was asked for.
		Assert.Equal(9, Asked("interstitial"));
	}

	[Fact]
	public void StartLevelShowsTheHud()
	{
		Program.Open(3);
		Assert.True(Gui.startObj.activeSelf && Gui.instructions.activeSelf);
		Run("OnPlay");
		Assert.True(SoundManager.Instance.s1[0].isPlaying);
		Run("StartLevel", "InstructionsOff");
		Assert.True(Gui.gameHUDObj.activeSelf && !Gui.startObj.activeSelf);
		Assert.True(!Gui.instructions.activeSelf && Gui.Isplaying);
	}

	[Fact]
	public void SaveSlotsStoreTheNextMission()
	{
		PlayerPrefs.SetInt("Slot1", 6);
		Program.Open(4);
		Run("OnSavePanel");
		Assert.True(Gui.SAvepanel.activeSelf);
		// Slot1 holds build index 6, shown as mission 6 - 2 = 4; SaveSlot4 from index 4 stores 5
		// and shows it as mission 3.
		Assert.Equal("Mission 4", Gui.SaveSlot1txt.text);
		Assert.Equal("", Gui.SaveSlot2txt.text);
		Run("SaveSlot4");
		Assert.Equal(5, PlayerPrefs.GetInt("Slot4"));
		Assert.Equal("Mission 3", Gui.SaveSlot4txt.text);
		Run("BackFromSAve");
		Assert.False(Gui.SAvepanel.activeSelf);
	}

	[Fact]
	public void LoadOpensASavedSlotAndIgnoresAnEmptyOne()
	{
		// An empty slot is expected to leave the menu loaded and the loading image hidden.
		Run("LoadSlot3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Gui.LoadingImg.activeSelf);
		PlayerPrefs.SetInt("Slot2", 7);
		Run("LoadSlot2");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void HealthKitsRestoreEnergyUpTo100()
	{
		Program.Open(3);
		Run("set energymenager.playerenergy 40", "UseHealth");
		// Energy goes from 40 to 90, so one kit adds 50; the second kit would give 140 and is held
		// at 100.
		Assert.Equal(90, energymenager.Instance.playerenergy);
		Assert.False(Gui.Health2.activeSelf);
		Assert.Equal("90%", Gui.HealthPercentage.text);
		Run("UseHealth");
		Assert.Equal(100, energymenager.Instance.playerenergy);
		Assert.False(Gui.Health1.activeSelf);
		Run("UseHealth");
		Assert.True(Gui.HealthFullMsg.activeSelf);
		// "wait 2" runs 64 frames, which gives the full-energy message time to hide again.
		Run("wait 2");
		Assert.False(Gui.HealthFullMsg.activeSelf);
		Run("set energymenager.playerenergy 40", "UseHealth");
		// With both kits used, low energy is expected to offer the energy pack instead.
		Assert.True(Gui.GetEnergyPack.activeSelf);
	}

	[Fact]
	public void ZoomNarrowsTheCameraUntilGameOver()
	{
		Program.Open(3);
		Camera camera = UnityEngine.Object.FindObjectOfType<Camera>();
		// Get finds the first Scrollbar among the scene's objects in creation order, which is the
		// one on zoommanager's Slider.
		Run("ZoomManagerOn", "set Scrollbar.value 1");
		Assert.True(Gui.zoomManager.activeSelf);
		// No narrowing yet, even with the Scrollbar at 1; only after the 16 frames of "wait 0.5"
		// is the field of view expected below 60.
		Assert.Equal(60, camera.fieldOfView);
		Run("wait 0.5");
		Assert.True(camera.fieldOfView < 60);
		Run("GameOver");
		Assert.Equal(60, camera.fieldOfView);
	}

	[Fact]
	public void GunSwitchGoesRoundAndShootFiresTheActiveGun()
	{
		Program.Open(3);
		Guns guns = UnityEngine.Object.FindObjectOfType<Guns>();
		// A level starts with gun2 active; two switches wrap from index 2 to (2 + 1) % 3 = 0,
		// which is gun1.
		Assert.True(guns.gun2.activeSelf && !guns.gun1.activeSelf && !guns.gun3.activeSelf);
		Run("GunSwitch");
		Assert.True(guns.gun3.activeSelf && !guns.gun2.activeSelf);
		Run("GunSwitch", "onShoot");
		Assert.True(guns.gun1.activeSelf && !guns.gun3.activeSelf);
		Assert.True(guns.gun1.GetComponent<AudioSource>().isPlaying);
		Assert.False(guns.gun2.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndResumeRestartsThem()
	{
		Program.Open(3);
		SoundManager sound = SoundManager.Instance;
		Run("StartLevel");
		sound.s1[1].Play();
		sound.s1[2].Play();
		Run("OnPause");
		Assert.True(Gui.pauseObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(sound.m1[1].isPlaying || sound.s1[1].isPlaying || sound.s1[2].isPlaying);
		Assert.Equal(1, Asked("admob"));
		Run("OnResume");
		Assert.True(Gui.gameHUDObj.activeSelf && sound.m1[1].isPlaying && !sound.s1[2].isPlaying);
		Assert.Equal(1, Time.timeScale);
		// At energy 30 the low-energy sound s1[2] is expected to resume, while at full energy it
		// stays stopped.
		Run("OnPause", "set energymenager.playerenergy 30", "OnResume");
		Assert.True(sound.s1[2].isPlaying);
	}

	[Fact]
	public void GameOverStopsTimeOnlyWithNoAds()
	{
		Program.Open(3);
		Run("StartLevel", "GameOver");
		Assert.True(Gui.gameOverObj.activeSelf && !Gui.gameHUDObj.activeSelf);
		Assert.False(SoundManager.Instance.m1[1].isPlaying);
		Assert.Equal(1, Asked("heyzap"));
		// With ads, game over leaves time running; with NoAds set it stops time and asks for no
		// heyzap ad.
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("NoAds", 1);
		Program.Open(3);
		Run("GameOver");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Asked("heyzap"));
	}

	[Fact]
	public void RestartReopensTheLevel()
	{
		Program.Open(5);
		Run("OnPause", "OnRestart");
		Assert.Equal(5, Application.loadedLevel);
		Assert.True(Gui.startObj.activeSelf);
		// Time.timeScale is static and Engine.Load does not reset it, so reading 1 here shows that
		// the restart itself undid the pause.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissionCompleteUnlocksSavesAndStops()
	{
		Program.Open(5);
		// Build index 5 gives LockLevel 4; the later MissionComplete in index 3 leaves it at 4, so
		// a lower level does not lower it.
		Run("set SimpleJoystick.HorizontalAxis 1", "set energymenager.HealthKits 1", "MissionComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("LockLevel"));
		Assert.False(Gui.unLock4.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kits"));
		Assert.Equal(0, Gui.joystick.GetComponent<CnControls.SimpleJoystick>().HorizontalAxis);
		Assert.True(Gui.MissioncompleteObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Program.Open(3);
		Run("MissionComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("LockLevel"));
	}

	[Fact]
	public void QuitInGameRestoresTimeAndOpensTheMenu()
	{
		Program.Open(3);
		Run("OnPause");
		SoundManager sound = SoundManager.Instance;
		// Called directly so that time, listener pause and music can be checked before the menu
		// loads on a later frame.
		Gui.OnQuitInGame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(sound.m1[0].isPlaying && !sound.m1[1].isPlaying);
		Run("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuitOnceAndQuitSaves()
	{
		// After the escape, the 16 frames of "wait 0.5" still leave the quit prompt shown, with a
		// single admob request.
		Run("OnOptions", "BackTOMenu", "escape", "wait 0.5");
		Assert.True(Gui.quitObj.activeSelf);
		Assert.Equal(1, Asked("admob"));
		// The file is removed so that its reappearance proves that quitting saved PlayerPrefs.
		File.Delete("PlayerPrefs.txt");
		Run("OnQuit");
		Assert.True(Engine.quit);
		Assert.True(File.Exists("PlayerPrefs.txt"));
	}

	[Fact]
	public void LinksOpenTheirAddressesAndShareHandsThemOn()
	{
		// Do passes words[1] as every parameter, so gameLink receives the address as its argument.
		Run("MoreApps", "helilink", "frontlinelink", "gameLink https://example.com/x", "share");
		string text = log.ToString();
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", text);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.gunshipbattle.free", text);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.frontlineshooter.free", text);
		Assert.Contains("OpenURL https://example.com/x", text);
		Assert.Contains("Share: Contract Commando battle https://play.google.com/store/apps/details?id=com.example.contract.commando.free", text);
	}

	[Fact]
	public void RewardedVideoIsAskedForWhateverNoAds()
	{
		PlayerPrefs.SetInt("NoAds", 1);
		Run("showReward");
		Assert.Equal(1, Asked("rewarded video"));
	}

	[Fact]
	public void TyresTurnTenDegreesAFrameUnlessStopped()
	{
		Program.Open(3);
		wheelMover wheel = UnityEngine.Object.FindObjectOfType<wheelMover>();
		float before = wheel.transform.eulerAngles.x;
		Engine.Frame(null);
		Assert.Equal(before + 10, wheel.transform.eulerAngles.x);
		Assert.Equal(before + 10, wheel.tyre2.transform.eulerAngles.x);
		// The set runs as input before Update in the same frame, so the tyres turn on no later
		// frame and stay at before + 10.
		Run("set Movement.StopTyre true", "wait 0.5");
		Assert.Equal(before + 10, wheel.transform.eulerAngles.x);
	}
}
