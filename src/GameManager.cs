/*
 * Holds the single MainStates value that GUIManager reads each frame to choose a panel. Instance
 * is set in Awake, and Start resets the state to START on each scene load.
 */
using UnityEngine;

public class GameManager: MonoBehaviour {

	private static GameManager instance;


	public enum MainStates{
		START,
		MENU,
		GAME,
		GAMEOVER,
		PAUSE,
		MISSIONCOMPLETE,
		OPTIONS,
		LOAD,
		QUIT
	}
	
	public static GameManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	public MainStates mainstate;
	
	
	private void Awake()
	{
		instance = this;
		
		
	}
	
	// Use this for initialization
	void Start () {
		mainstate = MainStates.START;
		
	}
	private void ShowMenu()
	{
		mainstate = MainStates.MENU;
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}

	public static void level()
	{}

	
}
