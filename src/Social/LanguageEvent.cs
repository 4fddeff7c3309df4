namespace Social {
	/// <summary>
	/// The language's change: the selected-language variable's change event.
	/// </summary>
	public static class LanguageEvent {
		public const string CHANGE = LanguageManager.SELECTED_LANGUAGE_VAR_NAME;
	}
}
