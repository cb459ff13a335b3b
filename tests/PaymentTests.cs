/*
 * Runs Payment_Module against the stub server and a fake in-app billing layer. Product checks and
 * billing requests go to the server. Completed purchases are verified with the purchase JSON and
 * signature, then credited, consumed and tracked. The tests cover failed, unknown, busy and
 * mismatched replies. Serve swaps in a loopback listener with one fixed reply for the error cases.
 * Each test starts with 100 golden balls and 5 gift balls and a loaded product list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServerStub;
using Prime31;
using UnityEngine;
using Xunit;

public class PaymentTests : GameTest
{
	/// <summary>
	/// Stub configured with golden_ball and bonus_golden_ball values for its billing replies.
	/// </summary>
	Server mServer = Server.Start(null, new Dictionary<string, string> { { "golden_ball", "100" }, { "bonus_golden_ball", "10" } });
	HttpListener mListener;
	int mHits;
	Payment_Module mPay;
	List<payment> mProducts;
	int? mGain;
	/// <summary>
	/// Purchases and consumptions reported through the billing manager's events.
	/// </summary>
	List<GooglePurchase> mPurchased = new List<GooglePurchase>(), mConsumed = new List<GooglePurchase>();

	public PaymentTests()
	{
		Url(mServer.Prefix);
		UserDataManager.GoldenBall.Value = 100;
		UserDataManager.GiftGoldenBall.Value = 5;
		AppsFlyer.Events.Clear();
		Make<ResourceManager>();
		Make<TrackingBehaviour>();
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_dlg_confirm.prefab", () => new GameObject());
		// These handlers are added per test; the GameTest constructor nulls the manager's static
		// fields before each one.
		GoogleIABManager.purchaseSucceededEvent += mPurchased.Add;
		GoogleIABManager.consumePurchaseSucceededEvent += mConsumed.Add;
		mPay = Make<Payment_Module>();
		mPay.Initialize();
		mPay.CheckPaymentsCallback = l => mProducts = l;
		mPay.PaymentCallback = g => mGain = g;
		mPay.ExecuteCheckPayments();
	}

	public override void Dispose()
	{
		base.Dispose();
		mServer.Stop();
		mListener?.Close();
		Url(null);
	}

	static void Url(string url)
	{
		Environment.SetEnvironmentVariable(TestServer.SERVER_URL_SETTING, url);
	}

	// Points the game at a loopback listener that answers every request with reply.
	void Serve(string reply)
	{
		// Binding to port 0 picks a free loopback port, which is released and handed to the
		// HttpListener.
		var t = new TcpListener(IPAddress.Loopback, 0);
		t.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port + "/";
		t.Stop();
		mListener = new HttpListener();
		mListener.Prefixes.Add(url);
		mListener.Start();
		byte[] b = Encoding.UTF8.GetBytes(reply);
		// A background thread answers each request with the same body and counts it in mHits. The
		// catch ends the loop once GetContext throws, as when Dispose closes the listener.
		new Thread(() =>
		{
			try
			{
				for (;;)
				{
					var c = mListener.GetContext();
					mHits++;
					c.Response.OutputStream.Write(b, 0, b.Length);
					c.Response.Close();
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
		Url(url);
	}

	[Fact]
	public void UnpaidThenPaidPurchase()
	{
		Assert.True(mPay.Is());
		Assert.Equal(new[] { "com.example.bumper.goldenball_50", "com.example.bumper.goldenball_150" }, mProducts.Select(x => x.productid));
		string failed = null;
		GoogleIABManager.purchaseFailedEvent += (e, r) => failed = e;
		// Requesting cash 2 with the first product sends requestBillingPage with price 0.99. The
		// purchase then fails naming the server's product id for cash 2, and the balls, gain and
		// pending count stay as they were.
		mPay.RequestBilling(2, mProducts[0]);
		RunUntil(() => failed != null);
		Assert.Equal("requestBillingPage 2 0.99", mServer.Requests[0].Page + " " + mServer.Requests[0].Form["cash_id"] + " " + mServer.Requests[0].Form["price_value"]);
		Assert.Contains("goldenball_150", failed); // the server's pid for cash 2
		Frames(3);
		Assert.Equal(new object[] { 0, 100, 5, null }, new object[] { mPay.GetPurchaseCount(), UserDataManager.GoldenBall.Value, UserDataManager.GiftGoldenBall.Value, mGain });

		// Completing the purchase sends checkBillingPage with its JSON and signature. Balls reach
		// 150 and 15, the callback gets 60, the product is consumed and a 0.99 purchase is
		// tracked.
		GoogleIAB.CompletePurchase(mProducts[0].productid, "1");
		RunUntil(() => mGain != null);
		var p = mPurchased.Single();
		var check = mServer.Requests.Last();
		Assert.Equal(new[] { "checkBillingPage", p.originalJson, p.signature }, new[] { check.Page, check.Form["purchaseData"], check.Form["dataSignature"] });
		Assert.Equal(new object[] { 150, 15, 60, p.productId, 0 }, new object[] { UserDataManager.GoldenBall.Value, UserDataManager.GiftGoldenBall.Value, mGain, mConsumed.Single().productId, mPay.GetPurchaseCount() });
		var af = AppsFlyer.Events.Single(e => e.name == "af_purchase").values;
		Assert.Equal(new[] { p.productId, "0.99" }, new[] { af["af_content_id"], af["af_revenue"] });
	}

	[Fact]
	public void InvalidPurchaseConsumedAndWaitsForPopup()
	{
		// The unknown product is consumed and a verification error popup appears. Until it is
		// confirmed only one request reaches the stub; after that the valid purchase completes
		// with a gain of 60 and the popup is destroyed.
		GoogleIAB.CompletePurchase("unknown", "1");
		GoogleIAB.CompletePurchase(mProducts[0].productid, "2");
		RunUntil(() => UnityEngine.Object.FindObjectOfType<UIPopUp>() != null);
		var popup = UnityEngine.Object.FindObjectOfType<UIPopUp>();
		Assert.Equal("The purchase could not be verified.(1)", popup.Param[1]);
		Assert.Equal("unknown", mConsumed.Single().productId);
		Frames(10);
		Thread.Sleep(200);
		Assert.Single(mServer.Requests);
		popup.OnClickConfirm();
		RunUntil(() => mGain != null);
		Assert.Equal(60, mGain);
		Assert.True(popup == null);
	}

	[Fact]
	public void BusyServerRetriedAfterWait()
	{
		// A retcode 2 reply puts the module into waiting with the purchase kept. It stays waiting
		// through 50 short frames and resends, now to the stub, after 10 one-second frames.
		Serve("{\"retcode\":2}");
		GoogleIAB.CompletePurchase(mProducts[0].productid, "1");
		RunUntil(() => mPay.IsWaiting());
		Url(mServer.Prefix);
		Frames(50);
		Assert.True(mPay.IsWaiting());
		Assert.Equal(1, mPay.GetPurchaseCount());
		Frames(10, 1f);
		Assert.False(mPay.IsWaiting());
		RunUntil(() => mGain != null);
		Assert.Equal(60, mGain);
	}

	[Fact]
	public void OtherPidLeavesHeadQueued()
	{
		// A reply naming another pid leaves the purchase queued and unconsumed, and the module
		// sends it again, seen as a second hit.
		Serve("{\"retcode\":0,\"pid\":\"other\"}");
		GoogleIAB.CompletePurchase(mProducts[0].productid, "1");
		RunUntil(() => mHits > 1);
		Assert.Equal(1, mPay.GetPurchaseCount());
		Assert.Empty(mConsumed);
	}
}
