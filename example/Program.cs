// The host: plays the Unity engine's part for the game's scripts and no more. It holds the build
// list, builds each scene's objects as the engine's scene file would, runs frames and reads typed
// commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static readonly string[] BuildList = { null, "main menui", null, "Level1", "Level2", "Level3", "Level04", "Level5", "Level6", "Level7", "Level8", "Level9" };
	static readonly FieldInfo[] guiFields = typeof(GUIManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

	public static void Main()
	{
		Open(1);
		Console.WriteLine(Status());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
			Console.WriteLine(Status());
		}
		PlayerPrefs.Save();
	}

	// Opens a scene of the build list and runs its first frame.
	public static void Open(int index)
	{
		Engine.buildList = BuildList;
		Engine.build = Build;
		Engine.quit = false;
		Engine.Load(index);
		Engine.Frame(null);
	}

	// Runs one typed command as the input of one frame ("wait" runs frames for that long).
	public static void Run(string command)
	{
		string[] words = command.Split(new[] { ' ' }, 2);
		if (words[0] == "wait")
		{
			for (double t = 0; t < double.Parse(words[1], CultureInfo.InvariantCulture); t += Engine.frameTime) Engine.Frame(null);
			return;
		}
		Input.keyDown = words[0] == "escape" ? KeyCode.Escape : KeyCode.None;
		Engine.Frame(() => Do(words));
		Input.keyDown = KeyCode.None;
	}

	static void Do(string[] words)
	{
		switch (words[0])
		{
			case "escape":
				break;
			case "set":
				string[] set = words[1].Split(' ');
				int dot = set[0].LastIndexOf('.');
				object target = Get(set[0].Substring(0, dot));
				FieldInfo field = target.GetType().GetField(set[0].Substring(dot + 1));
				field.SetValue(target, Convert.ChangeType(set[1], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "get":
				Console.WriteLine(words[1] + " = " + Get(words[1]));
				break;
			default:
				MethodInfo button = typeof(GUIManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (button == null) throw new ArgumentException("no button calls " + words[0]);
				Engine.Call(GUIManager.Instance, button, button.GetParameters().Select(p => words.ElementAtOrDefault(1)).ToArray());
				break;
		}
	}

	// TYPE.MEMBER.MEMBER…: the scene's component of that type, then its members in turn.
	static object Get(string path)
	{
		string[] names = path.Split('.');
		object value = Engine.Components().First(c => c.GetType().Name == names[0]);
		foreach (string name in names.Skip(1))
		{
			MemberInfo member = value.GetType().GetMember(name)[0];
			value = member is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)member).GetValue(value);
		}
		return value;
	}

	public static string Status()
	{
		GUIManager gui = GUIManager.Instance;
		return FormattableString.Invariant($"[{Engine.index} {BuildList[Engine.index]}] {GameManager.Instance.mainstate} timeScale={Time.timeScale} pause={AudioListener.pause}")
			+ " | shown: " + string.Join(" ", guiFields.Where(f => f.GetValue(gui) is GameObject o && o.activeSelf).Select(f => f.Name))
			+ " | texts: " + string.Join(" ", guiFields.Select(f => f.GetValue(gui)).OfType<Text>().Where(t => t.text != "").Select(t => t.gameObject.name + "=" + t.text))
			+ " | playing: " + string.Join(" ", Engine.Components().OfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name));
	}

	// Builds a scene as its scene file would: menu scenes show the main menu and play m1[0], level
	// scenes show the start panel and instructions and play m1[1].
	static void Build(int index)
	{
		bool menu = index == 1;
		new GameObject("GameManager").AddComponent<GameManager>();
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.m1 = Sources("m1", 2);
		sound.s1 = Sources("s1", 7);
		new GameObject("energymenager").AddComponent<energymenager>();
		new GameObject("zoommanager").AddComponent<zoommanager>().Slider = New("Slider", typeof(Scrollbar));
		new GameObject("Camera").AddComponent<Camera>();
		new GameObject("GunHanddle").AddComponent<GunHanddle>();
		Guns guns = new GameObject("Guns").AddComponent<Guns>();
		guns.gun1 = New("gun1", typeof(AudioSource));
		guns.gun2 = New("gun2", typeof(AudioSource));
		guns.gun3 = New("gun3", typeof(AudioSource));
		new GameObject("Movement").AddComponent<Movement>();
		new GameObject("wheelMover").AddComponent<wheelMover>().tyre2 = new GameObject("tyre2");
		GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
		foreach (FieldInfo f in guiFields)
		{
			if (f.FieldType == typeof(GameObject))
			{
				GameObject o = new GameObject(f.Name);
				o.SetActive(Regex.IsMatch(f.Name, @"^(unLock|Health)\d$"));
				f.SetValue(gui, o);
			}
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(gui, new GameObject(f.Name).AddComponent(f.FieldType));
		}
		gui.joystick.AddComponent<SimpleJoystick>();
		sound.m1[menu ? 0 : 1].Play();
		(menu ? gui.mainMenuObj : gui.startObj).SetActive(true);
		gui.instructions.SetActive(!menu);
	}

	static GameObject New(string name, Type component)
	{
		GameObject o = new GameObject(name);
		o.AddComponent(component);
		return o;
	}

	static AudioSource[] Sources(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new GameObject(name + "[" + i + "]").AddComponent<AudioSource>()).ToArray();
	}
}
