using UnityEngine;

/// <summary>
/// Every theme, from Resources/Themes, in the order of the *_INDEX values in BrakesThemeInfo.
/// </summary>
public class ThemeInfoSet
{
	public static readonly ThemeInfoSet instance = JsonUtility.FromJson<ThemeInfoSet>(Resources.Load<TextAsset>("Themes").text);

	public ThemeInfo[] data;
}
