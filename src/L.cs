using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Localized texts from Resources/Localization.json.
/// </summary>
public static class L
{
	private static Dictionary<string, string> texts;

	/// <summary>
	/// The text for key with args put in as {0}, {1}…; a key with no text gives the key itself.
	/// </summary>
	public static string Loc(string key, params object[] args)
	{
		if (texts == null)
		{
			texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization").text);
		}
		string text;
		return texts.TryGetValue(key, out text) ? string.Format(text, args) : key;
	}
}
