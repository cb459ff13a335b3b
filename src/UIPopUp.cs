using System;
using UnityEngine;

/// <summary>
/// An open popup. Its buttons answer through the callback given when it opened: the sort popup with the
/// chosen index as a boxed int, yes/no with a boxed bool, confirm with null.
/// </summary>
public class UIPopUp : MonoBehaviour
{
	public int Id;
	public object[] Param;
	public Action<int, object> Callback;

	public void OnClickConfirm()
	{
		Answer(null);
	}

	public void OnClickYes()
	{
		Answer(true);
	}

	public void OnClickNo()
	{
		Answer(false);
	}

	public void OnClickSort(int sortIndex)
	{
		Answer(sortIndex);
	}

	void Answer(object value)
	{
		if (Callback != null)
			Callback(Id, value);
	}
}
