// Stand-ins for what a coroutine can wait on: Coroutine, WaitForSeconds and AsyncOperation (a scene
// load that the engine loop advances over a few frames).
namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal readonly string sceneName;

		internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}
}
