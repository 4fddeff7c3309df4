using UnityEngine;

public class BrickManager : Singleton<BrickManager>
{
	/// <summary>
	/// How far left and right of the centre a world's floor reaches.
	/// </summary>
	public class FloorWidthRange
	{
		public float left;
		public float right;

		public FloorWidthRange(float left, float right)
		{
			this.left = left;
			this.right = right;
		}
	}
}
