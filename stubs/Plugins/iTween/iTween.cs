// Stand-in for the iTween plug-in: a tween is a component on its target that runs over the engine's
// simulated time (or at once when its time is 0). It calls the onstart/onupdate/oncomplete methods
// named in its hashtable by SendMessage, on the object given as their target or on its own; an
// unknown key, or a method that isn't there, is ignored. Values move linearly whatever the ease.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInCirc, easeInOutCubic, easeOutExpo, linear }

	public enum LoopType { once, pingPong }

	private Hashtable _args;
	private string _kind;
	private float _elapsed;
	private bool _started;
	private Vector3 _from;
	private Vector3 _to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			if (tween._args != null && Equals(tween._args["name"], name)) Destroy(tween);
	}

	private static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._args = args;
		tween._kind = kind;
		if (Seconds(args, "time") <= 0f && Seconds(args, "delay") <= 0f) tween.Run(0f);
	}

	private static float Seconds(Hashtable args, string key)
	{
		return args[key] == null ? 0f : System.Convert.ToSingle(args[key]);
	}

	private void Update()
	{
		if (_args != null) Run(Time.deltaTime);
	}

	private void Run(float step)
	{
		_elapsed += step;
		float delay = Seconds(_args, "delay");
		if (_elapsed < delay) return;
		if (!_started) Begin();
		float time = Seconds(_args, "time");
		float t = time <= 0f ? 1f : Mathf.Clamp01((_elapsed - delay) / time);
		if (_kind == "rotate")
		{
			// A rotation loops until it is stopped; the stand-in keeps the angle and turns nothing.
			return;
		}
		Vector3 now = _from + (_to - _from) * t;
		if (_kind == "scale") transform.localScale = now;
		else if (_kind == "move" && Local()) transform.localPosition = now;
		else if (_kind == "move") transform.position = now;
		Send(_args, "onupdate", _kind != "value" ? null : _args["from"] is int ? (object)Mathf.RoundToInt(now.x) : now.x);
		if (t >= 1f)
		{
			Hashtable args = _args;
			_args = null;
			Destroy(this);
			Send(args, "oncomplete", null);
		}
	}

	private void Begin()
	{
		_started = true;
		if (_kind == "value")
		{
			_from = new Vector3(System.Convert.ToSingle(_args["from"]), 0f);
			_to = new Vector3(System.Convert.ToSingle(_args["to"]), 0f);
		}
		else
		{
			_from = _kind == "scale" ? transform.localScale : Local() ? transform.localPosition : transform.position;
			_to = _kind == "scale" ? (Vector3)_args["scale"] : _from;
			if (_args["position"] is Vector3 position) _to = position;
			if (_args["x"] != null) _to.x = System.Convert.ToSingle(_args["x"]);
			if (_args["y"] != null) _to.y = System.Convert.ToSingle(_args["y"]);
			if (_args["z"] != null) _to.z = System.Convert.ToSingle(_args["z"]);
		}
		Send(_args, "onstart", null);
	}

	private bool Local()
	{
		return true.Equals(_args["islocal"]) || true.Equals(_args["isLocal"]);
	}

	private void Send(Hashtable args, string callback, object value)
	{
		string method = args[callback] as string;
		if (method == null) return;
		GameObject target = args[callback + "target"] as GameObject ?? gameObject;
		// A value tween's update sends its value, which iTween puts in place of any onupdateparams.
		object param = value ?? (args.ContainsKey(callback + "params") ? args[callback + "params"] : null);
		target.SendMessage(method, param);
	}
}

/// <summary>Stand-in for the plug-in's iT key names, each its iTween key.</summary>
public static class iT
{
	public static class MoveTo
	{
		public const string alpha = "alpha";
		public const string delay = "delay";
		public const string isLocal = "islocal";
		public const string onComplete = "oncomplete";
		public const string onCompleteTarget = "oncompletetarget";
		public const string time = "time";
		public const string x = "x";
	}
}
