using Prime31;

/// <summary>
/// A store product as the store describes it: id, currency and price.
/// </summary>
public class payment
{
	public string productid;
	public string currencyCode;
	public double priceValue;

	public payment(GoogleSkuInfo sku)
	{
		productid = sku.productId;
		currencyCode = sku.priceCurrencyCode;
		priceValue = sku.priceAmountMicros / 1000000d;
	}
}
