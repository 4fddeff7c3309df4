// Stand-in for UnityEngine.GameObject: components, hierarchy activity, lookups by name and tag,
// SendMessage, and the blank placeholders that stand for scene and prefab content.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isPlaceholder;
		internal bool isAsset;
		private bool _activeSelf = true;
		private readonly Transform _transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			_transform = new Transform();
			_transform.Attach(this);
			components.Add(_transform);
			if (!asset) Engine.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == _activeSelf) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) Engine.ActivityChanged(this, !was);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
			// A name with no active match gives a new blank placeholder here instead of the null
			// that Unity's GameObject.Find returns. A path with more parts then resolves through
			// Transform.Find, which in this stub also makes any missing child.
			GameObject found = Engine.FindActive(path[0]) ?? Placeholder(path[0], false);
			return path.Length == 1 ? found : found.transform.Find(string.Join("/", path, 1, path.Length - 1)).gameObject;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		internal static GameObject Placeholder(string name, bool asset)
		{
			GameObject go = new GameObject(name, asset);
			go.isPlaceholder = true;
			return go;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T), false); }

		private Component AddComponent(Type type, bool fill)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (fill) Engine.FillPlaceholders(c, transform);
			if (!isAsset && activeInHierarchy) Engine.Awaken(c);
			return c;
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(Type type)
		{
			Component c = FindComponent(type);
			// On a placeholder, a missing concrete component type is added and returned, where
			// Unity's GetComponent gives null.
			if (c == null && isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) c = AddComponent(type, true);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			if (all.Length > 0) return all[0];
			// Where nothing matches, a placeholder adds the component to itself and returns it,
			// where Unity returns null.
			return isPlaceholder ? GetComponent<T>() : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform) child.gameObject.Collect(found, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T[] own = t.gameObject.GetComponents<T>();
				if (own.Length > 0) return own[0];
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b) Engine.Call(b, methodName, value);
		}

		internal void RemoveComponent(Component c)
		{
			if (!components.Remove(c)) return;
			if (c is MonoBehaviour b) Engine.Dispose(b, activeInHierarchy);
			c.destroyed = true;
		}

		internal void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.Children()) child.gameObject.DestroyNow();
			bool active = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour b) Engine.Dispose(b, active);
				c.destroyed = true;
			}
			transform.SetParent(null);
			destroyed = true;
			Engine.objects.Remove(this);
		}

		/// <summary>Copies the object and its children; as Unity does, the copies' references to objects of
		/// the copied tree point at their copies.</summary>
		internal GameObject Clone(Transform parent)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = CloneInto(parent, copies);
			foreach (Object copy in copies.Values)
				if (copy is Component c && !(c is Transform)) Remap(c, copies);
			if (parent == null) clone.AwakenAll();
			return clone;
		}

		private GameObject CloneInto(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name, false);
			copies[this] = clone;
			copies[transform] = clone.transform;
			clone.tag = tag;
			clone.layer = layer;
			clone._activeSelf = _activeSelf;
			clone.isPlaceholder = isPlaceholder;
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.Attach(clone);
				clone.components.Add(copy);
				copies[c] = copy;
			}
			foreach (Transform child in transform.Children()) child.gameObject.CloneInto(clone.transform, copies);
			return clone;
		}

		private static void Remap(Component copy, Dictionary<Object, Object> copies)
		{
			for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (System.Reflection.FieldInfo field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (field.GetValue(copy) is Object value && copies.TryGetValue(value, out Object mapped)) field.SetValue(copy, mapped);
				}
			}
		}

		private void AwakenAll()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Engine.Awaken(c);
			foreach (Transform child in transform.Children()) child.gameObject.AwakenAll();
		}
	}
}
