using Social;

/// <summary>
/// The daily tasks. Their state lives in saved variables, so LoadTaskData registers them with the
/// save manager before the save is loaded.
/// </summary>
public class TaskManager : Singleton<TaskManager>
{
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
