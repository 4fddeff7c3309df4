/// <summary>
/// Ease types by name, as iTween takes them.
/// </summary>
public class Spring
{
	public const iTween.EaseType linear = iTween.EaseType.linear;
}
