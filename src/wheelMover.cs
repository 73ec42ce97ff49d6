using UnityEngine;

public class wheelMover : MonoBehaviour
{

	public GameObject tyre2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins only while Movement's StopTyre is false, so both tyres halt together.
        if(!Movement.Instance.StopTyre)
        {
            // Fixed 10 degrees per frame, so spin speed follows frame rate.
            gameObject.transform.Rotate(new Vector3(10, 0, 0));
            tyre2.transform.Rotate(new Vector3(10, 0, 0));
        }
      
    }
}
