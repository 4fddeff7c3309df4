using System.Collections.Generic;
using UnityEngine;

namespace Social {
	/// <summary>
	/// Finds objects under a root by name, at any depth; a name that isn't there is looked up as the
	/// engine does, as a child of the root.
	/// </summary>
	public static class ObjectFinder {
		public static GameObject FindChildByName(GameObject root, string name) {
			foreach (Transform child in root.GetComponentsInChildren<Transform>(true)) {
				if (child != root.transform && child.name == name) {
					return child.gameObject;
				}
			}
			return root.transform.Find(name).gameObject;
		}

		public static T FindInChildrenByName<T>(GameObject root, string name) {
			return FindChildByName(root, name).GetComponent<T>();
		}

		/// <summary>
		/// The direct children of the root, only those of the given name when one is given.
		/// </summary>
		public static GameObject[] GetChildGameObjects(GameObject root, string name = null) {
			List<GameObject> found = new List<GameObject>();
			foreach (Transform child in root.transform) {
				if (name == null || child.name == name) {
					found.Add(child.gameObject);
				}
			}
			return found.ToArray();
		}

		public static void SetLayerRecursively(GameObject root, int layer) {
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) {
				t.gameObject.layer = layer;
			}
		}

		/// <summary>
		/// The component on the root's nearest ancestor that has one; includeSelf counts the root.
		/// </summary>
		public static T FindComponentInParent<T>(GameObject root, bool includeSelf) {
			Transform start = includeSelf ? root.transform : root.transform.parent;
			return start == null ? default(T) : start.GetComponentInParent<T>();
		}

		/// <summary>
		/// Gives each label under the root a UIFontChanger, so its font follows the language.
		/// </summary>
		public static void AddFontChanger(GameObject root) {
			foreach (UILabel label in root.GetComponentsInChildren<UILabel>(true)) {
				if (label.GetComponents<UIFontChanger>().Length == 0) {
					label.gameObject.AddComponent<UIFontChanger>();
				}
			}
		}
	}
}
