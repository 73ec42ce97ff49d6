// Stand-in for the device's share sheet: prints what would be shared.
public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { UnityEngine.Debug.Log("Share: " + title + " " + url); }
}
