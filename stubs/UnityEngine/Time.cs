// Stand-in for UnityEngine.Time: simulated time that the engine loop advances one fixed step a frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static float realtimeSinceStartup { get { return time; } }

		internal static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			deltaTime = step;
			time += step;
			frameCount++;
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			frameCount = 0;
		}
	}
}
