// Stand-in for UnityEngine.Input: the host presses a key, and it reads as pressed down for the frame
// that follows.
namespace UnityEngine
{
	public enum KeyCode
	{
		Space = 32
	}

	public static class Input
	{
		private static KeyCode _down;
		private static int _frame = -1;

		public static bool GetKeyDown(KeyCode key) { return key == _down && Time.frameCount == _frame; }

		/// <summary>Not Unity's: the host's way to press a key.</summary>
		public static void Press(KeyCode key)
		{
			_down = key;
			_frame = Time.frameCount + 1;
		}
	}
}
