/// <summary>
/// Purchases made without a store: each transaction update goes to the StoreManager as a store's would.
/// </summary>
public static class EditorPurchases
{
	public static void OnTransactionUpdate(string productId, StoreManager.SKPaymentTransactionState state)
	{
		StoreManager.instance.OnTransactionUpdate(productId, state);
	}
}
