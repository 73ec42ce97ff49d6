using UnityEngine;

/// <summary>
/// Holds the scene's AudioSources: m1 is the music (m1[0] in the menu, m1[1] in the game) and s1
/// the effects (s1[0] the button click, s1[2] the low-energy sound).
/// </summary>
public class SoundManager : MonoBehaviour {

	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			return instance;
		}
	}

	public AudioSource[] m1;
	public AudioSource[] s1;

	private void Awake()
	{
		instance = this;
	}

	public void onButtonClick()
	{
		s1 [0].Play ();
	}
}
