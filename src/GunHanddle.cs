using UnityEngine;

/// <summary>
/// Switches between the three guns of Guns and fires the active one.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public static GunHanddle instance;

	private void Awake()
	{
		instance = this;
	}

	// Makes the gun after the active one the only active gun; gun3 goes round to gun1.
	public void SwitchGun()
	{
		GameObject[] guns = AllGuns ();
		int next = (System.Array.FindIndex (guns, gun => gun.activeSelf) + 1) % guns.Length;
		for (int i = 0; i < guns.Length; i++) {
			guns [i].SetActive (i == next);
		}
	}

	// Plays the active gun's shot sound, an AudioSource on the gun's object.
	public void Shoot()
	{
		System.Array.Find (AllGuns (), gun => gun.activeSelf).GetComponent<AudioSource> ().Play ();
	}

	GameObject[] AllGuns()
	{
		Guns guns = FindObjectOfType<Guns> ();
		return new GameObject[] { guns.gun1, guns.gun2, guns.gun3 };
	}
}
