// Stand-in for the Prime31 Google IAB plug-in (Google Play in-app billing): it answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[assembly: InternalsVisibleTo("Tests")]

namespace Prime31
{
	public static class GoogleIAB
	{
		// No key is checked: there is no billing service behind the stand-in.
		public static void init(string publicKey) => GoogleIABManager.BillingSupported();

		// Nothing is owned; every asked id is on sale.
		public static void queryInventory(string[] skus) => GoogleIABManager.InventoryFound(new List<GooglePurchase>(),
			skus.Select(s => new GoogleSkuInfo { productId = s, priceAmountMicros = 990000, priceCurrencyCode = "USD" }).ToList());

		// No purchase is paid through the stand-in.
		public static void purchaseProduct(string sku, string developerPayload) => GoogleIABManager.PurchaseFailed("not paid: " + sku, 1);

		/// <summary>
		/// Consuming always succeeds here, with only the product id filled in, even for an id never
		/// bought; the plug-in consumes through the store and can raise consumePurchaseFailedEvent.
		/// </summary>
		public static void consumeProduct(string sku) => GoogleIABManager.Consumed(new GooglePurchase { productId = sku });

		// For tests only: a purchase that went through, signed with a hash of its JSON.
		internal static void CompletePurchase(string sku, string developerPayload)
		{
			string json = new JObject { ["productId"] = sku, ["developerPayload"] = developerPayload }.ToString(Formatting.None);
			using (SHA256 sha = SHA256.Create())
			{
				// Google Play signs purchase JSON with the app's RSA key; this base64 SHA-256 hash
				// is not such a signature.
				string signature = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(json)));
				GoogleIABManager.Purchased(new GooglePurchase { productId = sku, originalJson = json, signature = signature });
			}
		}
	}

	public static class GoogleIABManager
	{
#pragma warning disable 67 // the stand-in never raises these
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 67
		public static event Action billingSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

		internal static void BillingSupported() => billingSupportedEvent?.Invoke();

		internal static void InventoryFound(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);

		internal static void Purchased(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);

		internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);

		internal static void Consumed(GooglePurchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
	}

	/// <summary>
	/// The plug-in's purchase also carries fields such as the order id and purchase token; only
	/// these three are kept here.
	/// </summary>
	public class GooglePurchase
	{
		public string productId { get; internal set; }

		public string originalJson { get; internal set; }

		public string signature { get; internal set; }
	}

	public class GoogleSkuInfo
	{
		public string productId { get; internal set; }

		public string priceCurrencyCode { get; internal set; }

		public long priceAmountMicros { get; internal set; }
	}
}
