using UnityEngine;

namespace Services
{
	/// <summary>
	/// The alpha an object is drawn with: its sprite's.
	/// </summary>
	public static class AlphaUtil
	{
		public static float GetAlpha(GameObject go)
		{
			return go.GetComponent<tk2dSprite>().color.a;
		}
	}
}
