using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, from Resources/Translations/&lt;name&gt;.txt files of key=value lines.
/// </summary>
public static class Translation
{
	static Dictionary<string, string> texts = new Dictionary<string, string>();

	public static void Load(string name)
	{
		TextAsset file = Resources.Load<TextAsset>("Translations/" + name);
		foreach (string line in file.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			if (split > 0)
			{
				texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim().Replace("\\n", "\n");
			}
		}
	}

	/// <summary>
	/// A key with no text gives the key itself.
	/// </summary>
	public static string Get(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	public static string Format(string key, params object[] args)
	{
		return string.Format(Get(key), args);
	}
}
