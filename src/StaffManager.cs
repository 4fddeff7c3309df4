using System.Collections;
using Services;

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
