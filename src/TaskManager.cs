using Social;

/// <summary>
/// The daily tasks. Their state lives in saved variables, so LoadTaskData registers them with the
/// save manager before the save is loaded.
/// </summary>
public class TaskManager : Singleton<TaskManager>
{
	/// <summary>
	/// The task round is completed once the tower reaches the task's height.
	/// </summary>
	public int taskHeight = 10;

	public bool CompleteTask()
	{
		return VarManager.Instance.GetVar<float>(VarKey.DISTANCE) >= taskHeight;
	}

	/// <summary>
	/// The task round ends when it is completed or no life is left.
	/// </summary>
	public bool EndGame()
	{
		return CompleteTask() || VarManager.Instance.GetVar<int>("health") <= 0;
	}

	public void LoadTaskData()
	{
		_RegisterSaved(new VarEntry<bool>(VarConstants.SIGN_IN_TODAY, false));
		_RegisterSaved(new VarEntry<int>(VarConstants.DIAMOND_COUNT, 0));
	}

	private void _RegisterSaved<T>(VarEntry<T> entry)
	{
		VarManager.Instance.RegisterVar(entry);
		SaveDataManager.Instance.RegisterVar(entry.name);
		SaveDataManager.Instance.RegisterSaveEvent(entry.name);
	}
}
