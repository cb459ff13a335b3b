using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups from their prefabs, each with a new id, and closes them by id.
/// </summary>
public class UIManager : SingletoneMonobehaviour<UIManager>
{
	int mLastId;
	Dictionary<int, UIPopUp> mPopUps = new Dictionary<int, UIPopUp>();

	public UIPopUp GetPopUp(int popupId)
	{
		UIPopUp popup;
		mPopUps.TryGetValue(popupId, out popup);
		return popup;
	}

	/// <summary>
	/// Returns the popup's id, or CHAT.SYSTEM_FAIL when its prefab cannot be loaded.
	/// </summary>
	public int OpenPopUp(string prefabName, object[] param, Action<int, object> callback)
	{
		GameObject obj = ResourceManager.Instance.Prefab_Create(prefabName, false) as GameObject;
		if (obj == null)
			return (int)CHAT.SYSTEM_FAIL;

		UIPopUp popup = obj.GetComponent<UIPopUp>() ?? obj.AddComponent<UIPopUp>();
		popup.Id = ++mLastId;
		popup.Param = param;
		popup.Callback = callback;
		mPopUps.Add(popup.Id, popup);
		return popup.Id;
	}

	public int OpenConfirmPopUp(string title, string message, Action<int, object> callback)
	{
		return OpenPopUp("prefab_ui_dlg_confirm", new object[] { title, message }, callback);
	}

	public int OpenYesNoPopUp(string title, string message, Action<int, object> callback)
	{
		return OpenPopUp("prefab_ui_dlg_yesno", new object[] { title, message }, callback);
	}

	public void ClosePopUp(int popupId)
	{
		UIPopUp popup = GetPopUp(popupId);
		if (popup == null)
			return;
		mPopUps.Remove(popupId);
		ResourceManager.Instance.Release(popup.gameObject);
	}
}
