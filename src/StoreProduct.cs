/*
 * A store product's ids, localized title and description, price and validity end, kept in
 * StoreManager.products.
 */
using System;

public class StoreProduct
{
	public string productIdentifier;
	public string iapId;
	public string localizedTitle;
	public string localizedDescription;
	public string price;
	public string priceCurrencyCode;
	public long priceAmountMicros;
	public DateTime validTil;
}
