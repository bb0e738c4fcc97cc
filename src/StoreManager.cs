using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store. When it starts it asks for its products; no store answers in this build, so it takes them from
/// OnFakeProductRequest, whose handler puts each one in with FakeCacheProduct.
/// </summary>
public class StoreManager : MonoBehaviour
{
	public enum SKPaymentTransactionState
	{
		Purchasing,
		Purchased,
		Failed,
		Restored,
		Deferred
	}

	public static StoreManager instance;

	public static event Func<string[], Dictionary<string, StoreProduct>> OnFakeProductRequest;

	/// <summary>
	/// The products that the store serves, by product id.
	/// </summary>
	public static readonly Dictionary<string, StoreProduct> products = new Dictionary<string, StoreProduct>();

	public static void Create()
	{
		if (!instance)
		{
			instance = Global.instance.gameObject.AddComponent<StoreManager>();
		}
	}

	void Start()
	{
		products.Clear();
		if (OnFakeProductRequest != null)
		{
			OnFakeProductRequest(new string[0]);
		}
	}

	public static void FakeCacheProduct(StoreProduct product, string productId)
	{
		products[productId] = product;
	}

	public void OnTransactionUpdate(string productId, SKPaymentTransactionState state)
	{
		if (state == SKPaymentTransactionState.Purchased && !GameData.productsBought.Contains(productId))
		{
			GameData.productsBought.Add(productId);
			GameData.Save();
		}
	}
}
