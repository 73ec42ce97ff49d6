// Stand-in for the CnControls joystick asset: holds the stick's axis values.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public float HorizontalAxis;
		public float VerticalAxis;

		public void ResetVal()
		{
			HorizontalAxis = 0f;
			VerticalAxis = 0f;
		}
	}
}
