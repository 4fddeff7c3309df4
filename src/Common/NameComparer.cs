/*
 * Orders UpgradeLevel components by the names of their GameObjects, for Array.Sort.
 */
using System.Collections;

namespace Common
{
	public class NameComparer : IComparer
	{
		int IComparer.Compare(object first, object second)
		{
			return ((UpgradeLevel)first).gameObject.name.CompareTo(((UpgradeLevel)second).gameObject.name);
		}
	}
}
