using System.Collections.Generic;
using Items;

/// <summary>
/// The tutorials, in the order they were registered.
/// </summary>
public class TutorialsManager : Singleton<TutorialsManager>
{
	private List<Tutorial> _tutorials = new List<Tutorial>();

	public void RegisterTutorial(Tutorial tutorial)
	{
		_tutorials.Add(tutorial);
	}
}
