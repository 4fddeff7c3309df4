/// <summary>
/// Names of the language variables; each value is its own name, as LanguageManager's constants.
/// </summary>
public class Var
{
	public const string SELECTED_LANGUAGE = "SELECTED_LANGUAGE";
	public const string LAST_LANGUAGE_UPDATE = "LAST_LANGUAGE_UPDATE";
}
