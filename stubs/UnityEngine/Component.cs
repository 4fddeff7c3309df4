// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the component side of the object
// model, with Invoke and coroutines on the engine's simulated time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject _gameObject;

		internal virtual void Attach(GameObject go) { _gameObject = go; }

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return _gameObject.GetComponent<Rigidbody>(); } }

		public Camera camera { get { return _gameObject.GetComponent<Camera>(); } }

		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void GetComponentsInChildren<T>(System.Collections.Generic.List<T> results) { results.AddRange(GetComponentsInChildren<T>()); }

		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
	}

	/// <summary>A collider marks where a tap lands; nothing collides here.</summary>
	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		public Vector3 center { get; set; }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b) Engine.EnabledChanged(b);
			}
		}

		/// <summary>
		/// Internal in this stub, so game code cannot read it, unlike Unity, where
		/// Behaviour.isActiveAndEnabled is public.
		/// </summary>
		internal bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		internal override void Attach(GameObject go)
		{
			base.Attach(go);
			awoken = false;
			started = false;
			routines = new List<Engine.Routine>();
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(Time.time + time, () => Engine.Call(this, methodName, null), this, methodName);
		}

		public void CancelInvoke() { Engine.Cancel(this, null); }

		public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
	}
}
