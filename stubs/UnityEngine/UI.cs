// Stand-in for Unity's UI components (namespace UnityEngine.UI): only the members GUIManager uses.
namespace UnityEngine.UI
{
	public class Image : Component { }
	public class Text : Component { public string text = ""; }
	public class Slider : Component { public float value; }
	public class Scrollbar : Component { public float value; }
}
