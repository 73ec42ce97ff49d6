using UnityEngine;

/// <summary>
/// Holds StopTyre, which wheelMover reads: while it is true the tyres do not turn.
/// </summary>
public class Movement : MonoBehaviour {

	private static Movement instance;

	public static Movement Instance
	{
		get
		{
			return instance;
		}
	}

	public bool StopTyre = false;

	private void Awake()
	{
		instance = this;
	}
}
