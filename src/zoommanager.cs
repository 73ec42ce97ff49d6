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
	private Camera playerCamera;
	private float unzoomed;

	private void Awake()
	{
		instance = this;
	}

	public void GetPlayer()
	{
		playerCamera = FindObjectOfType<Camera> ();
		unzoomed = playerCamera.fieldOfView;
	}

	// Update is called once per frame
	void Update () {
		if (playerCamera != null) {
			playerCamera.fieldOfView = unzoomed - (unzoomed - narrowest) * Slider.GetComponent<Scrollbar> ().value;
		}
	}
}
