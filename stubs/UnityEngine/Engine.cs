// Not a Unity type: the stand-in engine's own loop, driven by the host. It keeps the scene's objects,
// loads scenes by name from what the host registers, runs the lifecycle messages (found by reflection
// as Unity does), Invoke timers and coroutines on simulated time, one fixed step a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Timer
		{
			public float at;
			public MonoBehaviour owner;
			public string method;
			public Action action;
		}

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public Coroutine handle;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitFor;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		private static readonly List<Timer> _timers = new List<Timer>();
		private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		private static AsyncOperation _pendingAsync;

		/// <summary>Seconds of simulated time a frame.</summary>
		private const float frameTime = 1f / 30f;

		/// <summary>The data folder: PlayerPrefs and Application.persistentDataPath live here.</summary>
		public static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");

		/// <summary>Where Resources.Load looks for files.</summary>
		internal static readonly string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Host names the WWW stand-in sends to another address ("gift.example" → "127.0.0.1:5001").</summary>
		public static readonly Dictionary<string, string> hostMap = new Dictionary<string, string>();

		/// <summary>Exceptions thrown by the game's messages; Unity logs them and goes on, and so does this.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		/// <summary>Forgets every object, timer, scene and saved preference held in memory.</summary>
		public static void Reset()
		{
			// An OnDestroy may make new objects (a manager reached on cleanup): they go too.
			while (objects.Exists(go => !go.destroyed))
				foreach (GameObject go in LiveObjects()) if (go.transform.parent == null) go.DestroyNow();
			objects.Clear();
			_behaviours.Clear();
			_timers.Clear();
			_scenes.Clear();
			exceptions.Clear();
			hostMap.Clear();
			_pendingAsync = null;
			Time.Reset();
			PlayerPrefs.Forget();
			Resources.Forget();
			Application.loadedLevelName = null;
		}

		public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

		/// <summary>Places a component as scene content: <paramref name="configure"/> sets what the scene
		/// would hold, the public fields of engine-object types it leaves null get blank placeholders (and
		/// theirs) as its children, then it wakes, unless the scene holds it inactive.</summary>
		public static T Place<T>(string objectName, Action<T> configure = null, bool active = true) where T : Component
		{
			GameObject go = new GameObject(objectName);
			go.SetActive(false);
			T component = go.AddComponent<T>();
			if (configure != null) configure(component);
			FillPlaceholders(component, go.transform);
			go.SetActive(active);
			return component;
		}

		private static readonly HashSet<Type> _filling = new HashSet<Type>();

		/// <summary>The component's null public fields of engine-object types get blank placeholders named by
		/// the field (under <paramref name="parent"/> when given), and so do theirs, once a type.</summary>
		internal static void FillPlaceholders(Component component, Transform parent)
		{
			Type owner = component.GetType();
			if (!_filling.Add(owner)) return;
			foreach (FieldInfo field in owner.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) != null || type != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)) continue;
				GameObject go = GameObject.Placeholder(field.Name, false);
				if (parent != null) go.transform.SetParent(parent, false);
				field.SetValue(component, type == typeof(GameObject) ? go : go.GetComponent(type));
			}
			_filling.Remove(owner);
		}

		/// <summary>Loads a registered scene now: every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!_scenes.TryGetValue(name, out build)) throw new ArgumentException("No scene registered as " + name);
			foreach (GameObject go in LiveObjects())
				if (go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
			Application.loadedLevelName = name;
			Debug.Log("[engine] scene '" + name + "' loaded");
			build();
		}

		internal static AsyncOperation RequestSceneAsync(string name)
		{
			_pendingAsync = new AsyncOperation(name);
			return _pendingAsync;
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.Advance(frameTime);
			foreach (MonoBehaviour b in _behaviours.ToArray())
			{
				if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in _behaviours.ToArray())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update", null);
			RunTimers();
			foreach (MonoBehaviour b in _behaviours.ToArray())
				foreach (Routine r in b.routines.ToArray())
					if (!b.destroyed && b.routines.Contains(r) && Ready(r.waitFor)) Advance(r);
			foreach (MonoBehaviour b in _behaviours.ToArray())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
			if (_pendingAsync != null)
			{
				AsyncOperation op = _pendingAsync;
				if (op.progress < 0.9f)
				{
					op.progress = Math.Min(0.9f, op.progress + 0.3f);
					Debug.Log("[engine] loading scene '" + op.sceneName + "' " + Mathf.RoundToInt(op.progress * 100) + "%");
				}
				else
				{
					_pendingAsync = null;
					LoadScene(op.sceneName);
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Ends the program as Unity does: OnApplicationQuit everywhere, the requests sent by then
		/// go out, then the preferences are written.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in _behaviours.ToArray()) if (!b.destroyed) Call(b, "OnApplicationQuit", null);
			foreach (MonoBehaviour b in _behaviours.ToArray())
				foreach (Routine r in b.routines) if (r.waitFor is WWW www) www.WaitDone();
			PlayerPrefs.Save();
		}

		/// <summary>An active scene object of that name, or null: no placeholder is made.</summary>
		public static GameObject FindActive(string name)
		{
			return objects.Find(go => !go.destroyed && go.name == name && go.activeInHierarchy);
		}

		internal static List<GameObject> LiveObjects()
		{
			return objects.FindAll(go => !go.destroyed);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			_behaviours.Add(b);
			Call(b, "Awake", null);
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void ActivityChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || go.isAsset) continue;
				if (nowActive)
				{
					if (!b.awoken) Awaken(b);
					else if (b.enabled) Call(b, "OnEnable", null);
				}
				else if (b.awoken)
				{
					if (b.enabled) Call(b, "OnDisable", null);
					b.routines.Clear();
				}
			}
			foreach (Transform child in go.transform.Children())
				if (child.gameObject.activeSelf) ActivityChanged(child.gameObject, nowActive);
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (!b.awoken || !b.gameObject.activeInHierarchy) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable", null);
		}

		internal static void Dispose(MonoBehaviour b, bool active)
		{
			if (b.awoken)
			{
				if (active && b.enabled) Call(b, "OnDisable", null);
				Call(b, "OnDestroy", null);
			}
			_behaviours.Remove(b);
			_timers.RemoveAll(t => t.owner == b);
			b.routines.Clear();
		}

		/// <summary>Calls a message on a behaviour by name, private methods included, as Unity does.</summary>
		internal static object Call(MonoBehaviour b, string methodName, object arg)
		{
			MethodInfo method = FindMethod(b.GetType(), methodName);
			if (method == null) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				return method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				exceptions.Add(e.InnerException);
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
			}
			_methods[key] = found;
			return found;
		}

		internal static void Schedule(float at, Action action, MonoBehaviour owner = null, string method = null)
		{
			_timers.Add(new Timer { at = at, action = action, owner = owner, method = method });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			_timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
		}

		private static void RunTimers()
		{
			while (true)
			{
				Timer next = null;
				foreach (Timer t in _timers)
					if (t.at <= Time.time + 0.0001f && (next == null || t.at < next.at)) next = t;
				if (next == null) return;
				_timers.Remove(next);
				next.action();
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			if (routine == null) { r.handle.done = true; return r.handle; }
			r.stack.Push(routine);
			owner.routines.Add(r);
			Advance(r);
			return r.handle;
		}

		private static bool Ready(object waitFor)
		{
			if (waitFor is WaitForSeconds w) return Time.time + 0.0001f >= w.until;
			if (waitFor is AsyncOperation op) return op.isDone;
			if (waitFor is Coroutine c) return c.done;
			if (waitFor is WWW www) return www.WaitDone();
			return true;
		}

		private static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					exceptions.Add(e);
					Debug.LogException(e);
					more = false;
					r.stack.Clear();
				}
				if (!more)
				{
					if (r.stack.Count > 0) r.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (current is WaitForSeconds w) w.until = Time.time + w.seconds;
				r.waitFor = current;
				return;
			}
			r.handle.done = true;
			r.owner.routines.Remove(r);
		}
	}
}
