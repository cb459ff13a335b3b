/*
 * Handles Google Play in-app billing for cash items and checks each purchase with the game server
 * before it is consumed. Initialize attaches the plugin events and starts the plugin, and billing
 * support sets mIs, which every other path checks first. ExecuteCheckPayments queries the
 * inventory for the cash table's product ids and reports prices through CheckPaymentsCallback.
 * RequestBilling asks the server for a billing page, then starts the Play purchase. Bought or
 * owned purchases wait in mPurchases, and Update sends them to the server one at a time. When the
 * queue is empty it reports the total currency gained through PaymentCallback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MELRERO;
using SRNetwork;
using Prime31;

public class Payment_Module : SingletoneMonobehaviour<Payment_Module> {
	/// <summary>
	/// Receives the payments built from each inventory query, or an empty list when the query fails
	/// or billing is unavailable.
	/// </summary>
	public Action<List<payment>> CheckPaymentsCallback;
	private Action<int> mPaymentCallback;
	/// <summary>
	/// Update does nothing while this is null, so purchases stay queued until a receiver is set. It
	/// is passed the net currency gained since the last report.
	/// </summary>
	public Action<int> PaymentCallback {
		get { return mPaymentCallback; }
		set {
			DebugLog.Debug("PaymentModule::PaymentCallback called.");
			DebugLog.Debug("value = {0}", value);
			mPaymentCallback = value;
		}
	}

	private const float RETRY_SECONDS_MIN = 1f;
	private const float RETRY_SECONDS_MAX = 10f;

	/// <summary>
	/// Set only by the billing supported and not-supported events; while false, the entry points,
	/// response handlers and Update return early.
	/// </summary>
	private bool mIs;
	/// <summary>
	/// Keyed by product id and rebuilt whenever a query returns sku info; SendPartytrack reads
	/// prices from it.
	/// </summary>
	private Dictionary<string, payment> mPayments = new Dictionary<string, payment>();
	/// <summary>
	/// Purchases waiting for server checks. The head is the one being checked, and it leaves the
	/// queue only through Consume when the server's pid matches its product id.
	/// </summary>
	private Queue<GooglePurchase> mPurchases = new Queue<GooglePurchase>();
	
	private bool mIsCheckPayments;
	/// <summary>
	/// True from sending a check until its response is handled, or until the error popup is
	/// confirmed, so only one check is in flight at a time.
	/// </summary>
	private bool mIsCheckBilling;
	/// <summary>
	/// Marks that at least one check response arrived since the last PaymentCallback report.
	/// </summary>
	private bool mIsCheckBillinged;
	private int mConsumeCount;
	
	/// <summary>
	/// Set together when the server is busy; Update pauses checks until mWaitSeconds have passed
	/// since mWaitStartTime.
	/// </summary>
	private float mWaitStartTime;
	private float mWaitSeconds;



	#region ACCESSORS
	public bool Is() {
		return mIs;
	}
	public bool IsCheckPayments() {
		return mIsCheckPayments;
	}
	public int GetPurchaseCount() {
		return mPurchases.Count;
	}
	
	public bool IsWaiting() {
		return mWaitSeconds > 0f;
	}
	#endregion
	#region FUNCTIONS

	public void ExecuteCheckPayments() {
		DebugLog.Debug("Payment_Module::ExecuteCheckPayments() called.");
		// Cleared here and set again by either query handler, so callers can poll IsCheckPayments
		// for completion.
		mIsCheckPayments = false;
		
		List<string> aProductIDs = new List<string>();
		foreach (static_cash_item aCash in Singletone<DataTableManager>.Instance.cash_table_DataTable.List) {
			DebugLog.Debug("aCash.pid_aos = {0}", aCash.pid_aos);
			aProductIDs.Add(aCash.pid_aos);
		}
		
		if (mIs) {
			GoogleIAB.queryInventory(aProductIDs.ToArray());
		} else {
			// The failure handler is called directly, so callers still get an empty list and the
			// completion flag.
			OnQueryInventoryFailed("payments is unavalable.");
		}
	}
	
	public void RequestBilling(int iCashID, payment iPayment) {
		DebugLog.Debug("Payment_Module::RequestBilling() called.");
		
		if (!mIs) {
			return;
		}
		QPacket aPacket = new QPacket("requestBillingPage", PACKET_TYPE.POST);
		aPacket.Params.Add("cash_id", iCashID.ToString());
		aPacket.Params.Add("price_locale", iPayment.currencyCode);
		// "R" round-trip format keeps the full value, so the server can reproduce the exact
		// price.
		aPacket.Params.Add("price_value", iPayment.priceValue.ToString("R")); //"R" - round tirip format
		// The response goes to OnRequestBilling, which starts the Play purchase with the server's
		// pid and bridgeTransId.
		TestServer.Instance.Send(aPacket, OnRequestBilling, false);
	}
	
	private void OnRequestBilling(object[] iObjects) {
		DebugLog.Debug("Payment_Module::OnRequestBilling() called.");
		if (!mIs) {
			return;
		}
		requestBillingPage aReceiveData = iObjects[0] as requestBillingPage;
		DebugLog.Debug("aReceiveData.pid = {0}", aReceiveData.pid);
		DebugLog.Debug("aReceiveData.bridgeTransId = {0}", aReceiveData.bridgeTransId);
		GoogleIAB.purchaseProduct(aReceiveData.pid, aReceiveData.bridgeTransId.ToString());
	}
	
	private void OnCheckBilling(object[] iObjects) {
		DebugLog.Debug("Payment_Module::OnCheckBilling() called.");
		
		if (!mIs) {
			return;
		}
		checkBillingPage aReceiveData = iObjects[0] as checkBillingPage;

		DebugLog.Debug("aReceiveData.retcode = {0}", aReceiveData.retcode);
		DebugLog.Debug("aReceiveData.error_code = {0}", aReceiveData.error_code);
		DebugLog.Debug("aReceiveData.pid = {0}", aReceiveData.pid);
		DebugLog.Debug("aReceiveData.golden_ball = {0}", aReceiveData.golden_ball);
		DebugLog.Debug("aReceiveData.bonus_golden_ball = {0}", aReceiveData.bonus_golden_ball);
		
		// Balances are replaced with the server's values and the difference is added to
		// mConsumeCount. For example, 10 and 5 before and 20 and 5 after gives 15 then 25, so 10
		// is added.
		if (aReceiveData.retcode == (int)CONST.ERROR_CODE.OK ||
		    aReceiveData.retcode == (int)CONST.ERROR_CODE.ONE_INFO) {
			int aPreviousCount = UserDataManager.GoldenBall.Value + UserDataManager.GiftGoldenBall.Value;
			UserDataManager.GoldenBall.Value = aReceiveData.golden_ball;
			UserDataManager.GiftGoldenBall.Value = aReceiveData.bonus_golden_ball;
			int aCurrentCount = UserDataManager.GoldenBall.Value + UserDataManager.GiftGoldenBall.Value;
			DebugLog.Debug("aCurrentCount - aPreviousCount = {0}", aCurrentCount - aPreviousCount);

			mConsumeCount += aCurrentCount - aPreviousCount;
			
			Consume(aReceiveData.pid);
			mIsCheckBilling = false;
		} else if (aReceiveData.retcode == (int)CONST.ERROR_CODE.SERVER_BUSY) {
			mWaitStartTime = Time.realtimeSinceStartup;
			mWaitSeconds = UnityEngine.Random.Range(RETRY_SECONDS_MIN, RETRY_SECONDS_MAX);
			mIsCheckBilling = false;
		} else {
			// An invalid transaction is still consumed, so it leaves the queue. Other errors keep
			// the purchase at the head.
			if (aReceiveData.retcode == (int)CONST.ERROR_CODE.INVALID_TRANSACTION) {
				Consume(aReceiveData.pid);
			}
			
			string aTitle = Util.Dial_Locale(LOCALE_INDEX.notice);
			string aMessage = string.Format("{0}({1})",
			                                Singletone<LocaleDataManager>.Instance.GetFirstString(LOCALE_DATA.error_locale, aReceiveData.retcode),
			                                aReceiveData.error_code);
			int aPopupID = SingletoneMonobehaviour<UIManager>.Instance.OpenConfirmPopUp(aTitle, aMessage, OnDialogConfirm);
			// While the popup is open, mIsCheckBilling stays true until OnDialogConfirm clears it.
			// If the popup can't be opened, it is cleared here so checks can go on.
			if (aPopupID == (int)CHAT.SYSTEM_FAIL) {
				mIsCheckBilling = false;
			}
		}
		mIsCheckBillinged = true;
	}
	
	/// <summary>
	/// The purchase is dequeued only after ConsumeProduct has matched the head's product id and
	/// started the Play consume.
	/// </summary>
	private bool Consume(string iProductID) {
		if (!ConsumeProduct(iProductID)) {
			return false;
		}
		mPurchases.Dequeue();
		return true;
	}
	
	private void OnDialogConfirm(int iPopupID, object iParameter) {
		SingletoneMonobehaviour<UIManager>.Instance.ClosePopUp(iPopupID);
		mIsCheckBilling = false;
	}
	
	private void SendPartytrack(string iProductID) {
		DebugLog.Debug("Payment_Module::SendPartytrack() called.");
		if (mPayments.ContainsKey(iProductID)) {
			payment aPayment = mPayments[iProductID];
			DebugLog.Debug("aPayment.productid = {0}", aPayment.productid);
			DebugLog.Debug("aPayment.currencyCode = {0}", aPayment.currencyCode);
			DebugLog.Debug("aPayment.price_value = {0}", aPayment.priceValue);
			
			TrackingBehaviour.Instance.SendPayment(aPayment.productid, 1, aPayment.currencyCode, aPayment.priceValue);
		}
	}
	
	/// <summary>
	/// Runs a check only when billing is available, a receiver is set, no check is pending and any
	/// busy wait has ended.
	/// </summary>
	public void Update() {
		if (!mIs) {
			return;
		}
		if (PaymentCallback == null) {
			return;
		}
		if (mIsCheckBilling) {
			return;
		}
		if (mWaitSeconds > 0f) {
			if (Time.realtimeSinceStartup - mWaitStartTime < mWaitSeconds) {
				return;
			}
			mWaitSeconds = 0f;
		}

		if (mPurchases.Count == 0) {
			if (mIsCheckBillinged) {
				// Reports once after the queue drains, then resets the count and flag for the next
				// batch.
				PaymentCallback(mConsumeCount);

				mIsCheckBillinged = false;
				mConsumeCount = 0;
			}
		} else {
			// CheckBilling returns true after sending, which blocks further checks until
			// OnCheckBilling runs.
			mIsCheckBilling = CheckBilling(mPurchases.Peek());
		}
	}
	#endregion
	#region Plugin

	public void Initialize() {
		DebugLog.Debug("Payment_Module::Initialize() called.");
		// The handlers are attached before init, so the supported or not-supported result reaches
		// the methods that set mIs.
		GoogleIABManager.billingSupportedEvent += OnBillingSupported;
		GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupported;
		GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
		GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += OnPurchaseCompleteAwaitingVerification;
		GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		
		var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		DebugLog.Debug("aAPIKey = {0}", key);
		GoogleIAB.init(key);
	}
	
	// called after a successful init. iap might not be available on all Android devices.
	void OnBillingSupported() {
		DebugLog.Debug("Payment_Module::OnBillingSupported() called.");
		mIs = true;
	}
	
	// called if iap fails to load or is unavailable.
	void OnBillingNotSupported( string error ) {
		DebugLog.Debug("Payment_Module::OnBillingNotSupported() called.");
		DebugLog.Debug("error = {0}", error);
		mIs = false;
	}
	
	//called after a successful queryInventory call.
	void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		DebugLog.Debug("Payment_Module::OnQueryInventorySucceeded() called.");
		if (purchases != null) {
			DebugLog.Debug("purchases.Count = {0}", purchases.Count);
			
			// Purchases returned by the query go into the same queue as new ones, so Update checks
			// them with the server too.
			foreach (GooglePurchase aPurchase in purchases) {
				mPurchases.Enqueue(aPurchase);
			}
		}
		
		List<payment> aPayments = new List<payment>();
		if (skus != null) {
			DebugLog.Debug("skus.Count = {0}", skus.Count);
			
			// The map is cleared only when sku info is present. Dictionary.Add throws if two skus
			// share a product id.
			mPayments.Clear();
			foreach (GoogleSkuInfo aSku in skus) {
				payment aPayment = new payment(aSku);
				mPayments.Add(aPayment.productid, aPayment);
				aPayments.Add(aPayment);
			}
		}
		if (CheckPaymentsCallback != null) {
			CheckPaymentsCallback(aPayments);
		}
		mIsCheckPayments = true;
	}
	
	//called after a failed queryInventory call.
	void OnQueryInventoryFailed( string error ) {
		DebugLog.Debug("Payment_Module::OnQueryInventoryFailed() called.");
		DebugLog.Debug("error = {0}", error);
		if (CheckPaymentsCallback != null) {
			CheckPaymentsCallback(new List<payment>());
		}
		mIsCheckPayments = true;
	}
	
	//called after a purchase or refund completes. Awaiting server verification.
	void OnPurchaseCompleteAwaitingVerification( string purchaseData, string signature ) {
		DebugLog.Debug("Payment_Module::OnPurchaseCompleteAwaitingVerification() called.");
		DebugLog.Debug("purchaseData = {0}", purchaseData);
		DebugLog.Debug("signature = {0}", signature);
	}
	
	//called after a purchase or refund completes.
	void OnPurchaseSucceeded( GooglePurchase purchase ) {
		DebugLog.Debug("Payment_Module::OnPurchaseSucceeded() called.");
		DebugLog.Debug("purchase = {0}", purchase);
		// Queued for the Update check loop; the tracking event is sent at once, using the price
		// cached from the last query.
		mPurchases.Enqueue(purchase);
		SendPartytrack(purchase.productId);
	}
	
	//called after a failed purchase or refund.
	void OnPurchaseFailed( string error, int response )	{
		DebugLog.Debug("Payment_Module::OnQueryInventoryFailed() called.");
		DebugLog.Debug("error = {0}", error);
		DebugLog.Debug("error = {0}", response);
	}

	private bool CheckBilling(GooglePurchase aPurchase) {
		DebugLog.Debug("Payment_Module::CheckBilling() called.");
		
		QPacket packet_ = new QPacket("checkBillingPage", PACKET_TYPE.POST);
		// The purchase's original JSON and its signature are sent as they are, for the server to
		// check.
		packet_.InsertParam("purchaseData", aPurchase.originalJson);
		packet_.InsertParam("dataSignature", aPurchase.signature);
		TestServer.Instance.Send(packet_, OnCheckBilling, false);
		return true;
	}
	
	private bool ConsumeProduct(string iProductID) {
		DebugLog.Debug("Payment_Module::ConsumeProduct() called.");
		DebugLog.Debug("iProductID = {0}", iProductID);
		// Peek throws InvalidOperationException on an empty queue. Here it is reached only from a
		// check response for the queued head.
		GooglePurchase aPurchase = mPurchases.Peek();
		DebugLog.Debug("aQueueProduct.productId = {0}", aPurchase.productId);
		if (iProductID != aPurchase.productId) {
			DebugLog.Error("Product ID mismatched.");
			return false;
		}
		
		GoogleIAB.consumeProduct(iProductID);
		return true;
	}
	
	private void OnConsumePurchaseSucceeded(GooglePurchase purchase) {
		DebugLog.Debug("Payment_Module::OnConsumePurchaseSucceeded() called.");
		DebugLog.Debug("purchase.productId = {0}", purchase.productId);
	}
	
	private void OnConsumePurchaseFailed(string error) {
		DebugLog.Debug("Payment_Module::OnConsumePurchaseFailed() called.");
		DebugLog.Debug("error = {0}", error);
	}
	#endregion
}
