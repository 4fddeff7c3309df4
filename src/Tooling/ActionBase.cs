using Callbacks;

namespace Tooling
{
	public enum CommandState
	{
		SUCCESS,
		FAIL
	}

	/// <summary>
	/// A step or command: Execute does the work, and a step that reports its outcome does so through
	/// _CommandDone, which hands it to resultCallback (or, for a failure, to errorCallback).
	/// </summary>
	public abstract class ActionBase : IRequest
	{
		public event ObjectCallback resultCallback;

		public event ObjectCallback errorCallback;

		protected ActionBase(ObjectCallback futureResolver, ObjectCallback futureRejected)
		{
			resultCallback += futureResolver;
			errorCallback += futureRejected;
		}

		public abstract void Execute();

		protected void _CommandDone(string result, object data)
		{
			if (resultCallback != null)
			{
				resultCallback(result);
			}
		}

		protected void _CommandDone(CommandState state)
		{
			ObjectCallback callback = state == CommandState.SUCCESS ? resultCallback : errorCallback;
			if (callback != null)
			{
				callback(state);
			}
		}
	}
}
