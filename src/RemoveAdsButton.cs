using UnityEngine;

public class RemoveAdsButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Hidden at start, so OnButtonClicked runs only if something enables it again.
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnButtonClicked()
	{
		EditorPurchases.OnTransactionUpdate("brakes.removeads", StoreManager.SKPaymentTransactionState.Purchased);
	}
}
