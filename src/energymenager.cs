using UnityEngine;

/// <summary>
/// Holds the player's energy, 100 at full, and the health kits that UseHealth spends. Start reads
/// the kits that MissionComplete saved under "Kits"; a missing key gives 2.
/// </summary>
public class energymenager : MonoBehaviour {

	private static energymenager instance;

	public static energymenager Instance
	{
		get
		{
			return instance;
		}
	}

	public float playerenergy = 100f;
	public int HealthKits;

	private void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		HealthKits = PlayerPrefs.GetInt ("Kits", 2);
	}
}
