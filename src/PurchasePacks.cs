using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gift packs on offer. Each time a pack is added, all of them are written to a cache in PlayerPrefs, which the
/// next run reads back.
/// </summary>
public static class PurchasePacks
{
	const string CACHE_KEY = "PurchasePacks";

	static List<Pack> packs = new List<Pack>();

	[Serializable]
	public class Pack
	{
		public string productID;
		public string[] productIDs;
		public string title;
		public string description;
		public int price;
		public string iapId;
		public long validFromTicks;
		public long validTilTicks;

		public void SetValidPeriod(DateTime start, DateTime end)
		{
			validFromTicks = start.Ticks;
			validTilTicks = end.Ticks;
		}
	}

	/// <summary>
	/// A pack with the same productID is replaced in its place.
	/// </summary>
	public static void AddPack(Pack pack)
	{
		int index = packs.FindIndex(p => p.productID == pack.productID);
		if (index >= 0)
		{
			packs[index] = pack;
		}
		else
		{
			packs.Add(pack);
		}
		PlayerPrefs.SetString(CACHE_KEY, JsonHelper.ToJson(packs.ToArray()));
		PlayerPrefs.Save();
	}

	public static Pack[] GetAllPacks()
	{
		return packs.ToArray();
	}

	/// <summary>
	/// The packs become the ones cached by an earlier run, or none.
	/// </summary>
	public static void LoadAllFromCache()
	{
		string json = PlayerPrefs.GetString(CACHE_KEY);
		packs = string.IsNullOrEmpty(json) ? new List<Pack>() : new List<Pack>(JsonHelper.FromJson<Pack>(json));
	}
}
