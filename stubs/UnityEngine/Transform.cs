// Stand-in for UnityEngine.Transform: parent and children, lookups by path, and positions, rotation
// and scale as plain arithmetic (a world position is the parent's plus the scaled local one).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		private Transform _parent;
		private readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public int childCount { get { return _children.Count; } }

		public Transform GetChild(int index) { return _children[index]; }

		internal Transform[] Children() { return _children.ToArray(); }

		public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == _parent) return;
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (_parent != null) _parent._children.Remove(this);
			_parent = newParent;
			if (newParent != null) newParent._children.Add(this);
			// Only the world position is kept here, while Unity with worldPositionStays also keeps
			// world rotation and scale.
			if (worldPositionStays) position = world;
			if (wasActive != gameObject.activeInHierarchy) Engine.ActivityChanged(gameObject, !wasActive);
		}

		internal Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			// Rotation is ignored here, unlike Unity, which rotates the local position by the
			// parent's rotation.
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set { localPosition = _parent == null ? value : Vector3.Unscale(value - _parent.position, _parent.lossyScale); }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current._children)
					if (child.name == part) { next = child; break; }
				if (next == null)
				{
					// A missing part makes a placeholder child here, while Unity's Find returns
					// null.
					next = GameObject.Placeholder(part, gameObject.isAsset).transform;
					next.SetParent(current, false);
				}
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name) { return Find(name); }
	}
}
