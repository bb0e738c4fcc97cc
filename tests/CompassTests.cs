/*
 * Checks compass grants and session stats on a started game. A coin grant adds to GameData and
 * raises onAddMissionCoins, other items add no coins, FinalizeGrants saves the coins, and
 * ApplySessionStats fills the stats table.
 */
using UnityEngine;
using Xunit;

public class CompassTests : GameTest
{
	[Fact]
	public void GrantsAddMissionCoinsAndStatsAreSynced()
	{
		StartGame();
		int added = 0;
		System.Action<int> onAdd = amount => added += amount;
		DraranorCompassWrapper.onAddMissionCoins += onAdd;
		try
		{
			DraranorCompass.GrantDigitalProductItem("coins", 5);
			DraranorCompass.GrantDigitalProductItem("gems", 3);
		}
		finally
		{
			DraranorCompassWrapper.onAddMissionCoins -= onAdd;
		}
		Assert.Equal(5, GameData.coins);
		Assert.Equal(5, added);
		DraranorCompass.FinalizeGrants();
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));

		GameData.travelledDistance = 1.2345f;
		GameData.carFlips = 2;
		ThemeInfo.currentIndex = BrakesThemeInfo.CHINA_INDEX;
		DraranorCompass.ApplySessionStats();

		// The distance 1.2345 is stored as the integer 1234, a thousand times the value.
		Assert.Equal(1234, DraranorCompass.stats["distance_travelled"]);
		Assert.Equal(2, DraranorCompass.stats["car_flips"]);
		Assert.Equal(1, DraranorCompass.stats["theme_runs_China"]);
	}

	[Fact]
	public void OutOfRangeThemeGivesTheBareKey()
	{
		StartGame();
		ThemeInfo.currentIndex = 9;

		DraranorCompass.ApplySessionStats();

		// Index 9 has no theme name, so the key is the bare prefix.
		Assert.Equal(1, DraranorCompass.stats["theme_runs_"]);
	}
}
