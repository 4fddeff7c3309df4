using Common;
using Services;
using Social;

/// <summary>
/// The player's statistics: values kept elsewhere, counts of events, and counts of events whose data
/// is the statistic's own name. Each becomes a line of the statistics menu.
/// </summary>
public class StatisticsManager : Singleton<StatisticsManager>
{
	private MenuGroup _statistics = new MenuGroup(MenuName.STATISTICS, -1);

	void Awake()
	{
		MenuManager.Instance.AddMenuGroup(_statistics);
	}

	public void RegisterContinousVar(string varName, bool useLightBackground, bool highlight)
	{
		_statistics.AddMenuItem(new StatisticsEntry(varName, useLightBackground));
	}

	public void RegisterCountVar(string varName, string eventName, bool useLightBackground, bool highlight)
	{
		RegisterContinousVar(varName, useLightBackground, highlight);
		EventManager.Instance.AddEventListener(eventName, e => VarManager.Instance.AddToVar(varName, 1));
	}

	public void RegisterCountDataVar(string varName, string eventName, bool useLightBackground, bool highlight)
	{
		RegisterContinousVar(varName, useLightBackground, highlight);
		EventManager.Instance.AddEventListener(eventName, e =>
		{
			if (e.data as string == varName)
			{
				VarManager.Instance.AddToVar(varName, 1);
			}
		});
	}

	/// <summary>
	/// Keeps target at source times factor.
	/// </summary>
	public void RegisterVarMultiplier(string sourceVarName, string targetVarName, float factor)
	{
		EventManager.Instance.AddEventListener(sourceVarName, e => VarManager.Instance.SetVar(targetVarName, VarManager.Instance.GetVarFloat(sourceVarName) * factor));
	}
}
