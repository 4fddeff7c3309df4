/// <summary>
/// Names of the language variables: LanguageManager's own.
/// </summary>
public class Var
{
	public const string SELECTED_LANGUAGE = LanguageManager.SELECTED_LANGUAGE_VAR_NAME;
	public const string LAST_LANGUAGE_UPDATE = LanguageManager.LAST_LANGUAGE_UPDATE_VAR_NAME;
}
