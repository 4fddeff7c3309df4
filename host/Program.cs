// The start: a console program that does the engine's part and nothing more. It registers the two
// scenes (the first scene's Preloader, the main-menu scene's start object) and the wizard test scene,
// starts the stand-in of the game's servers and maps their host names to it, loads the first scene (or
// the one --scene names), runs frames and delivers the input steps: tap NAME, type TEXT, swipe
// left|right, key CODE, wait SECONDS.
using System;
using System.IO;
using UnityEngine;

public static class GameHost
{
	public const string FIRST_SCENE = "Preloader";

	/// <summary>The host names the game's code sends its gift queries and logs to.</summary>
	private static readonly string[] SERVER_HOSTS = { "gift.example", "log.example" };

	/// <summary>The --server option: host:port of the game's servers on this machine; when null, the
	/// stand-in is started on a free port.</summary>
	private static string serverAddress;

	private static GameServers _servers;

	private static GameObject _tapped;

	/// <summary>The wizard animation test scene, loaded by --scene.</summary>
	public const string WIZARD_TEST_SCENE = "WizardTest";

	public static void Boot(string dataPath)
	{
		Engine.Reset();
		Engine.dataPath = Path.GetFullPath(dataPath);
		if (_servers != null) _servers.Dispose();
		_servers = serverAddress == null ? new GameServers(Engine.dataPath, NEConstants.aseKey, NEConstants.aseIV) : null;
		foreach (string host in SERVER_HOSTS) Engine.hostMap[host] = serverAddress ?? _servers.address;
		Engine.RegisterScene(FIRST_SCENE, () =>
		{
			GameObject nguiRoot = new GameObject("NGUI Root (2D)");
			Engine.Place<Preloader>("Preloader", p =>
			{
				p.nguiRoot = nguiRoot;
				p.enableGameFlash = true;
			});
		});
		Engine.RegisterScene(ScreenNames.SCREEN_MAIN_MENU, MainMenuScene.Build);
		Engine.RegisterScene(WIZARD_TEST_SCENE, () => Engine.Place<WizardTest>("Wizard", w => w.gameObject.AddComponent<tk2dSpriteAnimator>()));
		Engine.LoadScene(FIRST_SCENE);
	}

	public static void Perform(string verb, string arg)
	{
		Debug.Log("[host] " + verb + " " + arg);
		switch (verb)
		{
		case "wait":
			Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
			return;
		case "tap":
			GameObject target = Find(arg);
			if (target == null) Debug.LogError("[host] nothing to tap named " + arg);
			UICamera.Notify(target, "OnPress", true);
			UICamera.Notify(target, "OnPress", false);
			UICamera.Notify(target, "OnClick", null);
			_tapped = target;
			break;
		case "type":
			UIInput input = _tapped == null ? null : _tapped.GetComponent<UIInput>();
			if (input == null) Debug.LogError("[host] no input tapped to type into");
			else input.value = arg;
			break;
		case "swipe":
			FingerGestures.Swipe(arg == "left" ? FingerGestures.SwipeDirection.Left : FingerGestures.SwipeDirection.Right);
			break;
		case "key":
			Input.Press(Enum.Parse<KeyCode>(arg, true));
			break;
		default:
			throw new ArgumentException("unknown step " + verb);
		}
		Engine.Step();
	}

	private static GameObject Find(string name)
	{
		int slash = name.IndexOf('/');
		if (slash > 0)
		{
			// A path: the active object named by its first part, then its children by name.
			Transform current = Engine.FindActive(name.Substring(0, slash))?.transform;
			foreach (string part in name.Substring(slash + 1).Split('/'))
			{
				Transform next = null;
				if (current != null) foreach (Transform child in current) if (child.name == part) next = child;
				current = next;
			}
			return current?.gameObject;
		}
		GameObject named = Engine.FindActive(name);
		if (named != null) return named;
		Type type = typeof(GameStartup).Assembly.GetType(name);
		Component component = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as Component;
		return component == null ? null : component.gameObject;
	}

	public static int Main(string[] args)
	{
		string data = "game-data";
		int i = 0;
		string scene = null;
		for (; i + 1 < args.Length && args[i].StartsWith("--"); i += 2)
		{
			if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--server") serverAddress = args[i + 1];
			else if (args[i] == "--scene") scene = args[i + 1];
			else throw new ArgumentException("unknown option " + args[i]);
		}
		Boot(data);
		if (scene != null) Engine.LoadScene(scene);
		if (i == args.Length)
		{
			args = new[] { "wait", "5" };
			i = 0;
		}
		for (; i + 1 < args.Length; i += 2)
		{
			Perform(args[i], args[i + 1]);
		}
		Engine.Quit();
		return Engine.exceptions.Count == 0 ? 0 : 1;
	}
}
