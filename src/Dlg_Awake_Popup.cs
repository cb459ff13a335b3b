/*
 * Shows a startup error popup whose title and message come from localized string keys. InitMessage
 * fills two key tables indexed by AWAKE_EXCEPTION_KIND, and Open looks those keys up through
 * TemporaryLocalizeStrings. The confirm button quits the game. The retry button hides the popup
 * and then runs the callback stored by the key-based Open overload. InitMessage must run before
 * Open(int), or the table entries are still null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Dlg_Awake_Popup : MonoBehaviour
{
	public enum AWAKE_EXCEPTION_KIND
	{
		NET_ERROR,
		NET_CHECK,
		INSTALL_VOLUME,
		GOOGLE_ACCOUNT_CHECK,
		PERMISSION_INACCESSIBLE,
		
		//! count
		MAX
	}

	[SerializeField]
	private Text		_title;
	[SerializeField]
	private Text		_message;

	/// <summary>
	/// Both tables are sized by MAX, so each kind from NET_ERROR to PERMISSION_INACCESSIBLE has one
	/// slot; an errorcode outside 0 to MAX-1 throws IndexOutOfRangeException in Open(int).
	/// </summary>
	private string[] titles = new string[(int)AWAKE_EXCEPTION_KIND.MAX];
	private string[] messages = new string[(int)AWAKE_EXCEPTION_KIND.MAX];

	protected Action	_onPressedEvent;

	public void InitMessage()
	{
		titles[(int)AWAKE_EXCEPTION_KIND.NET_ERROR]				= "AWAKE_SCENE_NET_ERROR_TITLE";
		titles[(int)AWAKE_EXCEPTION_KIND.NET_CHECK]				= "AWAKE_SCENE_NET_CHECK_TITLE";
		titles[(int)AWAKE_EXCEPTION_KIND.INSTALL_VOLUME]		= "AWAKE_SCENE_INSTALL_VOLUME_TITLE";
		titles[(int)AWAKE_EXCEPTION_KIND.GOOGLE_ACCOUNT_CHECK]	= "AWAKE_SCENE_GOOGLE_ACCOUNT_CHECK_TITLE";
		titles[(int)AWAKE_EXCEPTION_KIND.PERMISSION_INACCESSIBLE] = "AWAKE_SCENE_PERMISSION_INACCESSIBLE_TITLE";
		
		messages[(int)AWAKE_EXCEPTION_KIND.NET_ERROR]				= "AWAKE_SCENE_NET_ERROR_TEXT";
		messages[(int)AWAKE_EXCEPTION_KIND.NET_CHECK]				= "AWAKE_SCENE_NET_CHECK_TEXT";
		messages[(int)AWAKE_EXCEPTION_KIND.INSTALL_VOLUME]			= "AWAKE_SCENE_INSTALL_VOLUME_TEXT";
		messages[(int)AWAKE_EXCEPTION_KIND.GOOGLE_ACCOUNT_CHECK]	= "AWAKE_SCENE_GOOGLE_ACCOUNT_CHECK_TEXT";
		messages[(int)AWAKE_EXCEPTION_KIND.PERMISSION_INACCESSIBLE]	= "AWAKE_SCENE_PERMISSION_INACCESSIBLE_TEXT";
	}
	
	public void OnClickConfirmButton()
	{
		//! 종료.
		Util.QuitGame();
	}

	public void OnClickRetryButton()
	{
		// The popup is hidden before the callback runs, so a callback that reopens it leaves it
		// visible.
		base.gameObject.SetActive(false);
		if (_onPressedEvent != null)
			_onPressedEvent.Invoke();
	}

	/// <summary>
	/// errorcode is the integer value of an AWAKE_EXCEPTION_KIND; for example, 2 selects the
	/// INSTALL_VOLUME title and text keys.
	/// </summary>
	public void Open(int errorcode)
	{
		TemporaryLocalizeStrings localize = Singletone<TemporaryLocalizeStrings>.Instance;

		base.gameObject.SetActive(true);
		_title.text = localize.GetString(titles[errorcode]);
		_message.text = localize.GetString(messages[errorcode]);
	}
	
	/// <summary>
	/// Each call replaces any earlier retry callback, and passing none clears it, so retry then
	/// only hides the popup.
	/// </summary>
	public void Open(string iTitleKey, string iMessageKey, Action iCallBack = null )
	{
		TemporaryLocalizeStrings localize = Singletone<TemporaryLocalizeStrings>.Instance;

		base.gameObject.SetActive(true);
		_title.text = localize.GetString(iTitleKey);
		_message.text = localize.GetString(iMessageKey);
		_onPressedEvent = iCallBack;
	}

	/// <summary>
	/// errorcode is not read here, and insertname is shown as both title and message without
	/// localization.
	/// </summary>
	public void Open(int errorcode, string insertname)
	{
		base.gameObject.SetActive(true);
		_title.text = insertname;
		_message.text = insertname;
	}
}
