using System.Collections.Generic;
using Services;

/// <summary>
/// The loading tips, each with its weight.
/// </summary>
public class SuggestionManager : Singleton<SuggestionManager>
{
	private Dictionary<SuggestionTip, int> _tips = new Dictionary<SuggestionTip, int>();

	public void Initialize()
	{
		_tips.Clear();
	}

	public void AddTip(SuggestionTip tip, int weight)
	{
		_tips[tip] = weight;
	}
}
