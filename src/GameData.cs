using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's coins and products bought, which Save writes to PlayerPrefs, and the stats of the run.
/// </summary>
public static class GameData
{
	public static int coins;
	public static readonly List<string> productsBought = new List<string>();

	public static float travelledDistance;
	public static float thrownDistance;
	public static float thrownHeight;
	public static int carFlips;
	public static int treesHit;
	public static int coinsCollected;

	public static void AddPresentCoins(int amount)
	{
		coins += amount;
	}

	public static void AddMissionCoins(int amount)
	{
		coins += amount;
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetString("productsBought", string.Join(",", productsBought.ToArray()));
		PlayerPrefs.Save();
	}
}
