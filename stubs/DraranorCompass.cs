// Stand-in for the Compass service's SDK: no Compass server here. It keeps the stats that the game adds, and the
// host delivers what the service would send: a grant of a digital product, the grants' finalize and a stats sync.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DraranorCompass : MonoBehaviour
{
	public static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

	public static event Action<string, int> onGrantDigitalProductItem;
	public static event Action onGrantDigitalProductItemFinalize;
	public static event Action onApplySessionStats;

	/// <summary>
	/// Starts a new session: the stats and listeners of an earlier one are dropped.
	/// </summary>
	public static void Init(string version, string appId, string[] zoneIds, Dictionary<string, string> options)
	{
		stats.Clear();
		onGrantDigitalProductItem = null;
		onGrantDigitalProductItemFinalize = null;
		onApplySessionStats = null;
	}

	public static void IncrementStat(string name, int amount)
	{
		int value;
		stats.TryGetValue(name, out value);
		stats[name] = value + amount;
	}

	public static void GrantDigitalProductItem(string product, int quantity)
	{
		if (onGrantDigitalProductItem != null)
			onGrantDigitalProductItem(product, quantity);
	}

	public static void FinalizeGrants()
	{
		if (onGrantDigitalProductItemFinalize != null)
			onGrantDigitalProductItemFinalize();
	}

	public static void ApplySessionStats()
	{
		if (onApplySessionStats != null)
			onApplySessionStats();
	}
}
