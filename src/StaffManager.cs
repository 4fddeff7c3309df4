using System.Collections;
using Services;
using Text;

/// <summary>
/// The staff members, kept by group in the order they were registered.
/// </summary>
public class StaffManager : Singleton<StaffManager>
{
	private Hashtable _staffGroups = new Hashtable();

	public Hashtable staffGroups
	{
		get { return _staffGroups; }
	}

	/// <summary>
	/// The staff member whose varName the selected-staff variable holds, or null.
	/// </summary>
	public StaffItem selectedStaff
	{
		get
		{
			string selected = VarManager.Instance.GetVar<string>(StringTable.jj());
			foreach (ArrayList members in _staffGroups.Values)
			{
				foreach (StaffItem member in members)
				{
					if (member.varName == selected)
					{
						return member;
					}
				}
			}
			return null;
		}
	}

	public void RegisterStaff(StaffItem item, string group)
	{
		ArrayList members = _staffGroups[group] as ArrayList;
		if (members == null)
		{
			members = new ArrayList();
			_staffGroups[group] = members;
		}
		members.Add(item);
	}
}
