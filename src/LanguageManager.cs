/*
 * Stores localized strings keyed by id, loaded from XML text assets under Resources/Languages and
 * looked up with optional token replacement. LoadLanguage fills the table and then sets the
 * SELECTED_LANGUAGE var, whose change event lets labels refresh. Strings added directly through
 * RegisterLanguage are also queued, and OutputXML writes that queue out as data entries and then
 * clears it. GetUniqueCharacters builds a sorted, duplicate-free set of every character in the
 * loaded text.
 */
using System.Collections.Generic;
using System.Xml;
using Social;
using UnityEngine;

public class LanguageManager : Singleton<LanguageManager> {
	public const string SELECTED_LANGUAGE_VAR_NAME = "SELECTED_LANGUAGE";

	/// <summary>
	/// Dispatched when the language changes: the selected-language variable's change event.
	/// </summary>
	public const string CHANGED = SELECTED_LANGUAGE_VAR_NAME;

	public const string LAST_LANGUAGE_UPDATE_VAR_NAME = "LAST_LANGUAGE_UPDATE";

	private string _currentLanguage;
	
	/// <summary>
	/// Maps id to text; entries from an earlier language stay unless the new file overwrites the
	/// same id.
	/// </summary>
	private Dictionary<string, string> _languages = new Dictionary<string, string>();

	/// <summary>
	/// Maps token to value; Dictionary.Add throws on a key that is already present, so each token
	/// can be registered only once.
	/// </summary>
	private Dictionary<string, string> _globalReplacements = new Dictionary<string, string>();

	/// <summary>
	/// Ids waiting for OutputXML; an id registered twice appears twice.
	/// </summary>
	private List<string> _currentIDs = new List<string>();

	/// <summary>
	/// Result of the previous call, merged into the next one unless reupload is passed.
	/// </summary>
	private string _uniqueCharacters = string.Empty;

	public string currentLanguage {
		get { return _currentLanguage; }
	}
    
	private void Start() {
		DontDestroyOnLoad(transform.gameObject);
	}

	public void InitVars() {
		VarManager.Instance.RegisterVar(new VarEntry<string>(Var.SELECTED_LANGUAGE, string.Empty));
		VarManager.Instance.RegisterVar(new VarEntry<int>(Var.LAST_LANGUAGE_UPDATE, 1));
	}

	public void RegisterGlobalReplacements(Dictionary<string, string> replacements) {
		foreach (string key in replacements.Keys) {
			_globalReplacements.Add(key, replacements[key]);
		}
	}

	public void LoadLanguage(string cite) {
		_currentLanguage = cite;
		NELogger.Log("Loading language " + cite + "...");

		TextAsset dataAsset = Resources.Load("Languages/" + cite) as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(dataAsset.text);
		XmlNodeList entries = xmlDoc.SelectNodes("language/data");

		foreach (XmlNode entry in entries) {
			if (entry["text"] != null) {
				// In the XML files @ stands for a line break. Loaded entries skip the overwrite
				// warning and are not queued for OutputXML.
				RegisterLanguage(entry["id"].InnerText, entry["text"].InnerText.Replace("@", "\n"), false, true);
			} else {
				RegisterLanguage(entry["id"].InnerText, string.Empty, false, true);
			}
		}

		// Set after the table is filled, so listeners to the var's change event read the new
		// strings.
		VarManager.Instance.SetVar<string>(Var.SELECTED_LANGUAGE, cite);
	}

	public string GetUniqueCharacters(bool reupload = false) {
		// Starting from the cached set keeps characters from earlier calls; for example, a cache
		// of "ab" plus text "bc" gives "abc".
		string allText = _uniqueCharacters;
		if (reupload) {
			allText = string.Empty;
		}

		foreach (string line in _languages.Values) {
			allText += line;
		}
        
		char[] alphabet = allText.ToCharArray();
		List<char> uniqueChars = new List<char>();

		//fill list with unique characters only (no dups)
		foreach (char c in alphabet) {
			if (!uniqueChars.Contains(c)) {
				uniqueChars.Add(c);
			}
		}

		// Sorts by character code, so the output order does not depend on load order.
		uniqueChars.Sort();
		string result = string.Empty;

		foreach (char c in uniqueChars) {
			result += c.ToString();
		}

		_uniqueCharacters = result;

		return result;
	}
    
	//gets the text from a provided language id
	public string GetById(string lanId) {
		return GetById(lanId, null);
	}

	/// <summary>
	/// Global replacements run before the per-call ones, so a caller's token can match text that a
	/// global value inserted: text "Hi {n}" with global {n} to {name} and call {name} to Ann gives
	/// "Hi Ann".
	/// </summary>
	public string GetById(string lanId, Dictionary<string, string> replacements) {
		if (_languages.ContainsKey(lanId)) {
			string replacement = _languages[lanId];

			//always do global replacements
			foreach (string key in _globalReplacements.Keys) {
				replacement = replacement.Replace(key, _globalReplacements[key]);
			}

			//replace any special text
			if (replacements != null) {
				foreach (string key in replacements.Keys) {
					replacement = replacement.Replace(key, replacements[key]);
				}
			}

			return replacement;
		}

		NELogger.LogWarning(lanId + " is missing in the current language.");

		//if there is no text, return the id wrapped in markers
		return "&" + lanId + "&";
	}

	public bool HasId(string lanId) {
		return _languages.ContainsKey(lanId);
	}

	public static string Gets(string lanId) {
		//shortened function to make more readable
		return LanguageManager.Instance.GetById(lanId);
	}

	/// <summary>
	/// Always overwrites any existing text; ignoreWarning only suppresses the log.
	/// </summary>
	public void RegisterLanguage(string lanId, string text, bool addToCurrentIDs = true, bool ignoreWarning = false) {
		if (!ignoreWarning && _languages.ContainsKey(lanId)) {
			NELogger.LogWarning("Replacing " + lanId + "'s current value of " + _languages[lanId] + " overriding with " + text + ".");
		}
		
		if (addToCurrentIDs) {
			_currentIDs.Add(lanId);
		}
		
		_languages[lanId] = text;
	}
    
	public string OutputXML() {
		string languageDump = string.Empty;
		foreach (string currId in _currentIDs) {
			string outString = _languages[currId];
			// Newlines become @ before XML escaping, mirroring how LoadLanguage reads them back.
			outString = System.Security.SecurityElement.Escape(outString.Replace("\n", "@"));
			languageDump += "<data>\r\n";
			languageDump += "  <id>" + currId + "</id>\r\n";
			languageDump += "  <text>" + outString + "</text>\r\n";
			languageDump += "</data>\r\n";
		}
		// The queue is cleared, so each id is written once per registration; the result holds only
		// data entries, with no root element.
		_currentIDs = new List<string>();
		return languageDump;
	}
}
