using System;
using Common;
using Social;

/// <summary>
/// A world card's mission row. With no mission left for its variable it tells OnNoNewMissionAvailable,
/// and the card removes it.
/// </summary>
public class MissionRenderer : MenuItemRenderer
{
	public event Action<MissionRenderer> OnNoNewMissionAvailable;

	public Achievement mission;

	public override void SetData(BaseEntry item)
	{
		mission = MissionManager.Instance.GetMissionByVarName(((MenuMissionItem)item).varName);
		if (mission == null && OnNoNewMissionAvailable != null)
		{
			OnNoNewMissionAvailable(this);
		}
	}
}
