/*
 * Drives the game's menus and HUD from one shared state value. Button handlers and the Escape key
 * write GameManager.Instance.mainstate, and Update turns that state into the one top-level panel
 * that is shown. Progress is kept in PlayerPrefs: LockLevel hides level lock overlays,
 * UnlockedLevels and Kits hold level and health kit counts, Slot1 to Slot5 hold saved build
 * indices, Controls picks tilt or touch, and NoAds skips the ad calls. Scenes change through
 * Application.LoadLevel by name or build index. The pause flows set Time.timeScale to 0, and the
 * resume, restart, quit and next mission paths set it back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls; 
public class GUIManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so Instance reaches the GUIManager of the most recently loaded scene.
	/// </summary>
	private static GUIManager instance;
	
	public static GUIManager Instance
	{
		get
		{
			return instance;
		}
	}
	public float cureenethealthss=100f;
	public Image ECG;
	public GameObject headshot;
	public GameObject Health1;
	public GameObject Health2;
	public GameObject HealthFullMsg;
	public GameObject GetEnergyPack;
	public Text missionCompleteRewards;
	public Text TotalRewards;
	public Text GameOverHeading;
	public Text gameOverDesp;
	public Text HealthPercentage;
	public Text LoadSlot1txt;
	public Text LoadSlot2txt;
	public Text LoadSlot3txt;
	public Text LoadSlot4txt;
	public Text LoadSlot5txt;
	public Text SaveSlot1txt;
	public Text SaveSlot2txt;
	public Text SaveSlot3txt;
	public Text SaveSlot4txt;
	public Text SaveSlot5txt;
	public Text Instructiontext;
	public Text GettoBasetext;
	public bool meKilled = false;
	public bool Isplaying;
	public bool hittingOnTarget;
	/// <summary>
	/// Set true by options, restart, pause, game over and mission complete, and false by resume and
	/// BackinGame. This class only writes it.
	/// </summary>
	public bool StopScene = false;
	/// <summary>
	/// True from OnOptions until BackinGame or BackTOMenu clears it.
	/// </summary>
	public bool Inoptions = false;
	public GameObject instructions;
	public GameObject SAvepanel;
    public GameObject LoadingImg;
	public GameObject zoomManager;
	public GameObject Zoomimg;
	public GameObject comingSoon;
	public GameObject HeadShotmsg;
	/// <summary>
	/// These are the root panels that Update switches between, so that only the panel for the
	/// current state is active.
	/// </summary>
	public GameObject mainMenuObj,gameHUDObj,pauseObj,gameOverObj,OptionsObj,quitObj,startObj,MissioncompleteObj,LoadObj;
	public GameObject healthSlider;
	/// <summary>
	/// Tilt and touch each have an ON and an OFF image, which OnTilt, OnTOuch and OnOptions toggle
	/// together.
	/// </summary>
	public GameObject TiltButton,TouchButton,TiltButtonOFF,TouchButtonOFF;
	public GameObject Bomb;
	public GameObject joystick;
	private float panelTime =0f;
	public int what;
	public int j;
	/// <summary>
	/// Count of unlocked levels. Start reads it from UnlockedLevels, with 3 when unset, and each
	/// MissionComplete raises it by one.
	/// </summary>
	public int Levels;
	public Slider healthss;
	int unlocking=0;
	public GameObject unLock2;
	public GameObject unLock3;
	public GameObject unLock4;
	public GameObject unLock5;
	public GameObject unLock6;
	public GameObject unLock7;
	public GameObject unLock8;
	public GameObject unLock9;
	public GameObject admobInt;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Awake resets the time scale because OnPause, GameOver and MissionComplete leave it at 0 when
	/// a level is loaded. SleepTimeout.NeverSleep keeps the screen on.
	/// </summary>
	private void Awake(){
		instance = this;
		Time.timeScale=1f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Every scene load shows the buttons of the stored Controls choice, touch when none is stored.
		if (PlayerPrefs.GetInt ("Controls", 1) == 0) {
			OnTilt ();
		} else {
			OnTOuch ();
		}
	}
	// Use this for initialization
	void Start () {
		AudioListener.pause = false;
		// The health slider starts full at 100 on each scene load.
		healthss.value=100f;
		// Each lock overlay whose number is at most LockLevel is hidden. With LockLevel 4, unLock2
		// to unLock4 are hidden and unLock5 to unLock9 stay. The default of 1 leaves every overlay
		// shown.
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 2) {
			unLock2.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 3) {
			unLock3.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 4) {
			unLock4.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 5) {
			unLock5.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 6) {
			unLock6.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 7) {
			unLock7.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 8) {
			unLock8.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 9) {
			unLock9.SetActive(false);
		}
		Levels = PlayerPrefs.GetInt ("UnlockedLevels", 3);
		
	}

	/// <summary>
	/// Closing the instructions panel is the step that sets Isplaying.
	/// </summary>
	public void InstructionsOff(){
		instructions.SetActive (false);
		Isplaying = true;


	}

	public void helilink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunshipbattle.free");
	}

	public void frontlinelink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.frontlineshooter.free");
	}
	/// <summary>
	/// Stores the build index after the current one, so loading this slot starts the following
	/// level. The label shows that index minus 2: saving in build index 3 stores 4 and reads
	/// Mission 2.
	/// </summary>
	public void SaveSlot1(){
		PlayerPrefs.SetInt("Slot1",Application.loadedLevel+1 );
		SaveSlot1txt.text = "Mission "+ (PlayerPrefs.GetInt ("Slot1") - 2);

	}
	public void SaveSlot2(){
		PlayerPrefs.SetInt("Slot2",Application.loadedLevel+1 );
		SaveSlot2txt.text = "Mission "+ (PlayerPrefs.GetInt ("Slot2") - 2);

		
	}
	public void SaveSlot3(){
		PlayerPrefs.SetInt("Slot3",Application.loadedLevel+1 );
		SaveSlot3txt.text = "Mission "+ (PlayerPrefs.GetInt ("Slot3") - 2);

		
	}
	public void SaveSlot4(){
		PlayerPrefs.SetInt("Slot4",Application.loadedLevel+1 );
		SaveSlot4txt.text = "Mission "+ (PlayerPrefs.GetInt ("Slot4") - 2);

		
	}
	public void SaveSlot5(){
		PlayerPrefs.SetInt("Slot5",Application.loadedLevel+1 );
		SaveSlot5txt.text = "Mission "+ (PlayerPrefs.GetInt ("Slot5") - 2);

		
	}
	/// <summary>
	/// A slot holding 0, the default for a slot never saved, does nothing. Otherwise the menu music
	/// m1[0] is paused and the saved build index is loaded. The loading image is shown and the
	/// state is set to GAME so the HUD appears after the load.
	/// </summary>
	public void LoadSlot1(){
		if (PlayerPrefs.GetInt ("Slot1", 0) == 0) {

						} else {

		
		
		SoundManager.Instance.m1 [0].Pause ();
		Application.LoadLevel (PlayerPrefs.GetInt ("Slot1"));
			LoadingImg.SetActive (true);

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
 }
	}
	/// <summary>
	/// Same as LoadSlot1, using the Slot2 key.
	/// </summary>
	public void LoadSlot2(){
		if (PlayerPrefs.GetInt ("Slot2", 0) == 0) {
						
		} else {

		SoundManager.Instance.m1 [0].Pause ();
		Application.LoadLevel (PlayerPrefs.GetInt ("Slot2"));
			LoadingImg.SetActive (true);

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
 }
	}
	/// <summary>
	/// Same as LoadSlot1, using the Slot3 key.
	/// </summary>
	public void LoadSlot3()
	{
		if (PlayerPrefs.GetInt ("Slot3", 0) == 0) {
						
		} else {

		SoundManager.Instance.m1 [0].Pause ();
		Application.LoadLevel (PlayerPrefs.GetInt ("Slot3"));
			LoadingImg.SetActive (true);

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
 }
	}
	/// <summary>
	/// Same as LoadSlot1, using the Slot4 key.
	/// </summary>
	public void LoadSlot4(){
		if (PlayerPrefs.GetInt ("Slot4", 0) == 0) {

						
		} else {

		SoundManager.Instance.m1 [0].Pause ();
		Application.LoadLevel (PlayerPrefs.GetInt ("Slot4"));
			LoadingImg.SetActive (true);


		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
 }
	}
	/// <summary>
	/// Same as LoadSlot1, using the Slot5 key.
	/// </summary>
	public void LoadSlot5(){
			
		if (PlayerPrefs.GetInt ("Slot5", 0) == 0) {
				
		} else {

		SoundManager.Instance.m1 [0].Pause ();
		Application.LoadLevel (PlayerPrefs.GetInt ("Slot5"));
		LoadingImg.SetActive (true);

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
 }
	}
	/// <summary>
	/// Uses one health kit only when energy is below 100 and at least one kit is left. Energy rises
	/// by 50 and is clamped, so 70 becomes 100, not 120. The icon hidden depends on the count
	/// before the decrement: with 2 kits Health2 goes, with 1 kit Health1 goes. If either check
	/// fails, a message is shown and MsgDeactive hides it 2 seconds later.
	/// </summary>
	public void UseHealth()
	{
		if(energymenager.Instance.playerenergy<100)
		{
		if(energymenager.Instance.HealthKits>0)
		{
			// s1[2] is the sound OnResume replays when energy is 30 or less, so healing pauses it.
			SoundManager.Instance.s1[2].Pause();
			energymenager.Instance.playerenergy+=50;
				if(energymenager.Instance.playerenergy>100)
				{
				energymenager.Instance.playerenergy=100;
				}
				if(energymenager.Instance.HealthKits==2)
				{
					Health2.SetActive(false);
				}
				else
				{
					Health1.SetActive(false);
				}
			energymenager.Instance.HealthKits--;

			HealthPercentage.text=energymenager.Instance.playerenergy+"%";
		}
		else
		{
			GetEnergyPack.SetActive(true);
			Invoke("MsgDeactive",2);
		}
		
		}
		else
		{
			HealthFullMsg.SetActive(true);
			Invoke("MsgDeactive",2);
		}
	
	}
	/// <summary>
	/// Activates the zoom object, then calls GetZoom half a second later, which asks zoommanager
	/// for the player.
	/// </summary>
	public void ZoomManagerOn()
	{
		zoomManager.SetActive(true);
		Invoke ("GetZoom", 0.5f);

	}
	public void GetZoom()
	{
		zoommanager.Instance.GetPlayer();
	}

	/// <summary>
	/// Opens options through the OPTIONS state. The control buttons show the stored Controls value,
	/// where 0 means tilt and the default of 1 means touch.
	/// </summary>
	public void OnOptions()
	{
		Inoptions = true;
		StopScene = true;
 		
		if(PlayerPrefs.GetInt("Controls", 1) ==0) 
		{
			TiltButton.SetActive (true);
			TouchButton.SetActive (false);
			TiltButtonOFF.SetActive (false);

		}

		else 
		{
			TiltButton.SetActive (false);;
			TouchButton.SetActive (true);
			TiltButtonOFF.SetActive (true);			
			TouchButtonOFF.SetActive (false);
		}
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
		
	}
	/// <summary>
	/// Each levelN method shows an interstitial unless NoAds is nonzero, then loads its named
	/// scene. It sets GAME so that Update shows the HUD panel.
	/// </summary>
	public void level1()
	{
		if(PlayerPrefs.GetInt("NoAds",0)==0)
		{
		AdsManager.Instance.ShowInterstitial();
		}
		Application.LoadLevel("Level1");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		LoadingImg.SetActive (true);
	}
	public void level2()
	{
		if(PlayerPrefs.GetInt("NoAds",0)==0)
		{
		AdsManager.Instance.ShowInterstitial();
		}
		Application.LoadLevel("Level2");
		
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		LoadingImg.SetActive (true);
	}
	public void level3()
	{
		if(PlayerPrefs.GetInt("NoAds",0)==0)
		{
		AdsManager.Instance.ShowInterstitial();
		}
		Application.LoadLevel("Level3");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		LoadingImg.SetActive (true);
	}
	public void level4()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
		{
			AdsManager.Instance.ShowInterstitial ();
		}
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level04");
		LoadingImg.SetActive (true);
	}
	public void level5()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
		{
			AdsManager.Instance.ShowInterstitial ();
		}
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level5");
		LoadingImg.SetActive (true);
	}
	public void level6()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
			{
				AdsManager.Instance.ShowInterstitial ();
			}
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level6");
		LoadingImg.SetActive (true);
	}
	public void level7()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
		{
			AdsManager.Instance.ShowInterstitial ();
		}
				GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level7");
		LoadingImg.SetActive (true);
	}
	public void level8()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
			{
				AdsManager.Instance.ShowInterstitial ();
			}

		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level8");
		LoadingImg.SetActive (true);
	}
	public void level9()
	{
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
			{
				AdsManager.Instance.ShowInterstitial ();
			}
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Application.LoadLevel ("Level9");
		LoadingImg.SetActive (true);
	}
	/// <summary>
	/// Only the state changes here. Update shows LoadObj on the next frame.
	/// </summary>
	public void OnloadPanel()
	{
		
		GameManager.Instance.mainstate = GameManager.MainStates.LOAD;
		SoundManager.Instance.onButtonClick();
		
	}
	/// <summary>
	/// Refreshes the label of each saved slot before showing the save panel. Empty slots, holding
	/// 0, keep their current text.
	/// </summary>
	public void OnSavePanel()
	{
		
		SoundManager.Instance.onButtonClick();
		SAvepanel.SetActive (true);
		if (PlayerPrefs.GetInt ("Slot1", 0) != 0) {
						SaveSlot1txt.text = "Mission " + (PlayerPrefs.GetInt ("Slot1") - 2);

				}
		if (PlayerPrefs.GetInt ("Slot2", 0) != 0) {
						SaveSlot2txt.text = "Mission " + (PlayerPrefs.GetInt ("Slot2") - 2);

				}
		if (PlayerPrefs.GetInt ("Slot3", 0) != 0) {
						SaveSlot3txt.text = "Mission " + (PlayerPrefs.GetInt ("Slot3") - 2);

				}
		if (PlayerPrefs.GetInt ("Slot4", 0) != 0) {
						SaveSlot4txt.text = "Mission " + (PlayerPrefs.GetInt ("Slot4") - 2);

				}
		if (PlayerPrefs.GetInt ("Slot5", 0) != 0) {
						SaveSlot5txt.text = "Mission " + (PlayerPrefs.GetInt ("Slot5") - 2);

				}


	}
	public void BackFromSAve()
	{
		
		SoundManager.Instance.onButtonClick();
		SAvepanel.SetActive (false);
	}
	
	/// <summary>
	/// Returns from options to play and clears both flags that OnOptions set.
	/// </summary>
	public void BackinGame()
	{
		
		Inoptions = false;
		StopScene = false;
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		
	}
	
	public void MoreApps()
	{
		SoundManager.Instance.onButtonClick();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void share()
	{
		SoundManager.Instance.onButtonClick();
		SocialNetworks.ShareURL("Contract Commando battle", "https://play.google.com/store/apps/details?id=com.example.contract.commando.free");
	}

	void OnRight()
	{
		right.SetActive(true);
	}
	void OnLeft()
	{
		left.SetActive(true);
	}
	/// <summary>
	/// Passes the shoot button press to the shared GunHanddle instance.
	/// </summary>
	public void onShoot()
	{

		GunHanddle.instance.Shoot();
	}
	

	public void OnQuit() {
		
		Application.Quit(); 
	}
	/// <summary>
	/// Leaves a level for the menu scene. It undoes the time and audio pause that OnPause or
	/// GameOver set, swaps the level music m1[1] for the menu music m1[0], and shows the loading
	/// image before the load starts.
	/// </summary>
	public void OnQuitInGame() {
		Time.timeScale=1f;
		AudioListener.pause=false;
		SoundManager.Instance.m1 [1].Pause ();
		SoundManager.Instance.m1 [0].Play ();
		Time.timeScale = 1f;
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		LoadingImg.SetActive (true);
		Application.LoadLevel ("main menui");
		
		
	}
	public void soundoninquit()
	{
		
		SoundManager.Instance.m1 [0].Play ();
		
	}
		
	/// <summary>
	/// Reloads the current build index after undoing the pause effects. The base text is cleared,
	/// and the zoom scrollbar is set back to 0 when zoommanager has one.
	/// </summary>
	public void OnRestart() {
		
		Time.timeScale=1f;
		AudioListener.pause=false;
		GettoBasetext.text=string.Empty;
	SoundManager.Instance.m1 [1].Play ();
		StopScene = true;
		Time.timeScale = 1f;

		Application.LoadLevel(Application.loadedLevel); 
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;

		if (zoommanager.Instance.Slider != null) {
			zoommanager.Instance.Slider.GetComponent<Scrollbar>().value=0;
		}
	}	
	
	/// <summary>
	/// Undoes OnPause: time and audio resume and the level music m1[1] plays again. The low health
	/// sound s1[2] restarts only when energy is at or below 30.
	/// </summary>
	public void OnResume() {
		
		Time.timeScale=1f;
		AudioListener.pause=false;
		if (energymenager.Instance.playerenergy <= 30) 
		{
			SoundManager.Instance.s1[2].Play();
		}
	
		SoundManager.Instance.m1 [1].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1f;
		StopScene = false;
	}
	
	
	/// <summary>
	/// Reached from the Escape key in GAME and from any button wired to it. Audio pauses and the
	/// state moves to PAUSE. The ad call runs unless NoAds is set, and time ends frozen either way.
	/// </summary>
	public void OnPause() {
		AudioListener.pause=true;
		SoundManager.Instance.m1 [1].Pause ();
		SoundManager.Instance.s1 [2].Pause ();
		SoundManager.Instance.s1 [1].Pause ();
		StopScene = true;
				Debug.Log ("IN PAUSE");
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
		if (PlayerPrefs.GetInt ("NoAds", 0) == 0) {
						AdsManager.Instance.ShowUnityAdmob ();

				}
		else
		{
			Time.timeScale=0;
		}
		Time.timeScale =0;
	}
	public void ShowAd()
	{

	}
	public void ShowAd22()
	{
	}
	
	
	/// <summary>
	/// Pauses the gameplay sounds, resets the zoom scrollbar and moves to GAMEOVER, which Update
	/// turns into the game over panel. Time scale is set to 0 here only when NoAds is set.
	/// </summary>
	public void GameOver() {
		AudioListener.pause=true;
		SoundManager.Instance.m1 [1].Pause ();
		SoundManager.Instance.s1 [2].Pause ();
		SoundManager.Instance.s1 [3].Pause ();
		SoundManager.Instance.s1 [5].Pause ();
		SoundManager.Instance.s1 [6].Pause ();
		SoundManager.Instance.s1 [1].Pause ();
		StopScene = true;
		GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
		SoundManager.Instance.s1 [3].Stop();
		if (zoommanager.Instance.Slider != null) {
			zoommanager.Instance.Slider.GetComponent<Scrollbar>().value=0;

		}
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
			{
				AdsManager.Instance.ShowHeyzappadd ();
			}
		else
		{
			Time.timeScale=0;
		}
		
	}
	
	public void ShowAdGO()
	{
		
	}
	
	/// <summary>
	/// Passes the gun switch button press to the shared GunHanddle instance.
	/// </summary>
	public void GunSwitch() {
		GunHanddle.instance.SwitchGun ();
	}
	/// <summary>
	/// Records progress for the finished level. The joystick is reset, the unlock overlay and
	/// LockLevel are updated, the remaining kits are stored as Kits, and Levels is raised and saved
	/// as UnlockedLevels. Menu music m1[0] replaces the level music and time is frozen.
	/// </summary>
	public void MissionComplete() {
		FindObjectOfType<SimpleJoystick> ().ResetVal();
		AudioListener.pause=true;
		// Completing the level at build index n raises LockLevel to n-1. Index 3 unlocks 2 and index
		// 10 unlocks 9. Replaying an earlier level keeps the higher LockLevel.
		if (Application.loadedLevel==3) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 2));
			unLock2.SetActive(false);
		}
		if (Application.loadedLevel == 4) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 3));
			unLock3.SetActive(false);
		}
		if (Application.loadedLevel == 5) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 4));
			unLock4.SetActive(false);
		}
		if (Application.loadedLevel == 6) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 5));
			unLock5.SetActive(false);
		}
		if (Application.loadedLevel == 7) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 6));
			unLock6.SetActive(false);
		}
		if (Application.loadedLevel == 8) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 7));
			unLock7.SetActive(false);
		}
		if (Application.loadedLevel == 9) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 8));
			unLock8.SetActive(false);
		}
		if (Application.loadedLevel == 10) 
		{
			PlayerPrefs.SetInt ("LockLevel", Mathf.Max (PlayerPrefs.GetInt ("LockLevel", 1), 9));
			unLock9.SetActive(false);
		}
		SoundManager.Instance.m1 [1].Pause ();
		SoundManager.Instance.m1 [0].Play ();
		SoundManager.Instance.s1 [2].Pause ();
		SoundManager.Instance.s1 [1].Pause ();
		StopScene=true;
		// Levels rises by one on every completion, replays included.
		Levels++;
		PlayerPrefs.SetInt ("Kits", energymenager.Instance.HealthKits);
		GameManager.Instance.mainstate =GameManager.MainStates.MISSIONCOMPLETE;
		
		PlayerPrefs.SetInt("UnlockedLevels",Levels);
		if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
				{
					AdsManager.Instance.ShowUnityAdmob ();
				}
		else
		{
			Time.timeScale=0;
		}
		
		
		Time.timeScale =0;
		
	}	
	
	/// <summary>
	/// Restores time and audio, swaps back to level music and loads the next build index, so
	/// finishing index 5 loads index 6.
	/// </summary>
	public void NextMission() {
		Time.timeScale=1f;
		AudioListener.pause=false;
			SoundManager.Instance.m1 [0].Pause ();
			SoundManager.Instance.m1 [1].Play ();
			SoundManager.Instance.s1 [2].Pause ();
		Time.timeScale=1f;
				// After the last level, at build index 11, the game returns to the menu scene.
				if (Application.loadedLevel == 11) {
						Application.LoadLevel ("main menui");
				} else {
			GameManager.Instance.mainstate = GameManager.MainStates.GAME;
			Application.LoadLevel (Application.loadedLevel + 1);
			LoadingImg.SetActive (true);
				}
		
	}
	
	public void OnPlay()
	{
		SoundManager.Instance.onButtonClick();
	}
	/// <summary>
	/// Starts a new game: the kit count is reset to 2 and build index 3 is loaded, the level whose
	/// completion unlocks level 2.
	/// </summary>
	public void OnPlayBtn()
	{
				SoundManager.Instance.m1 [0].Pause ();
				LoadingImg.SetActive (true);
		PlayerPrefs.SetInt ("Kits", 2);
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		SoundManager.Instance.onButtonClick();
		Application.LoadLevel(3);
		
	}
	
	
	/// <summary>
	/// Controls 0 selects tilt. The ON and OFF images are swapped so that only tilt ON and touch
	/// OFF show.
	/// </summary>
	public void OnTilt()
	{
		PlayerPrefs.SetInt("Controls",0);
		PlayerPrefs.Save();
		TiltButton.SetActive (true);
		TouchButton.SetActive (false);
		TiltButtonOFF.SetActive (false);
		TouchButtonOFF.SetActive (true);
		Debug.Log ("Tilt Settings");
		
	}
	
	/// <summary>
	/// Controls 1 selects touch. Only touch ON and tilt OFF show.
	/// </summary>
	public void OnTOuch()
	{
		PlayerPrefs.SetInt("Controls",1);
		TiltButton.SetActive (false);
		TouchButton.SetActive (true);
		TiltButtonOFF.SetActive (true);
		TouchButtonOFF.SetActive (false);
		Debug.Log ("Touch Settings");
		
	}
	public void StartLevel()
	{
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		
	}
	/// <summary>
	/// Build indices 1 and 2 count as menu scenes: there the state goes to MENU and the quit dialog
	/// closes. In any other scene, leaving options returns to the pause panel.
	/// </summary>
	public void BackTOMenu()
	{
		Inoptions = false;
		if(Application.loadedLevel !=1 && Application.loadedLevel !=2 )
			{
					SoundManager.Instance.onButtonClick();
					
					GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
				
			}
		else
		{
		SoundManager.Instance.onButtonClick();

		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		
		quitObj.SetActive(false);
		}
		
	}
	/// <summary>
	/// Hides both health messages at once, whichever one UseHealth showed.
	/// </summary>
	public void MsgDeactive()
	{
		GetEnergyPack.SetActive(false);
		HealthFullMsg.SetActive(false);
	}
	// Update is called once per frame
	void Update () {


		// Escape cycles MENU to QUIT and QUIT back to MENU. In GAME it pauses. In OPTIONS it goes
		// back as BackTOMenu does, to PAUSE outside the menu scenes. In LOAD it returns to MENU.
		// Only one branch runs per frame.
		if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU) {
						GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
			Debug.Log("Quit");
				} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT) {
						GameManager.Instance.mainstate = GameManager.MainStates.MENU;
				} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
						Debug.Log ("ingame");
						GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
						OnPause ();
				} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS) {
						GameManager.Instance.mainstate = (Application.loadedLevel != 1 && Application.loadedLevel != 2) ? GameManager.MainStates.PAUSE : GameManager.MainStates.MENU;
				} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LOAD) {
						GameManager.Instance.mainstate = GameManager.MainStates.MENU;
				}
		
		
				// Each branch activates its state's root panel and hides the others. Most branches
				// also require that panel to be inactive, so the swap runs once per state change.
				// The PAUSE and GAMEOVER branches have no such check and repeat every frame while
				// in that state.
				if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf) {
			
						// Entering MENU restores time scale, since the pause, game over and
						// mission complete flows leave it at 0.
						Time.timeScale = 1.0f;
			startObj.SetActive(false);
			gameHUDObj.SetActive(false);
						mainMenuObj.SetActive (true);
			LoadObj.SetActive (false);
						pauseObj.SetActive (false);
						MissioncompleteObj.SetActive (false);
						LoadingImg.SetActive (false);
						gameOverObj.SetActive (false);
						OptionsObj.SetActive (false);
						quitObj.SetActive (false);
		

		
				} else if ((GameManager.Instance.mainstate == GameManager.MainStates.GAME) && !gameHUDObj.activeSelf) {
			HeadShotmsg.SetActive(false);
					gameHUDObj.SetActive (true);
					mainMenuObj.SetActive (false);
					startObj.SetActive (false);
					pauseObj.SetActive (false);
					MissioncompleteObj.SetActive (false);
					gameOverObj.SetActive (false);
			LoadObj.SetActive (false);
					OptionsObj.SetActive (false);
					quitObj.SetActive (false);
		
			
				} 
		
		
			else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE) {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
						startObj.SetActive (false);
						pauseObj.SetActive (true);
						MissioncompleteObj.SetActive (false);
						gameOverObj.SetActive (false);
						OptionsObj.SetActive (false);
						quitObj.SetActive (false);
		
				} else if ((GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER)){
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
						pauseObj.SetActive (false);
						MissioncompleteObj.SetActive (false);
						gameOverObj.SetActive (true);
						startObj.SetActive (false);
						OptionsObj.SetActive (false);
						quitObj.SetActive (false);

				} 
		
				else if ((GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE) && !MissioncompleteObj.activeSelf){
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
						MissioncompleteObj.SetActive (true);
			pauseObj.SetActive (false);
			gameOverObj.SetActive (false);
						startObj.SetActive (false);
						OptionsObj.SetActive (false);
						quitObj.SetActive (false);
		
				} else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf) {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
			startObj.SetActive (false);
			pauseObj.SetActive (false);
			MissioncompleteObj.SetActive (false);
			gameOverObj.SetActive (false);
					OptionsObj.SetActive (true);
					quitObj.SetActive (false);
		
				}

				else if (GameManager.Instance.mainstate == GameManager.MainStates.LOAD && !LoadObj.activeSelf) {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
			startObj.SetActive (false);
			pauseObj.SetActive (false);
			MissioncompleteObj.SetActive (false);
			gameOverObj.SetActive (false);
					LoadObj.SetActive (true);
					OptionsObj.SetActive (false);
					quitObj.SetActive (false);
		
				} else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf) {
					// Because the branch requires quitObj to be inactive, the ad is requested once
					// per entry into QUIT, not every frame.
					if( PlayerPrefs.GetInt ("NoAds", 0) ==0)
					{
						AdsManager.Instance.ShowUnityAdmob ();
					}
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive (false);
			startObj.SetActive (false);
			pauseObj.SetActive (false);
			MissioncompleteObj.SetActive (false);
			gameOverObj.SetActive (false);
			OptionsObj.SetActive (false);
					quitObj.SetActive (true);
				} 

	}
	public void showReward()
	{
		AdsManager.Instance.ShowUnityRewardedvideo();
	}
	public void gameLink(string link)
	{
		Application.OpenURL(link);
	}

	
}
