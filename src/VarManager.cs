using System.Collections.Generic;
using Social;

/// <summary>
/// The game's typed variables by name. A change dispatches an event named after the variable,
/// carrying its VarEntry. Reading an unknown variable gives its type's default; setting one
/// registers it.
/// </summary>
public class VarManager : Singleton<VarManager>
{
	private Dictionary<string, VarEntry> _vars = new Dictionary<string, VarEntry>();

	/// <summary>
	/// A variable that already exists keeps its value, in the new entry's type.
	/// </summary>
	public void RegisterVar<T>(VarEntry<T> entry)
	{
		VarEntry existing;
		if (_vars.TryGetValue(entry.name, out existing))
		{
			entry.val = (T)VarEntry.Convert(existing.value, typeof(T));
			entry.previousVal = entry.val;
		}
		_vars[entry.name] = entry;
	}

	public bool HasVar(string name)
	{
		return _vars.ContainsKey(name);
	}

	public T GetVar<T>(string name)
	{
		VarEntry entry;
		if (!_vars.TryGetValue(name, out entry))
		{
			return default(T);
		}
		return (T)VarEntry.Convert(entry.value, typeof(T));
	}

	public object GetVarGeneric(string name)
	{
		VarEntry entry;
		return _vars.TryGetValue(name, out entry) ? entry.value : null;
	}

	public string GetVarString(string name)
	{
		return (string)VarEntry.Convert(GetVarGeneric(name), typeof(string)) ?? string.Empty;
	}

	public float GetVarFloat(string name)
	{
		return (float)VarEntry.Convert(GetVarGeneric(name), typeof(float));
	}

	public void SetVar<T>(string name, T value)
	{
		VarEntry entry;
		if (!_vars.TryGetValue(name, out entry))
		{
			entry = new VarEntry<T>(name, default(T));
			_vars[name] = entry;
		}
		_Change(entry, value);
	}

	/// <summary>
	/// Sets a variable from an untyped value; a new variable takes the value's own type.
	/// </summary>
	public void SetVarGeneric(string name, object value)
	{
		VarEntry entry;
		if (!_vars.TryGetValue(name, out entry))
		{
			System.Type type = (value ?? string.Empty).GetType();
			entry = (VarEntry)System.Activator.CreateInstance(typeof(VarEntry<>).MakeGenericType(type), name, VarEntry.Convert(null, type));
			_vars[name] = entry;
		}
		_Change(entry, value);
	}

	public void AddToVar<T>(string name, T amount)
	{
		object current = GetVarGeneric(name);
		if (current is int || current == null && amount is int)
		{
			SetVarGeneric(name, (int)VarEntry.Convert(current, typeof(int)) + (int)VarEntry.Convert(amount, typeof(int)));
		}
		else
		{
			SetVarGeneric(name, (float)VarEntry.Convert(current, typeof(float)) + (float)VarEntry.Convert(amount, typeof(float)));
		}
	}

	private void _Change(VarEntry entry, object value)
	{
		if (entry.Set(value))
		{
			EventManager.Instance.DispatchEvent(entry.CreateChangeEvent());
		}
	}
}
