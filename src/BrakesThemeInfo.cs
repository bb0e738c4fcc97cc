/*
 * SetupCallbacks installs two delegates on ThemeInfo. One returns MAX_THEMES (6) as the random
 * theme range, and the other returns any index unchanged. The index constants give numbers for
 * specific themes.
 */
using UnityEngine;

public class BrakesThemeInfo
{
    public const int FOREST_INDEX = 1;
    public const int HALLOWEEN_INDEX = 6;
    public const int SNOW_INDEX = 3;
    public const int CHRISTMAS_INDEX = 7;
    public const int ACID_INDEX = 4;
    public const int CHINA_INDEX = 0;
    public const int JAPAN_INDEX = 8;

    public const int MAX_THEMES = 6;

    public static int GetRandomThemeRange ()
    {
        return MAX_THEMES;
    }

    public static int OverrideThemeIndex (int index)
    {
        return index;
    }

    public static void SetupCallbacks()
    {
        ThemeInfo.GetRandomThemeRange = GetRandomThemeRange;
        ThemeInfo.OverrideThemeIndex = OverrideThemeIndex;
    }
}
