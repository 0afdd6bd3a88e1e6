using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's texts, one KEY=text file a language (Languages/EN.txt, ES.txt) shipped inside the game.
/// The language is the one SelectLanguage_Script saved under DefaultLanguage; an unknown key returns
/// the key, an unknown language the English text.
/// </summary>
public static class Language {

	private static Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>> ();

	public static string Get (string key) {
		string text;
		if (getTexts (PlayerPrefs.GetString ("DefaultLanguage", "EN")).TryGetValue (key, out text))
			return text;
		return key;
	}

	static Dictionary<string, string> getTexts (string code) {
		Dictionary<string, string> texts;
		if (languages.TryGetValue (code, out texts))
			return texts;
		Stream file = typeof(Language).Assembly.GetManifestResourceStream ("Languages." + code);
		if (file == null) {
			texts = code == "EN" ? new Dictionary<string, string> () : getTexts ("EN");
		} else {
			texts = new Dictionary<string, string> ();
			using (StreamReader reader = new StreamReader (file)) {
				string line;
				while ((line = reader.ReadLine ()) != null) {
					int split = line.IndexOf ('=');
					if (split > 0)
						texts [line.Substring (0, split)] = line.Substring (split + 1);
				}
			}
		}
		languages [code] = texts;
		return texts;
	}
}
