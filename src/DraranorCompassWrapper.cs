/*
 * Attaches the compass component to the global object, initialises it, and subscribes three
 * handlers. Granted "coins" go into mission coins and raise onAddMissionCoins, the finalize step
 * saves game data, and session sync pushes run totals plus a per-theme run count.
 */
using UnityEngine;

public class DraranorCompassWrapper
{   
    public static void Setup() 
    {
        Global.instance.gameObject.AddComponent<DraranorCompass>();
        DraranorCompass.Init("1.0", "YOUR_APP_ID", new string[] { "YOUR_ZONE_ID_1", "YOUR_ZONE_ID_2" }, null);
        DraranorCompass.onGrantDigitalProductItem += HandleGrantDigitalProductItem;
        DraranorCompass.onGrantDigitalProductItemFinalize += HandleGrantDigitalProductItemFinalize;
        DraranorCompass.onApplySessionStats += HandleSyncCompassStats;
    }

    private static void HandleGrantDigitalProductItem(string product, int quantity)
    {
        // Only the "coins" product is handled; any other product name is ignored.
        if (product.CompareTo("coins") == 0)
        {
            GameData.AddMissionCoins(quantity);
            if (onAddMissionCoins != null)
            {
                onAddMissionCoins(quantity);
            }
        }
    }

    private static void HandleGrantDigitalProductItemFinalize()
    {
        // Saving happens once at finalize, not after each granted item.
        GameData.Save();
    }

    private static void HandleSyncCompassStats()
    {
        // Distances and height are scaled by 1000 and truncated to int; for example 12.3456
        // becomes 12345.
        DraranorCompass.IncrementStat("distance_travelled", (int)(GameData.travelledDistance * 1000f));
        DraranorCompass.IncrementStat("distance_thrown", (int)(GameData.thrownDistance * 1000f));
        DraranorCompass.IncrementStat("height_thrown", (int)(GameData.thrownHeight * 1000f));
        DraranorCompass.IncrementStat("car_flips", GameData.carFlips);
        DraranorCompass.IncrementStat("trees_hit", GameData.treesHit);
        DraranorCompass.IncrementStat("coins_collected", GameData.coinsCollected);

        // Names are listed in theme-index order, as the BrakesThemeInfo constants give it.
        string[] themeNames = new string[] { "China", "FailyFields", "DustyCanyon", "FrostyPeaks", "MagicFields", "ApocalypseDown", "Halloween", "Christmas", "Japan" };
        // An index outside the array gives an empty name, so the stat key is then just
        // "theme_runs_".
        string themeName = (ThemeInfo.currentIndex < themeNames.Length && ThemeInfo.currentIndex >= 0)
            ? themeNames[ThemeInfo.currentIndex]
            : string.Empty;

        DraranorCompass.IncrementStat("theme_runs_" + themeName, 1);
    }

    public static event System.Action<int> onAddMissionCoins;
}
