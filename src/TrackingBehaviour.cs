/*
 * Sends analytics events to AppsFlyer. Awake stores the instance for static access, keeps it
 * across scenes, initializes the SDK and subscribes to tutorial step changes. The public methods
 * send events for finished asset downloads and for purchases. Tutorial completion is reported by a
 * static handler that remembers the previous step between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using ST;

public class TrackingBehaviour : MonoBehaviour 
{
	/// <summary>
	/// Starts at 0, so the first step change after launch never sends a completion event; only a
	/// later change, with a positive previous step, can.
	/// </summary>
	private static int sPreviousTutorialStep = 0;

	private static TrackingBehaviour _instance = null;
	public static TrackingBehaviour Instance { get { return _instance; } }

	public void FinishDownloadAssets()
	{
		DebugLog.Debug("FinishDownloadAssets()");

		DebugLog.Debug("AppsFlyer.trackRichEvent(af_content_view)");
		Dictionary<string, string> eventValues = new Dictionary<string, string>();
		eventValues.Add("af_content_type", "Download Assets");
		eventValues.Add("af_content_id",   "Finish");
		AppsFlyer.trackRichEvent("af_content_view", eventValues);
	}

	public void SendPayment(string itemName, int itemNum, string priceCurrency, double price)
	{
		DebugLog.Debug("SendPayment({0}, {1}, {2}, {3})", itemName, itemNum, priceCurrency, price);

		DebugLog.Debug("AppsFlyer.trackRichEvent(af_purchase)");
		var eventValues = new Dictionary<string, string>();
		eventValues.Add("af_content_id", itemName);
		eventValues.Add("af_quantity", itemNum.ToString());
		eventValues.Add("af_currency", priceCurrency);
		// Every value is sent as a string, so the quantity and price are converted with ToString.
		eventValues.Add("af_revenue", price.ToString());
		AppsFlyer.trackRichEvent("af_purchase", eventValues);
	}

	public static void OnChangeTutorialStep(int iStep)
	{
		DebugLog.Debug("OnChangeTutorialStep({0})", iStep);

		// Sends only when a positive earlier step was seen and UserDataManager reports the
		// tutorial done. For example, a change from 5 to 6 that finishes the tutorial sends with
		// content id 6.
		if (sPreviousTutorialStep > 0 && Singletone<UserDataManager>.Instance.IsTutorialDone()) 
		{
			DebugLog.Debug("AppsFlyer.trackRichEvent(af_tutorial_completion)");
			var eventValues = new Dictionary<string, string>();
			eventValues.Add("af_success",    "true");
			eventValues.Add("af_content_id", iStep.ToString());
			AppsFlyer.trackRichEvent("af_tutorial_completion", eventValues);
		}

		sPreviousTutorialStep = iStep;
	}
	
	void Awake()
	{
		_instance = this;
		// DontDestroyOnLoad keeps this object and its event subscription across scene loads; a
		// later instance's Awake overwrites _instance.
		DontDestroyOnLoad(this);
		UserDataManager.TutorialStepIndex.OnChangeEvent += OnChangeTutorialStep;
		
		JJDebug.Log("Init AppsFlyer");
		AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		// Names the callback object and its success and error methods for conversion data results.
		AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
	}
	
	void OnDestroy()
	{
		UserDataManager.TutorialStepIndex.OnChangeEvent -= OnChangeTutorialStep;
	}
}
