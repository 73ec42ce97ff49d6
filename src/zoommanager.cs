using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Zooms the scene's camera from the Scrollbar on Slider: at 0 the camera keeps its own field of
/// view, and up to 1 it narrows to narrowest. Nothing zooms until GetPlayer has found the camera.
/// </summary>
public class zoommanager : MonoBehaviour {

	private static zoommanager instance;

	public static zoommanager Instance
	{
		get
		{
			return instance;
		}
	}

	public GameObject Slider;
	public float narrowest = 15f;
	private Camera player;
	private float unzoomed;

	private void Awake()
	{
		instance = this;
	}

	public void GetPlayer()
	{
		player = FindObjectOfType<Camera> ();
		unzoomed = player.fieldOfView;
	}

	// Update is called once per frame
	void Update () {
		if (player != null) {
			player.fieldOfView = unzoomed - (unzoomed - narrowest) * Slider.GetComponent<Scrollbar> ().value;
		}
	}
}
