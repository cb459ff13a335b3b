/*
 * Fetches the app start information from the game server and keeps the returned server URLs,
 * version numbers and feature flags as read-only properties. initializeAwakeScene stores three
 * callbacks, loadInformation sends the request, and onReceiveInformation fills the properties and
 * invokes exactly one of those callbacks. Until a reply arrives, gameServerUrl holds the default
 * set in the constructor and isLoadSuccess stays false.
 */
using UnityEngine;
using SRNetwork;

public class AppInitialize :SingletoneMonobehaviour<AppInitialize>
{
	/// <summary>
	/// Static, so it is shared by every instance. Only onReceiveInformation sets it true, and the
	/// constructor resets it to false.
	/// </summary>
	public static	bool		isLoadSuccess	{get;private set;}
	
	public string 	bundleUrl		{get;private set;}//번들이 있는서버
	public string 	gameServerUrl	{get;private set;}//게임서버경로
	public string 	gameClientUrl	{get;private set;}//샌드박스웹페이지
	public int    	currentVer		{get;private set;}
	public int    	minVer			{get;private set;}

	public bool isPresent	{get;private set;}
	public bool isGameEvent	{get;private set;}
	public bool isFriend	{get;private set;}
	public bool isBundleOn	{get;private set;}
	public bool isEquipment	{get;private set;}

	public string 	continue_url	{get;private set;}
	public string 	regist_url		{get;private set;}

	System.Action   callBackReseive;

	System.Action   callBackNeedAppUpdate;
	System.Action   callBackNeedAppForceUpdate;

	string bundleType = "Production";

	AppInitialize()
	{
		isLoadSuccess = false;
		// The flag was reset to false on the line above, so here initializeURL always writes the
		// default server URL.
		initializeURL ();
	}

	void initializeURL()
	{
		if( isLoadSuccess )
			return;

		gameServerUrl = "https://api.gameserver.example/phpDaemon/Bumper/";
	}

	void onReceiveInformation (object[] obj)
	{
		getAppStartInfo retVal = obj[0] as getAppStartInfo;
		isLoadSuccess = true;

		gameServerUrl	= retVal.GameServerURL;
		bundleUrl		= retVal.BundleURL;
		currentVer		= retVal.CurrentVer;
		minVer			= retVal.MinVer;
		gameClientUrl	= retVal.GameClientURL	;

		isPresent		= retVal.Present	;
		isGameEvent		= retVal.GameEvent	;
		isFriend		= retVal.Friend		;
		isBundleOn		= retVal.BundleON	;
		isEquipment		= retVal.Equipment	;

		continue_url	= retVal.Continue_url ;
		regist_url		= retVal.Regist_url	;

		// The forced-update check runs first, so only one callback fires. With VersionCode 5,
		// minVer 4 and currentVer 6, the forced check fails and callBackNeedAppUpdate runs. With
		// VersionCode 6, callBackReseive runs.
		if( isNeedAppForceUpdate() )
		{
			Util.Invoke(callBackNeedAppForceUpdate);
			return;
		}
		else if( isNeedAppUpdate() )
		{
			Util.Invoke(callBackNeedAppUpdate);
			return;
		}

		Util.Invoke(callBackReseive);
	}

	bool isNeedAppUpdate()
	{
		bool isUpdate = true;
		// A strictly lower VersionCode means an update is needed, so an equal version counts as
		// current.
		if( BumperSettings.GetInstance().VersionCode < currentVer )
		{
		}
		else
		{
			isUpdate = false;
		}

		return isUpdate;
	}

	bool isNeedAppForceUpdate()
	{
		bool isUpdate = true;

		if( BumperSettings.GetInstance().VersionCode < minVer )
		{
		}
		else
		{
			isUpdate = false;
		}

		return isUpdate;
	}

	
	/// <summary>
	/// onReceiveInformation reads these fields when the reply comes in, so they must be set before
	/// loadInformation's response arrives.
	/// </summary>
	public void initializeAwakeScene(System.Action callBackReseive,System.Action callBackNeedAppUpdate,System.Action callBackNeedAppForceUpdate)
	{
		this.callBackReseive				= callBackReseive;
		this.callBackNeedAppUpdate			= callBackNeedAppUpdate;
		this.callBackNeedAppForceUpdate		= callBackNeedAppForceUpdate;
	}

	public void loadInformation ()
	{
		BumperSettings s 		= BumperSettings.GetInstance();
		// For example, Version "1.0" and CountryCode "KR" give "1.0_Production_KR_android".
		string bundleInfo	= string.Format("{0}_{1}_{2}_{3}",s.Version,bundleType,s.CountryCode,"android");

		QPacket data		= new QPacket("getAppStartInfo", PACKET_TYPE.POST);
		data.Params.Add("bundle_info",bundleInfo);
		data.open_popup = false;

		
		// The reply is routed to onReceiveInformation, which casts obj[0] to getAppStartInfo.
		SingletoneMonobehaviour<TestServer>.Instance.Send(data,onReceiveInformation,false);
	}
}
