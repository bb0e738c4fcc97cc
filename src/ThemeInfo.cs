using System;
using UnityEngine;

/// <summary>
/// One theme's data, and the pick of a run's theme, which a game can change through GetRandomThemeRange and
/// OverrideThemeIndex.
/// </summary>
[Serializable]
public class ThemeInfo
{
	public static int currentIndex;
	public static Func<int> GetRandomThemeRange = () => ThemeInfoSet.instance.data.Length;
	public static Func<int, int> OverrideThemeIndex = index => index;

	public string themeUIname;

	/// <summary>
	/// An index of -1 picks one at random below GetRandomThemeRange; the index then goes through OverrideThemeIndex.
	/// </summary>
	public static void SelectTheme(int index)
	{
		if (index == -1)
		{
			index = UnityEngine.Random.Range(0, GetRandomThemeRange());
		}
		currentIndex = OverrideThemeIndex(index);
	}
}
