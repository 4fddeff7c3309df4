// The start: a console program that does the engine's part and nothing more. It registers the two
// scenes (the first scene's Preloader, the main-menu scene's start object) and the wizard test scene,
// loads the first one (or the one --scene names), runs frames and delivers the input steps: tap NAME,
// swipe left|right, key CODE, wait SECONDS.
using System;
using System.IO;
using UnityEngine;

public static class GameHost
{
	public const string FIRST_SCENE = "Preloader";

	/// <summary>The wizard animation test scene, loaded by --scene.</summary>
	public const string WIZARD_TEST_SCENE = "WizardTest";

	public static void Boot(string dataPath)
	{
		Engine.Reset();
		Engine.dataPath = Path.GetFullPath(dataPath);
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
		if (args.Length > 1 && args[0] == "--data")
		{
			data = args[1];
			i = 2;
		}
		string scene = null;
		if (i + 1 < args.Length && args[i] == "--scene")
		{
			scene = args[i + 1];
			i += 2;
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
