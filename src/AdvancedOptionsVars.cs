/// <summary>
/// Names of the options screen's variables: the current language is the selected-language variable.
/// </summary>
public class AdvancedOptionsVars
{
	public const string CURRENT_LANGUAGE = LanguageManager.SELECTED_LANGUAGE_VAR_NAME;
}
