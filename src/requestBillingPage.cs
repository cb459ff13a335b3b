namespace SRNetwork
{
	/// <summary>
	/// Reply of the requestBillingPage page: the product to buy and the bridge transaction that
	/// goes with it as the developer payload.
	/// </summary>
	public class requestBillingPage
	{
		public string pid;
		public long bridgeTransId;
	}
}
